namespace PCBDiagnose
{
    /// <summary>
    /// Raised by a chart window when it closes, with its chart_flag.
    /// </summary>
    public delegate void CloseChart(int code);
}
