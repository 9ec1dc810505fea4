namespace PCBDiagnose
{
    /// <summary>
    /// The values of SHAPE_COM.shape_type. A line and a polyline are the same shape.
    /// </summary>
    public enum SHAPE_TYPE
    {
        M_LINE = 1,
        M_LINES = 1,
        M_RECT = 2,
        M_ELIPSE = 3,
        M_POLYGON = 4
    }
}
