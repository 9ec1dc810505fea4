using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PCBDiagnose.WinUtils
{
    public static class FormUtils
    {
        /// <summary>
        /// Moves the window of the handle with the mouse until the left button is released, the
        /// way dragging a title bar does.
        /// </summary>
        public static void DragWindow(IntPtr handle)
        {
            Control form = Control.FromHandle(handle);
            Point start = Cursor.Position;
            Point origin = form.Location;
            while (Control.MouseButtons == MouseButtons.Left)
            {
                form.Location = new Point(origin.X + Cursor.Position.X - start.X, origin.Y + Cursor.Position.Y - start.Y);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
