using System.Drawing;
using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// A TabControl that paints its tab headers in its own colours (DrawMode OwnerDrawFixed).
    /// </summary>
    public class MyTabControl : TabControl
    {
        private Color backColor = SystemColors.Control;

        public Color BorderColor { get; set; }
        public Color HeaderBackColor { get; set; }
        public Color HeadSelectedBackColor { get; set; }
        public Color HeadSelectedBorderColor { get; set; }

        /// <summary>
        /// TabControl ignores a BackColor set on it; this one keeps the value it is given.
        /// </summary>
        public override Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = e.Index == SelectedIndex;
            Rectangle rect = GetTabRect(e.Index);
            using (Brush brush = new SolidBrush(selected ? HeadSelectedBackColor : HeaderBackColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            using (Pen pen = new Pen(selected ? HeadSelectedBorderColor : BorderColor))
            {
                e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, rect, ForeColor);
        }
    }
}
