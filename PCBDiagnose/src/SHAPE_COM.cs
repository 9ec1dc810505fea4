using System.Drawing;

namespace PCBDiagnose
{
    /// <summary>
    /// A measurement shape. It is a class, so a shape taken out of arry_shape and changed (moved,
    /// stretched, rotated) is changed in the array too. Stored shapes hold raw-matrix points;
    /// for a rectangle or ellipse shape_points[0] is the top-left and [1] the bottom-right corner.
    /// </summary>
    public class SHAPE_COM
    {
        /// <summary>
        /// A new shape has room for the 10 points that the drawing buffers hold; AddShape gives
        /// stored shapes an array of exactly points_len.
        /// </summary>
        public Point[] shape_points = new Point[10];
        public Point max_p;
        public Point min_p;
        public int points_len;
        /// <summary>
        /// 1 polyline, 2 rectangle, 3 ellipse, 4 polygon (SHAPE_TYPE).
        /// </summary>
        public int shape_type;
        /// <summary>
        /// The number shown as "#n" and kept by the shape's chart.
        /// </summary>
        public int shape_name;
        /// <summary>
        /// The 1-based slot in arry_shape.
        /// </summary>
        public int shape_index;
        public bool shape_is_draw;
        public bool shape_is_calculate;
        public bool shape_is_exact;
        /// <summary>
        /// The chart's bit (1, 2 or 4), or -1 when the shape has no chart.
        /// </summary>
        public int shape_chart_flag;
    }
}
