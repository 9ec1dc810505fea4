namespace PCBDiagnose
{
    /// <summary>
    /// What the mouse does on the image: None is idle; the others draw, hover over, drag or delete
    /// a shape, label or point. Point and Label wait for the press that places a measurement
    /// point or a new text label.
    /// </summary>
    public enum DRAW_CODE
    {
        None = 0,
        lines,
        Rect,
        Elipse,
        Polygon,
        SelsectShape,
        fancyShape,
        deleteShape,
        stretchShape,
        SelsectLabel,
        fancyLabel,
        deleteLabel,
        SelsectPoint,
        fancyPoint,
        deletePoint,
        Point,
        Label
    }
}
