using System.Drawing;

namespace PCBDiagnose
{
    /// <summary>
    /// A text label on the image. point_location is its top-left in the unrotated raw frame;
    /// label_width and label_hight are the measured text size in picture pixels.
    /// </summary>
    public class LABEL_COM
    {
        public Point point_location;
        public int label_width;
        public int label_hight;
        public string label_str;
        public Font label_font;
        public Color label_color;
        public bool is_draw;
    }
}
