/*
 * Backs the main thermal-view window and holds its state. That state covers the attached devices,
 * the raw and temperature frame buffers and palette, the measurement shapes, labels and points,
 * the chart and alarm timers, video recording, the 3D scene and the image/video side list. The
 * constructor loads the embedded cursors and the max/min marker bitmaps. CreateParams adjusts the
 * native window style whenever the handle is created. UpdateListView builds or trims the thumbnail
 * rows of that side list, one 40-pixel row per entry of img_files, starting at first_img_index.
 * GetLatestFiles supplies the newest file names for such a list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static PCBDiagnose.UVCManage;
using System.Drawing.Imaging;
using System.Threading;
using System.Media;
using System.IO.Ports;
using System.Web.Script.Serialization;
using System.Reflection;
using System.IO;
using System.Data;
using System.Timers;
using FTPClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Linq;
using System.Resources;
using SharpGL;
using SharpGL.Enumerations;
using SharpGL.SceneGraph.Effects;
using SharpGLWinformsApplication1;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        #region "3D浮层相关"


        /// <summary>
        /// Win32 WinExec, which starts a program from a command line; operType is passed through as
        /// its show-window value.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int WinExec(string exeName, int operType);


        /// <summary>
        /// Win32 mouse_event, which synthesizes mouse input; dwFlags selects the kind of event and
        /// dx/dy/dwData carry its movement or wheel amount.
        /// </summary>
        [DllImport("user32", EntryPoint = "mouse_event")]
        private static extern int mouse_event(int dwFlags, int dx, int dy, int dwData,
    int dwExtraInfo);

        /// <summary>
        /// Read by WinForms when the window handle is created, so these flags apply to every
        /// (re)created handle and are ORed onto the base defaults rather than replacing them.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x00020000; // minimize button
                // This extended-style bit is added on every OS, while the one below is added only
                // when IsXpOr2003 is true.
                cp.ExStyle |= 0x02000000;
                // On XP/2003 one more extended-style bit is set and Opacity is put back to fully
                // opaque in the same step.
                if (IsXpOr2003)
                {
                    cp.ExStyle |= 0x00080000;
                    Opacity = 1.0;
                }
                return cp;
            }
        }

        /// <summary>
        /// 是否是XP或者Win2003
        /// </summary>
        private bool IsXpOr2003
        {
            get
            {
                // Only Win32NT with major 5 and a nonzero minor passes. Windows 2000 reports 5.0
                // and gets false, and anything at major 6 or higher also gets false.
                OperatingSystem OsInfo = Environment.OSVersion;
                System.Version VersionInfo = OsInfo.Version;
                if (OsInfo.Platform == PlatformID.Win32NT)
                {
                    if (VersionInfo.Major == 5 && VersionInfo.Minor != 0)
                    {
                        // 如果是5.1(WinXP _ 2002)或者5.2(Win2003,和XP 64) 
                        return true;
                    }
                    else { return false; }
                }
                else { return false; }
            }
        }

        #endregion


        /// <summary>
        /// Starts null and is not created in this file, so any code that reads it has to run after
        /// it has been assigned.
        /// </summary>
        public INIhelp m_config = null;
        /// <summary>
        /// Name string kept as a public field next to m_config.
        /// </summary>
        public String form_setting = "form_setting";

        #region "版本相关"

        /// <summary>
        /// Version text kept as a plain string, compared or shown as-is rather than parsed.
        /// </summary>
        String softwareVersion = "1.1.5";

        /// <summary>
        /// FTP地址
        /// </summary>
        string ftp_address = "";
        /// <summary>
        /// FTP端口
        /// </summary>
        int ftp_port = 21;
        /// <summary>
        /// FTP用户名
        /// </summary>
        string ftp_name = "ftpuser";
        /// <summary>
        /// FTP密码
        /// </summary>
        string ftp_pwd = "FTP_PASSWORD";
        /// <summary>
        /// 定义FTP客户端
        /// </summary>
        RallefenFtpClient rallefenFtpClient;
        /// <summary>
        /// 是否正在更新
        /// </summary>
        bool is_update;
        #endregion

        #region "状态相关"
        /// <summary>
        /// Built once from the startup folder with a forward slash, which Windows paths accept
        /// alongside backslashes.
        /// </summary>
        public String m_SoundPath = Application.StartupPath + "/Sound";
        private int gLut = 0;

        /// <summary>
        /// Alarm temperature-change threshold; it starts at 0 until assigned.
        /// </summary>
        float gfHighWarnTempChange;
        /// <summary>
        /// 警报声音的起始时间
        /// </summary>
        public DateTime gtsLastSound = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// 是否正在播放警报声音
        /// </summary>
        public bool gbSoundWarningPlaying = false;
        /// <summary>
        /// Alarm player shared by the form; gbSoundWarningPlaying tracks whether it is currently
        /// playing.
        /// </summary>
        public SoundPlayer gWarningSound;

        /// <summary>
        /// 报警状态
        /// </summary>
        public bool is_alarm = false;

        /// <summary>
        /// Point count before adjustment; datalen_par_adjust below holds the count after
        /// adjustment.
        /// </summary>
        private int datalen_par;
        //调节之后总点数
        private int datalen_par_adjust;
        #endregion


        /// <summary>
        /// Devices known to the form, held in a list so the count can change at run time.
        /// </summary>
        List<DEVICE> devs_list = new List<DEVICE>();

        /// <summary>
        /// Shared drawing objects are created once with the form. The three black pens start out
        /// identical at 1 pixel, so changing one does not affect the others.
        /// </summary>
        private Pen penSolidRed4 = new Pen(Color.Red,4);
        private Pen penSolidRed = new Pen(Color.Red, 1);
        private Pen penSolidBlack = new Pen(Color.Black, 1);
        private Pen penSolidBlack_delete = new Pen(Color.Black, 1);
        private Pen penSolidBlack_widen = new Pen(Color.Black, 1);
        private Pen penSolidWhite = new Pen(Color.White, 1);
        private Pen penSolidBlue = new Pen(Color.Blue, 1);
        private Brush brushred = new SolidBrush(Color.Red);
        /// <summary>
        /// Font used for temperature text; text_size below holds a measured size.
        /// </summary>
        private Font tempTextFont = new System.Drawing.Font("微软雅黑", 10F, FontStyle.Regular);
        private Pen pen_Stretch = new System.Drawing.Pen(Color.Lime);

        //备份红外数据
        System.Drawing.Bitmap bmpMaxTemp = null;
        /// <summary>
        /// Marker bitmaps loaded in the constructor from embedded PNGs, with white made
        /// transparent.
        /// </summary>
        System.Drawing.Bitmap bmpMinTemp = null;
        private float temp_width_max = 0;
        private float temp_width_min = 0;
        private Boolean is_temp_width = false;
        private Boolean short_temp_width = false;
        private Boolean short_temp_width_key = false;

        #region 鼠标

        /// <summary>
        /// Filled by the constructor from embedded .cur resources. They stay null if read before
        /// the constructor has finished.
        /// </summary>
        public Cursor curPoint;
        public Cursor curRect;
        public Cursor curElipse;
        public Cursor curLine;
        public Cursor curLabel;
        #endregion

        #region "变量"

        /// <summary>
        /// Device-open state; it starts false.
        /// </summary>
        private Boolean is_open = false;
        private int datalen_center;

        /// <summary>
        /// Frame size fields, used under these names as they stand.
        /// </summary>
        private int WIDTH;
        private int HIGHT;

        private long Datalength;
        private int DataType;
        /// <summary>
        /// One entry per palette index, 256 in all, matching the 256 rows of lut_bitmap.
        /// </summary>
        private UVCManage.BGR_PIXEL[] bgr_pixels = new BGR_PIXEL[256];

        public Graphics graphics;
        private SizeF text_size;
        private Point show_point;
        private Boolean is_draw = false;
        private Boolean is_show_3d = false;
        private Boolean is_pictures = false;
        /// <summary>
        /// Set by displayCallback when it hands a frame to UpdatePictureBox, cleared when the
        /// frame is shown; frames that come meanwhile are dropped.
        /// </summary>
        private Boolean show_flag = false;

        /// <summary>
        /// If this delegate is handed to native code, this field is what keeps it alive; a delegate
        /// held only in a local could be collected while still being called.
        /// </summary>
        UVCManage._displayCallback MyDisplayCallback;
        private TEMP_MAX_MIN m_tempPoint;

        /// <summary>
        /// Frame working buffers; none is allocated here, so each must be sized before first use.
        /// </summary>
        private byte[] displayBuffer;
        private byte[] displayBuffer_video;
        private float[] temps;
        private short[] raws;
        private Bitmap bitmap;
        private Bitmap bitmap_rotate;
        private Bitmap bitmap_video;
        private byte[] dst_rgb;
        private Bitmap raw_bit;
        private Bitmap showBit;

        /// <summary>
        /// This bitmap is 7 pixels wide and 256 rows high, so its height matches the 256 entries of
        /// bgr_pixels. It is 32bpp because Mono does not paint a 24bpp image in pictureBox_lut.
        /// </summary>
        Bitmap lut_bitmap = new Bitmap(7, 256, PixelFormat.Format32bppRgb);

        /// <summary>
        /// Default raw frame size of 256 × 192, which is 49152 pixels per frame.
        /// </summary>
        public int irRawDataWidth = 256;
        public int irRawDataHeight = 192;

        /// <summary>
        /// Separate copy of the raw frame size, starting at the same 256 × 192.
        /// </summary>
        private int irMatrixRawDataWidth = 256;
        private int irMatrixRawDataHeight = 192;

        int raw_temp_max = 0;
        int raw_temp_min = 0;
        /// <summary>
        /// The function mode starts as Leakage.
        /// </summary>
        private FUN_MODEL m_fun_model= FUN_MODEL.Leakage;


        private float lut_adjust_temp_min = 0;
        private float lut_adjust_temp_max = 0;

        //上一帧帧数据
        private float[] mLastThermImage;
        /// <summary>
        /// Companion arrays to the previous-frame buffer, kept for replacement and video use. Their
        /// lengths must match the frame they are compared with.
        /// </summary>
        private float[] mLastThermImage_replace;
        private float[] mLastThermImage_video;
        /// <summary>
        /// Orientation state, meaning a rotation angle plus mirror flags for the X and Y axes.
        /// </summary>
        private int RotateAngle;
        private Boolean isXRoll;
        private Boolean isYRoll;


        public int imgShowWidth = 0;
        public int imgShowHeight = 0;

        /// <summary>
        /// Measurement parameters. The first five are not initialised here, so they start at the
        /// type default of 0, and Fix starts explicitly at 0.
        /// </summary>
        private float emiss;
        private float refltmp;
        private float airtmp;
        private float Humi;
        private short Distance;
        private float Fix = 0;

        #endregion

        #region "图形绘制"

        /// <summary>
        /// The current drawing tool chosen by the cursor.
        /// </summary>
        private DRAW_CODE cursor_code;

        /// <summary>
        /// Fixed capacity of 10 shapes; arry_shape_len counts how many of those slots are in use
        /// and must stay at or below 10.
        /// </summary>
        private SHAPE_COM[] arry_shape = new SHAPE_COM[10];
        private SHAPE_COM[] arry_shape_video = new SHAPE_COM[10];
        private int arry_shape_len = 0;

        private Point[] m_shapes_raw;

        private Point[] m_shapes_show;

        private int m_show_point_len = 0;
        /// <summary>
        /// Also 10 slots, matching arry_shape, so a shape index stays valid in both arrays.
        /// </summary>
        private UVCManage.M_POINT[] m_shapes_draw = new M_POINT[10];


        /// <summary>
        /// Index of the selected shape; is_move / is_stretch and their _down variants track drag
        /// state between mouse down, move and up.
        /// </summary>
        private int m_selected_num;
        private int m_fancy_num;
        private bool is_move = false;
        private bool is_move_down = false;
        private bool is_stretch_down = false;
        private bool is_stretch = false;
        /// <summary>
        /// Which handle of the selected shape is being stretched.
        /// </summary>
        private int stretch_point_index;

        private bool is_color_vary = false;
        private bool is_draw_select = false;
        /// <summary>
        /// A shape being drawn; it starts as a default SHAPE_COM.
        /// </summary>
        private SHAPE_COM draw_shape = new SHAPE_COM();
        private bool is_select_lable = false;


        /// <summary>
        /// arry_lable_total repeats the array length of 9, so changing one of them means changing
        /// both or indexing can go out of range.
        /// </summary>
        private LABEL_COM select_label = new LABEL_COM();
        private LABEL_COM[] arry_lable = new LABEL_COM[9];
        private int arry_lable_len = 0;
        private int arry_lable_total = 9;


        private bool is_edit_lable = false;
        private int m_fancy_num_label;
        #endregion

        #region "点测温绘制"


        /// <summary>
        /// arry_point_len counts the used slots among the 5 in arry_point.
        /// </summary>
        private int arry_point_len = 0;
        private Point select_point = new Point(0, 0);
        private int m_fancy_num_point;

        private Point[] arry_point = new Point[5];

        /// <summary>
        /// Copies the length of arry_point and must be kept equal to it.
        /// </summary>
        private int arry_point_total = 5;

        private Boolean is_move_point_down = false;
        private Boolean is_move_point = false;

        private Boolean is_select_point = false;
        private bool is_calculate_polygon = true;

        /// <summary>
        /// Results of the latest measurement: average, max with its location, min with its
        /// location, and a centre value.
        /// </summary>
        private float atemp;
        private Point pmax;
        private Point pmax_2;
        private float tmax;
        private Point pmin;
        private float tmin;
        private float ctemp;

        /// <summary>
        /// Polygon vertex buffers with 3 points each.
        /// </summary>
        private Point[] arry_pol_point = new Point[3];

        private Point[] arry_pol_point_com = new Point[3];
        #endregion

        #region "矩形图像"

        float atemp_2;
        float tmax_2;
        float ctemp_2;

        /// <summary>
        /// Chart readings in three numbered groups, each with a left and a right set of average,
        /// max and centre values, 18 floats in all.
        /// </summary>
        float chart_atemp_one_l;
        float chart_tmax_one_l;
        float chart_ctemp_one_l;

        float chart_atemp_one_r;
        float chart_tmax_one_r;
        float chart_ctemp_one_r;

        float chart_atemp_two_l;
        float chart_tmax_two_l;
        float chart_ctemp_two_l;

        float chart_atemp_two_r;
        float chart_tmax_two_r;
        float chart_ctemp_two_r;

        float chart_atemp_three_l;
        float chart_tmax_three_l;
        float chart_ctemp_three_l;

        float chart_atemp_three_r;
        float chart_tmax_three_r;
        float chart_ctemp_three_r;

        /// <summary>
        /// The chart state starts at 0, as do start_box and end_box.
        /// </summary>
        int chart_flag = 0;
        int start_box = 0;
        int end_box = 0;
        #endregion


        /// <summary>
        /// Width value for leakage, starting at 10.
        /// </summary>
        int leakage_max_w = 10;
        String tempUnitStr = "°C";
        private Point m_MouseDownPoint;
        private Point m_MouseDownPoint_move;

        Boolean is_show_height_temp;
        private string exe_path;
        /// <summary>
        /// 768 bytes, which is 3 × 256, one byte triple for each of the 256 palette entries.
        /// </summary>
        byte[] lut_byte = new byte[768];
        int lut_old_index = 0;

        float point_temp_val = 0f;
        bool is_fixed_temp_w = false;

        bool is_exact_censor = false;
        int fixedTempLen = 0;
        int fixedStartRaw = 0;
        int fixedEndRaw = 0;
        int fixedLen;
        int fixed_raw_sub = 0;
        int panel_lut_height=0;

        bool is_lut_min = false;
        bool is_lut_max = false;
        bool is_lut_pic=false;

        /// <summary>
        /// Palette names alongside the panels that show them; the two lists are separate, so their
        /// orders must be kept in step by whoever fills them.
        /// </summary>
        private System.Collections.Generic.List<string> lutNames = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<Panel> lut_panel_list=new List<Panel>();

        /// <summary>
        /// Three chart windows; none is created here.
        /// </summary>
        MyChartForm m_ChartForm_1;
        MyChartForm m_ChartForm_2;
        MyChartForm m_ChartForm_3;

        bool is_show_point_temp = true;
        Point point_temp_location = new Point(0, 0);
        Point point_raw_location = new Point(0, 0);


        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set, so any handler that touches controls must marshal to the UI thread.
        /// </summary>
        System.Timers.Timer timeLineTimer_1 = new System.Timers.Timer(200);
        System.Timers.Timer timeLineTimer_2 = new System.Timers.Timer(200);
        System.Timers.Timer timeLineTimer_3 = new System.Timers.Timer(200);
        /// <summary>
        /// Intervals are in milliseconds: 1 s for this one and 250 ms for the 3D alert timer.
        /// </summary>
        System.Timers.Timer overallTimer = new System.Timers.Timer(1000);
        System.Timers.Timer alert3DTimer = new System.Timers.Timer(250);
        System.Timers.Timer open_dev_timer;

        /// <summary>
        /// Key timer with a 300 ms interval.
        /// </summary>
        System.Timers.Timer keyTimer = new System.Timers.Timer(300);

        int shutter_counter = 0;
        bool watchdog = true;
        int frameRate = 10;
        /// <summary>
        /// Video frame size of 640 × 480 at a frame rate of 10.
        /// </summary>
        public int videoWidth = 640;
        public int videoHeight = 480;

        Point pmax_video = new Point(0, 0);
        Point pmin_video = new Point(0, 0);

        bool is_list_img = true;//判断当前view是图片还是视频的标志，true==img;false==video

        /// <summary>
        /// 当前播放的视频名称
        /// </summary>
        string videoName = "";
        /// <summary>
        /// The three lists are parallel: index i in list_pic and list_lab is row i of the side
        /// list. list_icon holds thumbnails so UpdateListView can dispose them when rows go away.
        /// </summary>
        List<PictureBox> list_pic = new List<PictureBox>();
        List<Label> list_lab = new List<Label>();
        List<Bitmap> list_icon = new List<Bitmap>();


        /// <summary>
        /// Separate arc-ball rotations for the model and for the axis display.
        /// </summary>
        SharpGL.SceneGraph.Effects.ArcBallEffect objectArcBallEffect;
        SharpGL.SceneGraph.Effects.ArcBallEffect axisArcBallEffect;
        GridElement grid;

        Boolean mouseDownFlag = false;

        /// <summary>
        /// Near and far clip distances for the 3D projection, from 0.01 to 10000.
        /// </summary>
        private const float near = 0.01f, far = 10000.0f;

        Form_3d_back form_3D=null;

        /// <summary>
        /// UpdateListView reads PicPath and VideoPath from mainData without a null check, so
        /// mainData must be set before the list is built.
        /// </summary>
        public SettingObject mainData = null;
        public SettingObject settData = null;

        private bool bo_activate = true;

        private System.Resources.ResourceManager resourceManager;
        private Point CursorPoint = new Point(0, 0);

        #region "视频录制相关"

        /// <summary>
        /// Screen-capture source and FFMPEG writer for recording; while is_record is true,
        /// UpdateListView leaves the video list untouched.
        /// </summary>
        private Accord.Video.ScreenCaptureStream screenShot = null;
        int seconds = 0;//秒数计数
        private int update_lut_sum = 0;

        private Accord.Video.FFMPEG.VideoFileWriter videoFile;
        /// <summary>
        /// 视频是否正在录制
        /// </summary>
        private bool is_record = false;
        private float atemp_video;
        private float tmax_video;
        private float tmin_video;
        private float ctemp_video;

        /// <summary>
        /// 视频数目
        /// </summary>
        List<String> img_files;
        /// <summary>
        /// 倒序，第一条视频序号
        /// </summary>
        int first_img_index = 0;
        /// <summary>
        /// 一次显示的视频数目
        /// </summary>
        int view_sum = 0;


        #endregion

        /// <summary>
        /// The form starts in the maximised state.
        /// </summary>
        private Boolean is_max_form = true;

        /// <summary>
        /// 是否需要更新3d背景
        /// </summary>
        private bool is_update_3d_border = false;

        int index_alare = 0;

        /// <summary>
        /// 录制视频的帧索引
        /// </summary>
        int frame_index = 0;

        /// <summary>
        /// 当前showview的色标数量
        /// </summary>
        int lut_num = 0;

        /// <summary>
        /// 目前是否是3d全屏
        /// </summary>
        bool is_3d_qh = false;

        #region "控件"
        /// <summary>
        /// Designer component container, followed by the control fields of this form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel_fill;
        private Panel panel_top;
        private Panel panel_fill_two;
        private Panel panel_dev;
        private Panel panel_fill_three;
        private Panel panel_fill_two_right;
        private Panel panel_fill_two_left;
        private Panel panel_fill_three_bottom;
        private Panel panel_fill_three_top;
        private Panel panel_fill_four;
        private Panel panel_fill_four_left;
        private Panel panel_fill_four_right;
        private Panel panel_fill_four_top;
        private Panel panel_fill_four_bottom;
        private Panel panel_fill_five;
        private Panel panel_lut;
        private Panel panel_pic;
        private Panel panel_fill_five_right;
        private MyTabControl myTabControl_display;
        private TabPage tabPage_pic;
        private TabPage tabPage_3d;
        private PictureBox pictureBox_display;
        private Label label_dev_sum;
        private Label label2;
        private Label label_dev_color;
        private Label label_status;
        private Label label4;
        private Label label5;
        private Panel panel_but_sett;
        private Panel panel_but_tutorials;
        private Label label_roll_x;
        private Label label_spin;
        private Panel panel_but_roll;
        private Panel panel_but_spin;
        private Panel panel_box_lut_3;
        private Panel panel_lut_3;
        private Panel panel_box_lut_4;
        private Panel panel_lut_4;
        private Panel panel_box_lut_5;
        private Panel panel_lut_5;
        private Panel panel_box_lut_2;
        private Panel panel_lut_2;
        private Panel panel_box_lut_1;
        private Panel panel_lut_1;
        private Panel panel;
        private Panel panel_right_bottom;
        private Panel panel9;
        private Panel panel8;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;
        private Label label_video_time;
        private Panel panel_video_but2;
        private Label label_but_video;
        private Panel panel_video_status;
        private Panel panel_select_but_Alert;
        private Panel panel_select_height_temp;
        private Panel panel_select_box;
        private Panel panel_fast;
        private Panel panel_select_fast;
        private Label label_fast;
        private Panel panel20;
        private Panel panel19;
        private Panel panel_3d_control;
        private Panel panel_fun_model;
        private Label label_expert;
        private Label label_3d;
        private Label label_compared;
        private Label label_pcb;
        private Panel panel30;
        private Label label_lut_fixed_min;
        private Label label_lut_fixed_max;
        private Label label_min_fixed;
        private Label label_max_fixed;
        private Panel panel_lut_fill;
        private Panel panel23;
        private Panel panel31;
        private PictureBox pictureBox_temp_top;
        private PictureBox pictureBox_temp_bottom;
        private PictureBox pictureBox_lut;
        private Panel panel22;
        private Panel panel21;
        private Label label_lut_adjust_min;
        private Label label_lut_adjust_max;
        private SharpGL.SceneControl sceneControl_3d;
        private Panel panel32;
        private Panel panel_temp_show_height;
        private Panel panel34;
        private Panel panel33;
        private Panel panel36;
        private Panel panel37;
        private Panel panel_but_fast;
        private Panel panel38;
        private Label label_but_height_temp;
        private Panel panel39;
        private Label label_but_Alert;
        private Panel panel41;
        private Label label_but_reset;
        private Panel panel40;
        private Label label_but_pic;
        private Panel panel43;
        private Panel panel_max_actual_temp;
        private Panel panel49;
        private Panel panel_min_actual_temp;
        private Panel panel48;
        private Panel panel_lut_top1;
        private Panel panel50;
        private Panel panel_3d_fill;
        private Label label_roll_y;
        private Panel panel_but_roll_Y;
        private Panel panel_3d;
        private Panel panel1;
        private Panel panel_but_close;
        private Panel panel2;
        private Panel panel18;
        private Panel panel_but_update_t_p;
        private Panel panel27;
        private ToolTip toolTip1;
        private PureLabelEdit pureLabelEdit1;
        private Label label_version;
        private Panel panel_but_min;
        private Panel panel_but_max;
        private ComboBox comboBox1;
        private Label label9;
        private Label label8;
        private Label label11;
        private Panel panel_language;
        private Panel panel_flag;
        private Panel panel12;
        private Label label_lang;
        private Label label13;
        private Panel panel10;
        private Panel panel_list_view;
        private Panel panel11;
        private Panel panel_but_down;
        private Panel panel_but_up;
        private Panel panel_video_but_stop;
        private Panel panel_point_temp;
        private Panel panel_but_video;
        private Panel panel_but_img;
        private Panel panel_but_view_folder;
        private Panel panel28;
        private Panel panel29;
        private Label label_but_remark;
        private Panel panel44;
        private Label panel_but_box;
        private Panel panel47;
        private Label label_but_add_point;
        private Panel panel45;
        private Label label_but_add_r;
        private Panel panel52;
        private Label label_but_add_polygon;
        private Panel panel51;
        private Label label_but_add_rect;
        private Panel panel_but_3d;
        private Label label_view_page;
        private TextBox num_alarm_val;
        private Panel panel14;
        private Panel panel25;
        private Panel panel26;
        private MyPanel panel_temp_width;
        private MyPanel panel_temp_line;
        private MyPanel panel_spen_lut;
        private MyPanel panel_lut_top;
        private MyPanel panel_lut_bottom;
        private MyPanel myPanel1;
        private MyPanel myPanel2;
        private MyPanel myPanel3;
        private MyPanel myPanel4;
        private MyPanel panel_lut_min;
        private MyPanel myPanel6;
        private MyPanel panel_lut_min_but;
        private MyPanel myPanel5;
        private MyPanel panel_lut_max;
        private MyPanel myPanel8;
        private MyPanel panel_lut_max_but;
        private MyPanel mypanel_lut;
        private Panel panel_select_video;
        private Panel panel6;
        private Panel panel7;
        private LinkLabel linkLabel_email;
        private Panel panel_3d_top;
        private Panel panel_3d_bottom;
        private Panel panel_3d_left;
        private Panel panel_3d_right;
        private Panel panel_website;
        #endregion

        /// <summary>
        /// InitializeComponent runs first, because the MouseWheel subscription below needs
        /// sceneControl_3d to exist.
        /// </summary>
        public PCBForm()
        {
            InitializeComponent();
            // The wheel handler is attached here in code.
            sceneControl_3d.MouseWheel += sceneControl_3d_MouseWheel;

            Assembly assembly = Assembly.GetExecutingAssembly();
            // The manifest names are the assembly name plus ".Resources." plus the file name. For
            // an assembly named X the point cursor is looked up as "X.Resources.CursorPoint.cur".
            string resPrefix = assembly.GetName().Name.ToString() + ".Resources.";

            Stream streamPoint = assembly.GetManifestResourceStream(resPrefix + "CursorPoint.cur");
            Stream streamLabel = assembly.GetManifestResourceStream(resPrefix + "CursorLabel.cur");
            Stream streamRect = assembly.GetManifestResourceStream(resPrefix + "CursorRect.cur");
            Stream streamElipse = assembly.GetManifestResourceStream(resPrefix + "CursorElipse.cur");
            Stream streamLine = assembly.GetManifestResourceStream(resPrefix + "CursorLine.cur");

            // Each Cursor is built while its stream is still open; the streams are closed only at
            // the end of the constructor.
            curPoint = new Cursor(streamPoint);
            curRect = new Cursor(streamRect);
            curElipse = new Cursor(streamElipse);
            curLine = new Cursor(streamLine);
            curLabel = new Cursor(streamLabel);

            Stream streamHigh = assembly.GetManifestResourceStream(resPrefix + "high_cursor.png");
            bmpMaxTemp = new Bitmap(streamHigh);
            // White pixels become transparent, so only the marker shape is drawn over the thermal
            // image.
            bmpMaxTemp.MakeTransparent(Color.White);

            Stream streamLow = assembly.GetManifestResourceStream(resPrefix + "low_cursor.png");
            bmpMinTemp = new Bitmap(streamLow);
            bmpMinTemp.MakeTransparent(Color.White);

            // Every resource stream is closed here once all cursors and bitmaps have been built
            // from them.
            streamPoint.Close();
            streamLabel.Close();
            streamRect.Close();
            streamElipse.Close();
            streamLine.Close();
            streamHigh.Close();
            streamLow.Close();
        }

        #region "子窗口"
        /// <summary>
        /// Rebuilds or resizes the side list. is_init clears every row and restarts at
        /// first_img_index 0. Otherwise rows are added or removed until there is one per 40 pixels
        /// of panel height, capped by the files remaining after first_img_index.
        /// </summary>
        private void UpdateListView(Panel panel, bool is_img,bool is_init)
        {
            // While recording, a video-list refresh returns at once and leaves the rows as they
            // are; an image list still updates.
            if (is_record && !is_img)
                return;
            // row_count is the number of rows currently shown. img_files must already be filled,
            // because it is read below without a null check.
            int row_count = list_lab.Count();
            // A full reset walks the rows from last to first, so the RemoveAt calls never shift an
            // index that is still to be visited. It relies on panel.Controls holding only the row
            // panels, in the same order as the lists.
            if (is_init)
            {
                // Disposing a child control also removes it from panel.Controls, so
                // panel.Controls[i] keeps lining up with list index i.
                for (int i = list_lab.Count - 1; i >= 0; i--)
                {
                    panel.Controls[i].Dispose();
                    list_pic.RemoveAt(i);
                    list_lab.RemoveAt(i);
                    if (list_icon[i] != null)
                        list_icon[i].Dispose();
                    list_icon.RemoveAt(i);
                }
                row_count = 0;
                first_img_index = 0;
            }
            // Integer division: a 330-pixel panel gives 8 rows, and any panel under 40 pixels
            // gives 0.
            view_sum = panel.Height / 40;
            // Nothing to do when the row count already matches the space, or already covers every
            // file from first_img_index on.
            if (row_count == view_sum || row_count == img_files.Count - first_img_index)
                return;

            if (view_sum > row_count)
            {
                // New rows are added only from the current count upward, so the existing rows and
                // their thumbnails are kept.
                for (int i = row_count; i < view_sum; i++)
                {
                    // Stops at the remaining file count. With 5 files and first_img_index 2, at
                    // most rows 0 to 2 are created even if view_sum is 8.
                    if (i >= img_files.Count - this.first_img_index)
                        break;

                    PictureBox new_pic = new PictureBox();
                    new_pic.Name = "pic_view_" + i;
                    new_pic.Size = new Size(40, 30);
                    new_pic.Location = new Point(15, 5);
                    new_pic.MouseDoubleClick += pic_view_Click;
                    new_pic.MouseEnter += pic_view_all_MouseEnter;
                    new_pic.MouseLeave += pic_view_all_MouseLeave;
                    Label new_lab = new Label();
                    new_lab.Name = "lab_view_" + i;
                    new_lab.Location = new Point(110, 12);
                    new_lab.ForeColor = Color.White;
                    new_lab.AutoSize = true;
                    new_lab.MouseDoubleClick += label_view_Click;
                    new_lab.MouseEnter += label_view_all_MouseEnter;
                    new_lab.MouseLeave += label_view_all_MouseLeave;
                    Panel new_panel = new Panel();
                    new_panel.Name = "panel_view_" + i;
                    // Each row panel sits at y = i × 40 and spans the full panel width, holding a
                    // 40 × 30 thumbnail at (15, 5) and a name label at (110, 12).
                    new_panel.Location = new Point(0, i * 40);
                    new_panel.Size = new Size(panel.Width, 40);
                    new_panel.MouseDoubleClick += panel_view_Click;
                    new_panel.Controls.Add(new_pic);
                    new_panel.Controls.Add(new_lab);
                    new_panel.MouseEnter += panel_view_all_MouseEnter;
                    new_panel.MouseLeave += panel_view_all_MouseLeave;

                    list_pic.Add(new_pic);
                    list_lab.Add(new_lab);
                    panel.Controls.Add(new_panel);
                }
                // Thumbnails are loaded only for the rows just added, starting at the old
                // row_count.
                for (int i = row_count; i < list_lab.Count; i++)
                {
                    if (i < img_files.Count)
                    {
                        Bitmap thumb = null;
                        if (is_img)
                        {
                            // The file index is offset by first_img_index, so row i shows file
                            // first_img_index + i.
                            thumb = Example_GetThumb(mainData.PicPath + "/" + img_files[this.first_img_index + i]);
                        }
                        else
                        {
                            thumb = GetVideoImg(mainData.VideoPath + "/" + img_files[this.first_img_index + i]);
                        }
                        // If no thumbnail can be produced, the label is left blank rather than
                        // showing a name without a picture.
                        if (thumb == null)
                            list_lab[i].Text = "";
                        else
                            list_lab[i].Text = img_files[this.first_img_index + i];
                        list_pic[i].Image = thumb;
                        // The thumbnail is kept in list_icon as well so it can be disposed when
                        // its row is removed.
                        list_icon.Add(thumb);
                    }
                }
            }
            else
            {
                // Shrinking removes rows from the bottom down to index view_sum, disposing each
                // panel and its thumbnail. Going from 10 rows to 8 removes rows 9 and 8.
                for (int i = row_count - 1; i > view_sum - 1; i--)
                {
                    panel.Controls[i].Dispose();
                    list_pic.RemoveAt(i);
                    list_lab.RemoveAt(i);
                    if (list_icon[i] != null)
                        list_icon[i].Dispose();
                    list_icon.RemoveAt(i);
                }
            }


        }

        /// <summary>
        /// Returns only the names, not full paths, of the files in Path that match the search
        /// pattern suf. They are ordered newest first by creation time and capped at count, so
        /// asking for 3 from a folder of 5 gives the 3 newest and asking for 10 gives all 5.
        /// </summary>
        public static string[] GetLatestFiles(string Path, int count, string suf)
        {
            return new DirectoryInfo(Path).GetFiles(suf)
                .OrderByDescending(f => f.CreationTime)
                .Take(count)
                .Select(f => f.Name)
                .ToArray();
        }
        #endregion
    }
}
