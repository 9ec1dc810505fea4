using System;
using System.Drawing;

namespace PCBDiagnose
{
    /// <summary>
    /// The screen's scale factor, its DPI over 96 (1.25 at 125 %), read each time it is asked.
    /// </summary>
    public static class PrimaryScreen
    {
        public static float ScaleX
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return g.DpiX / 96f;
                }
            }
        }

        public static float ScaleY
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return g.DpiY / 96f;
                }
            }
        }
    }
}
