using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PCBDiagnose.WinUtils
{
    public static class FormUtils
    {
        static bool dragging;
        static Rectangle restoreBounds;
        static Rectangle maximizedBounds;

        /// <summary>
        /// Moves the window of the handle with the mouse until the left button is released, the
        /// way dragging a title bar does; given the right or bottom edge, that edge follows the
        /// mouse instead, the way dragging a window border does. Mouse moves that arrive while it
        /// runs start no second drag.
        /// </summary>
        public static void DragWindow(IntPtr handle, AnchorStyles edge = AnchorStyles.None)
        {
            if (dragging)
            {
                return;
            }
            dragging = true;
            Control form = Control.FromHandle(handle);
            Point start = Cursor.Position;
            Rectangle bounds = form.Bounds;
            while (Control.MouseButtons == MouseButtons.Left)
            {
                form.Bounds = DragBounds(bounds, new Size(Cursor.Position.X - start.X, Cursor.Position.Y - start.Y), edge);
                Application.DoEvents();
                Thread.Sleep(10);
            }
            dragging = false;
        }

        /// <summary>
        /// Whether the window has the bounds MaximizeWindow gave it.
        /// </summary>
        public static bool IsMaximized(IntPtr handle)
        {
            return Control.FromHandle(handle).Bounds == maximizedBounds;
        }

        /// <summary>
        /// Makes the window fill its screen's working area, or gives it back the bounds it had
        /// before. This is done with the bounds, not WindowState: under Mono a window can only be
        /// maximised through a window manager, and Mono's X11 driver then reads the maximised
        /// state wrongly on 64-bit systems (it stays Normal), so the window could not be restored.
        /// </summary>
        public static void MaximizeWindow(IntPtr handle, bool maximize)
        {
            Control form = Control.FromHandle(handle);
            if (maximize)
            {
                restoreBounds = form.Bounds;
                form.Bounds = Screen.FromControl(form).WorkingArea;
                maximizedBounds = form.Bounds;
            }
            else
            {
                form.Bounds = restoreBounds;
            }
        }

        /// <summary>
        /// The window's bounds once the mouse has moved by offset since the drag began: moved by
        /// it, or widened (right edge) or heightened (bottom edge) by it.
        /// </summary>
        public static Rectangle DragBounds(Rectangle bounds, Size offset, AnchorStyles edge)
        {
            switch (edge)
            {
                case AnchorStyles.Right:
                    bounds.Width += offset.Width;
                    break;
                case AnchorStyles.Bottom:
                    bounds.Height += offset.Height;
                    break;
                default:
                    bounds.Offset(offset.Width, offset.Height);
                    break;
            }
            return bounds;
        }
    }
}
