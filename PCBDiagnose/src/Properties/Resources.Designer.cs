namespace PCBDiagnose.Properties
{
    /// <summary>
    /// The images of Resources.resx, one property each.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("PCBDiagnose.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap black_lut
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("black_lut", resourceCulture); }
        }

        internal static System.Drawing.Bitmap but_back
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("but_back", resourceCulture); }
        }

        internal static System.Drawing.Bitmap email
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("email", resourceCulture); }
        }

        internal static System.Drawing.Bitmap en
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("en", resourceCulture); }
        }

        internal static System.Drawing.Bitmap es
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("es", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fast_inquire
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fast_inquire", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fast_inquire_sel
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fast_inquire_sel", resourceCulture); }
        }

        internal static System.Drawing.Bitmap flag_l
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flag_l", resourceCulture); }
        }

        internal static System.Drawing.Bitmap form_Max
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("form_Max", resourceCulture); }
        }

        internal static System.Drawing.Bitmap form_Max_e
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("form_Max_e", resourceCulture); }
        }

        internal static System.Drawing.Bitmap from_close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("from_close", resourceCulture); }
        }

        internal static System.Drawing.Bitmap from_close_e
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("from_close_e", resourceCulture); }
        }

        internal static System.Drawing.Bitmap from_max
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("from_max", resourceCulture); }
        }

        internal static System.Drawing.Bitmap from_max_e
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("from_max_e", resourceCulture); }
        }

        internal static System.Drawing.Bitmap from_min
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("from_min", resourceCulture); }
        }

        internal static System.Drawing.Bitmap from_min_e
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("from_min_e", resourceCulture); }
        }

        internal static System.Drawing.Bitmap image_view
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("image_view", resourceCulture); }
        }

        internal static System.Drawing.Bitmap iron_lut
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("iron_lut", resourceCulture); }
        }

        internal static System.Drawing.Bitmap logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap long_back
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("long_back", resourceCulture); }
        }

        internal static System.Drawing.Bitmap lut_bottom
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lut_bottom", resourceCulture); }
        }

        internal static System.Drawing.Bitmap max_lut_sign
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("max_lut_sign", resourceCulture); }
        }

        internal static System.Drawing.Bitmap min_lut_sign
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_lut_sign", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mirror_x
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mirror_x", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Mirror_y
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mirror_y", resourceCulture); }
        }

        internal static System.Drawing.Bitmap mobile_lut_sign_max
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mobile_lut_sign_max", resourceCulture); }
        }

        internal static System.Drawing.Bitmap mobile_lut_sign_min
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mobile_lut_sign_min", resourceCulture); }
        }

        internal static System.Drawing.Bitmap model_2d
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("model_2d", resourceCulture); }
        }

        internal static System.Drawing.Bitmap model_3d
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("model_3d", resourceCulture); }
        }

        internal static System.Drawing.Bitmap new_lut
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("new_lut", resourceCulture); }
        }

        internal static System.Drawing.Bitmap prohibit_3d
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("prohibit_3d", resourceCulture); }
        }

        internal static System.Drawing.Bitmap qlurl
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("qlurl", resourceCulture); }
        }

        internal static System.Drawing.Bitmap rainbow_lut
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rainbow_lut", resourceCulture); }
        }

        internal static System.Drawing.Bitmap select_but
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("select_but", resourceCulture); }
        }

        internal static System.Drawing.Bitmap select_but_min
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("select_but_min", resourceCulture); }
        }

        internal static System.Drawing.Bitmap select_image_view
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("select_image_view", resourceCulture); }
        }

        internal static System.Drawing.Bitmap select_line
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("select_line", resourceCulture); }
        }

        internal static System.Drawing.Bitmap select_lut
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("select_lut", resourceCulture); }
        }

        internal static System.Drawing.Bitmap select_video_view
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("select_video_view", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sett
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sett", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Spin
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Spin", resourceCulture); }
        }

        internal static System.Drawing.Bitmap status_green
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("status_green", resourceCulture); }
        }

        internal static System.Drawing.Bitmap status_red
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("status_red", resourceCulture); }
        }

        internal static System.Drawing.Bitmap temp_width
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("temp_width", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Tutorials
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Tutorials", resourceCulture); }
        }

        internal static System.Drawing.Bitmap video_view
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("video_view", resourceCulture); }
        }

        internal static System.Drawing.Bitmap view_down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("view_down", resourceCulture); }
        }

        internal static System.Drawing.Bitmap view_folder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("view_folder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap view_up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("view_up", resourceCulture); }
        }

        internal static System.Drawing.Bitmap white_lut
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("white_lut", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zh", resourceCulture); }
        }
    }
}
