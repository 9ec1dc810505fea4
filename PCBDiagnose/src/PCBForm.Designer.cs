using System.Drawing;
using System.Windows.Forms;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCBForm));
            this.panel_fill = new System.Windows.Forms.Panel();
            this.panel_fill_two = new System.Windows.Forms.Panel();
            this.panel_fill_three = new System.Windows.Forms.Panel();
            this.panel_fill_four = new System.Windows.Forms.Panel();
            this.panel_fill_five = new System.Windows.Forms.Panel();
            this.panel_pic = new System.Windows.Forms.Panel();
            this.myTabControl_display = new MyTabControl();
            this.tabPage_pic = new System.Windows.Forms.TabPage();
            this.pureLabelEdit1 = new PureLabelEdit();
            this.pictureBox_display = new System.Windows.Forms.PictureBox();
            this.tabPage_3d = new System.Windows.Forms.TabPage();
            this.panel_3d_fill = new System.Windows.Forms.Panel();
            this.panel_3d_top = new System.Windows.Forms.Panel();
            this.panel_3d_bottom = new System.Windows.Forms.Panel();
            this.panel_3d_left = new System.Windows.Forms.Panel();
            this.panel_3d_right = new System.Windows.Forms.Panel();
            this.sceneControl_3d = new SharpGL.SceneControl();
            this.panel_lut = new System.Windows.Forms.Panel();
            this.panel_lut_fill = new System.Windows.Forms.Panel();
            this.panel_temp_width = new MyPanel();
            this.panel_temp_line = new MyPanel();
            this.panel_spen_lut = new MyPanel();
            this.pictureBox_lut = new System.Windows.Forms.PictureBox();
            this.panel_lut_top = new MyPanel();
            this.myPanel1 = new MyPanel();
            this.myPanel2 = new MyPanel();
            this.panel_lut_max = new MyPanel();
            this.label_lut_adjust_max = new System.Windows.Forms.Label();
            this.myPanel8 = new MyPanel();
            this.panel_lut_max_but = new MyPanel();
            this.mypanel_lut = new MyPanel();
            this.panel_lut_bottom = new MyPanel();
            this.myPanel3 = new MyPanel();
            this.myPanel4 = new MyPanel();
            this.panel_lut_min = new MyPanel();
            this.label_lut_adjust_min = new System.Windows.Forms.Label();
            this.myPanel6 = new MyPanel();
            this.panel_lut_min_but = new MyPanel();
            this.myPanel5 = new MyPanel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.panel_max_actual_temp = new System.Windows.Forms.Panel();
            this.panel49 = new System.Windows.Forms.Panel();
            this.label_lut_fixed_max = new System.Windows.Forms.Label();
            this.label_min_fixed = new System.Windows.Forms.Label();
            this.label_max_fixed = new System.Windows.Forms.Label();
            this.panel_min_actual_temp = new System.Windows.Forms.Panel();
            this.panel48 = new System.Windows.Forms.Panel();
            this.label_lut_fixed_min = new System.Windows.Forms.Label();
            this.panel31 = new System.Windows.Forms.Panel();
            this.panel_temp_show_height = new System.Windows.Forms.Panel();
            this.pictureBox_temp_bottom = new System.Windows.Forms.PictureBox();
            this.pictureBox_temp_top = new System.Windows.Forms.PictureBox();
            this.panel33 = new System.Windows.Forms.Panel();
            this.panel37 = new System.Windows.Forms.Panel();
            this.panel34 = new System.Windows.Forms.Panel();
            this.panel36 = new System.Windows.Forms.Panel();
            this.panel43 = new System.Windows.Forms.Panel();
            this.panel32 = new System.Windows.Forms.Panel();
            this.panel_lut_top1 = new System.Windows.Forms.Panel();
            this.panel50 = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.panel_but_update_t_p = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.panel_fill_five_right = new System.Windows.Forms.Panel();
            this.panel = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.panel_list_view = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label_view_page = new System.Windows.Forms.Label();
            this.panel_but_down = new System.Windows.Forms.Panel();
            this.panel_but_up = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel_but_view_folder = new System.Windows.Forms.Panel();
            this.panel_but_video = new System.Windows.Forms.Panel();
            this.panel_but_img = new System.Windows.Forms.Panel();
            this.panel_right_bottom = new System.Windows.Forms.Panel();
            this.panel_select_video = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel52 = new System.Windows.Forms.Panel();
            this.label_but_add_polygon = new System.Windows.Forms.Label();
            this.panel51 = new System.Windows.Forms.Panel();
            this.label_but_add_rect = new System.Windows.Forms.Label();
            this.panel_point_temp = new System.Windows.Forms.Panel();
            this.panel47 = new System.Windows.Forms.Panel();
            this.label_but_add_point = new System.Windows.Forms.Label();
            this.panel45 = new System.Windows.Forms.Panel();
            this.label_but_add_r = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel_select_box = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.panel29 = new System.Windows.Forms.Panel();
            this.label_but_remark = new System.Windows.Forms.Label();
            this.panel44 = new System.Windows.Forms.Panel();
            this.panel_but_box = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel_3d_control = new System.Windows.Forms.Panel();
            this.panel_3d = new System.Windows.Forms.Panel();
            this.panel_but_3d = new System.Windows.Forms.Panel();
            this.panel_fun_model = new System.Windows.Forms.Panel();
            this.label_expert = new System.Windows.Forms.Label();
            this.label_3d = new System.Windows.Forms.Label();
            this.label_compared = new System.Windows.Forms.Label();
            this.label_pcb = new System.Windows.Forms.Label();
            this.panel_select_but_Alert = new System.Windows.Forms.Panel();
            this.panel_select_height_temp = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel_fast = new System.Windows.Forms.Panel();
            this.panel_but_fast = new System.Windows.Forms.Panel();
            this.label_fast = new System.Windows.Forms.Label();
            this.panel_select_fast = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel38 = new System.Windows.Forms.Panel();
            this.label_but_height_temp = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.num_alarm_val = new System.Windows.Forms.TextBox();
            this.panel39 = new System.Windows.Forms.Panel();
            this.label_but_Alert = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel41 = new System.Windows.Forms.Panel();
            this.label_but_reset = new System.Windows.Forms.Label();
            this.panel40 = new System.Windows.Forms.Panel();
            this.label_but_pic = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel_video_but_stop = new System.Windows.Forms.Panel();
            this.panel_video_status = new System.Windows.Forms.Panel();
            this.label_video_time = new System.Windows.Forms.Label();
            this.panel_video_but2 = new System.Windows.Forms.Panel();
            this.label_but_video = new System.Windows.Forms.Label();
            this.panel_fill_four_left = new System.Windows.Forms.Panel();
            this.panel_but_spin = new System.Windows.Forms.Panel();
            this.panel_but_roll = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label_spin = new System.Windows.Forms.Label();
            this.panel18 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel_but_tutorials = new System.Windows.Forms.Panel();
            this.panel_but_sett = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label_roll_x = new System.Windows.Forms.Label();
            this.panel_box_lut_3 = new System.Windows.Forms.Panel();
            this.panel_lut_3 = new System.Windows.Forms.Panel();
            this.panel_but_roll_Y = new System.Windows.Forms.Panel();
            this.panel_box_lut_4 = new System.Windows.Forms.Panel();
            this.panel_lut_4 = new System.Windows.Forms.Panel();
            this.label_roll_y = new System.Windows.Forms.Label();
            this.panel_box_lut_5 = new System.Windows.Forms.Panel();
            this.panel_lut_5 = new System.Windows.Forms.Panel();
            this.panel_box_lut_2 = new System.Windows.Forms.Panel();
            this.panel_lut_2 = new System.Windows.Forms.Panel();
            this.panel_box_lut_1 = new System.Windows.Forms.Panel();
            this.panel_lut_1 = new System.Windows.Forms.Panel();
            this.panel_fill_four_right = new System.Windows.Forms.Panel();
            this.panel_fill_four_top = new System.Windows.Forms.Panel();
            this.panel_fill_four_bottom = new System.Windows.Forms.Panel();
            this.panel_fill_three_top = new System.Windows.Forms.Panel();
            this.panel_fill_three_bottom = new System.Windows.Forms.Panel();
            this.panel_fill_two_right = new System.Windows.Forms.Panel();
            this.panel_fill_two_left = new System.Windows.Forms.Panel();
            this.panel_dev = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.linkLabel_email = new System.Windows.Forms.LinkLabel();
            this.label_dev_sum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_dev_color = new System.Windows.Forms.Label();
            this.label_status = new System.Windows.Forms.Label();
            this.panel_top = new System.Windows.Forms.Panel();
            this.label_version = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel_website = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.panel_language = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label_lang = new System.Windows.Forms.Label();
            this.panel_flag = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel_but_min = new System.Windows.Forms.Panel();
            this.panel_but_max = new System.Windows.Forms.Panel();
            this.panel_but_close = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel_fill.SuspendLayout();
            this.panel_fill_two.SuspendLayout();
            this.panel_fill_three.SuspendLayout();
            this.panel_fill_four.SuspendLayout();
            this.panel_fill_five.SuspendLayout();
            this.panel_pic.SuspendLayout();
            this.myTabControl_display.SuspendLayout();
            this.tabPage_pic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_display)).BeginInit();
            this.tabPage_3d.SuspendLayout();
            this.panel_3d_fill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sceneControl_3d)).BeginInit();
            this.panel_lut.SuspendLayout();
            this.panel_lut_fill.SuspendLayout();
            this.panel_temp_width.SuspendLayout();
            this.panel_temp_line.SuspendLayout();
            this.panel_spen_lut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lut)).BeginInit();
            this.panel_lut_top.SuspendLayout();
            this.myPanel1.SuspendLayout();
            this.panel_lut_max.SuspendLayout();
            this.myPanel8.SuspendLayout();
            this.panel_lut_bottom.SuspendLayout();
            this.myPanel3.SuspendLayout();
            this.panel_lut_min.SuspendLayout();
            this.myPanel6.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel_max_actual_temp.SuspendLayout();
            this.panel_min_actual_temp.SuspendLayout();
            this.panel31.SuspendLayout();
            this.panel_temp_show_height.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_temp_bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_temp_top)).BeginInit();
            this.panel33.SuspendLayout();
            this.panel34.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel_but_update_t_p.SuspendLayout();
            this.panel_fill_five_right.SuspendLayout();
            this.panel.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel_right_bottom.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel52.SuspendLayout();
            this.panel51.SuspendLayout();
            this.panel_point_temp.SuspendLayout();
            this.panel47.SuspendLayout();
            this.panel45.SuspendLayout();
            this.panel28.SuspendLayout();
            this.panel29.SuspendLayout();
            this.panel44.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel_3d_control.SuspendLayout();
            this.panel_3d.SuspendLayout();
            this.panel_fun_model.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel_fast.SuspendLayout();
            this.panel_but_fast.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel38.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel39.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel41.SuspendLayout();
            this.panel40.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_video_but_stop.SuspendLayout();
            this.panel_video_but2.SuspendLayout();
            this.panel_fill_four_left.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel_box_lut_3.SuspendLayout();
            this.panel_box_lut_4.SuspendLayout();
            this.panel_box_lut_5.SuspendLayout();
            this.panel_box_lut_2.SuspendLayout();
            this.panel_box_lut_1.SuspendLayout();
            this.panel_dev.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel_top.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel_language.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_fill
            // 
            this.panel_fill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.panel_fill.Controls.Add(this.panel_fill_two);
            this.panel_fill.Controls.Add(this.panel_dev);
            resources.ApplyResources(this.panel_fill, "panel_fill");
            this.panel_fill.Name = "panel_fill";
            // 
            // panel_fill_two
            // 
            this.panel_fill_two.BackColor = System.Drawing.Color.Transparent;
            this.panel_fill_two.Controls.Add(this.panel_fill_three);
            this.panel_fill_two.Controls.Add(this.panel_fill_three_top);
            this.panel_fill_two.Controls.Add(this.panel_fill_three_bottom);
            this.panel_fill_two.Controls.Add(this.panel_fill_two_right);
            this.panel_fill_two.Controls.Add(this.panel_fill_two_left);
            resources.ApplyResources(this.panel_fill_two, "panel_fill_two");
            this.panel_fill_two.Name = "panel_fill_two";
            // 
            // panel_fill_three
            // 
            this.panel_fill_three.Controls.Add(this.panel_fill_four);
            this.panel_fill_three.Controls.Add(this.panel_fill_four_left);
            this.panel_fill_three.Controls.Add(this.panel_fill_four_right);
            this.panel_fill_three.Controls.Add(this.panel_fill_four_top);
            this.panel_fill_three.Controls.Add(this.panel_fill_four_bottom);
            resources.ApplyResources(this.panel_fill_three, "panel_fill_three");
            this.panel_fill_three.Name = "panel_fill_three";
            this.panel_fill_three.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_fill_three_Paint);
            // 
            // panel_fill_four
            // 
            this.panel_fill_four.BackColor = System.Drawing.Color.Transparent;
            this.panel_fill_four.Controls.Add(this.panel_fill_five);
            this.panel_fill_four.Controls.Add(this.panel_fill_five_right);
            resources.ApplyResources(this.panel_fill_four, "panel_fill_four");
            this.panel_fill_four.Name = "panel_fill_four";
            // 
            // panel_fill_five
            // 
            this.panel_fill_five.Controls.Add(this.panel_pic);
            this.panel_fill_five.Controls.Add(this.panel_lut);
            resources.ApplyResources(this.panel_fill_five, "panel_fill_five");
            this.panel_fill_five.Name = "panel_fill_five";
            // 
            // panel_pic
            // 
            this.panel_pic.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_pic, "panel_pic");
            this.panel_pic.Controls.Add(this.myTabControl_display);
            this.panel_pic.Name = "panel_pic";
            // 
            // myTabControl_display
            // 
            this.myTabControl_display.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.myTabControl_display.BorderColor = System.Drawing.Color.Transparent;
            this.myTabControl_display.Controls.Add(this.tabPage_pic);
            this.myTabControl_display.Controls.Add(this.tabPage_3d);
            resources.ApplyResources(this.myTabControl_display, "myTabControl_display");
            this.myTabControl_display.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.myTabControl_display.HeaderBackColor = System.Drawing.Color.Transparent;
            this.myTabControl_display.HeadSelectedBackColor = System.Drawing.Color.Transparent;
            this.myTabControl_display.HeadSelectedBorderColor = System.Drawing.Color.Transparent;
            this.myTabControl_display.Name = "myTabControl_display";
            this.myTabControl_display.SelectedIndex = 0;
            // 
            // tabPage_pic
            // 
            this.tabPage_pic.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_pic.Controls.Add(this.pureLabelEdit1);
            this.tabPage_pic.Controls.Add(this.pictureBox_display);
            resources.ApplyResources(this.tabPage_pic, "tabPage_pic");
            this.tabPage_pic.Name = "tabPage_pic";
            // 
            // pureLabelEdit1
            // 
            this.pureLabelEdit1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.pureLabelEdit1, "pureLabelEdit1");
            this.pureLabelEdit1.Name = "pureLabelEdit1";
            this.pureLabelEdit1.AfterOK += new System.EventHandler(this.pureLabelEdit1_AfterOK);
            this.pureLabelEdit1.AfterCancel += new System.EventHandler(this.pureLabelEdit1_AfterCancel);
            this.pureLabelEdit1.Load += new System.EventHandler(this.pureLabelEdit1_Load);
            // 
            // pictureBox_display
            // 
            this.pictureBox_display.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox_display, "pictureBox_display");
            this.pictureBox_display.Name = "pictureBox_display";
            this.pictureBox_display.TabStop = false;
            this.pictureBox_display.SizeChanged += new System.EventHandler(this.pictureBox_display_SizeChanged);
            this.pictureBox_display.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_display_MouseDoubleClick);
            this.pictureBox_display.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_display_MouseDown);
            this.pictureBox_display.MouseEnter += new System.EventHandler(this.pictureBox_display_MouseEnter);
            this.pictureBox_display.MouseLeave += new System.EventHandler(this.pictureBox_display_MouseLeave);
            this.pictureBox_display.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_display_MouseMove);
            this.pictureBox_display.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_display_MouseUp);
            // 
            // tabPage_3d
            // 
            this.tabPage_3d.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            resources.ApplyResources(this.tabPage_3d, "tabPage_3d");
            this.tabPage_3d.Controls.Add(this.panel_3d_fill);
            this.tabPage_3d.Name = "tabPage_3d";
            // 
            // panel_3d_fill
            // 
            resources.ApplyResources(this.panel_3d_fill, "panel_3d_fill");
            this.panel_3d_fill.Controls.Add(this.panel_3d_top);
            this.panel_3d_fill.Controls.Add(this.panel_3d_bottom);
            this.panel_3d_fill.Controls.Add(this.panel_3d_left);
            this.panel_3d_fill.Controls.Add(this.panel_3d_right);
            this.panel_3d_fill.Controls.Add(this.sceneControl_3d);
            this.panel_3d_fill.Name = "panel_3d_fill";
            // 
            // panel_3d_top
            // 
            this.panel_3d_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.panel_3d_top, "panel_3d_top");
            this.panel_3d_top.Name = "panel_3d_top";
            // 
            // panel_3d_bottom
            // 
            this.panel_3d_bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.panel_3d_bottom, "panel_3d_bottom");
            this.panel_3d_bottom.Name = "panel_3d_bottom";
            // 
            // panel_3d_left
            // 
            this.panel_3d_left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.panel_3d_left, "panel_3d_left");
            this.panel_3d_left.Name = "panel_3d_left";
            // 
            // panel_3d_right
            // 
            this.panel_3d_right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.panel_3d_right, "panel_3d_right");
            this.panel_3d_right.Name = "panel_3d_right";
            // 
            // sceneControl_3d
            // 
            this.sceneControl_3d.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.sceneControl_3d, "sceneControl_3d");
            this.sceneControl_3d.DrawFPS = false;
            this.sceneControl_3d.Name = "sceneControl_3d";
            this.sceneControl_3d.RenderContextType = SharpGL.RenderContextType.DIBSection;
            this.sceneControl_3d.RenderTrigger = SharpGL.RenderTrigger.TimerBased;
            this.sceneControl_3d.OpenGLInitialized += new System.EventHandler(this.sceneControl_3d_OpenGLInitialized);
            this.sceneControl_3d.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sceneControl_3d_KeyDown);
            this.sceneControl_3d.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sceneControl_3d_MouseDown);
            this.sceneControl_3d.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sceneControl_3d_MouseMove);
            this.sceneControl_3d.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sceneControl_3d_MouseUp);
            // 
            // panel_lut
            // 
            this.panel_lut.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut.Controls.Add(this.panel_lut_fill);
            this.panel_lut.Controls.Add(this.panel22);
            this.panel_lut.Controls.Add(this.panel21);
            resources.ApplyResources(this.panel_lut, "panel_lut");
            this.panel_lut.Name = "panel_lut";
            // 
            // panel_lut_fill
            // 
            this.panel_lut_fill.Controls.Add(this.panel_temp_width);
            this.panel_lut_fill.Controls.Add(this.panel23);
            this.panel_lut_fill.Controls.Add(this.panel_lut_top1);
            this.panel_lut_fill.Controls.Add(this.panel50);
            resources.ApplyResources(this.panel_lut_fill, "panel_lut_fill");
            this.panel_lut_fill.Name = "panel_lut_fill";
            // 
            // panel_temp_width
            // 
            this.panel_temp_width.Controls.Add(this.panel_temp_line);
            this.panel_temp_width.Controls.Add(this.panel_lut_top);
            this.panel_temp_width.Controls.Add(this.panel_lut_bottom);
            resources.ApplyResources(this.panel_temp_width, "panel_temp_width");
            this.panel_temp_width.Name = "panel_temp_width";
            // 
            // panel_temp_line
            // 
            this.panel_temp_line.Controls.Add(this.panel_spen_lut);
            resources.ApplyResources(this.panel_temp_line, "panel_temp_line");
            this.panel_temp_line.Name = "panel_temp_line";
            // 
            // panel_spen_lut
            // 
            this.panel_spen_lut.Controls.Add(this.pictureBox_lut);
            resources.ApplyResources(this.panel_spen_lut, "panel_spen_lut");
            this.panel_spen_lut.Name = "panel_spen_lut";
            // 
            // pictureBox_lut
            // 
            this.pictureBox_lut.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_lut.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBox_lut, "pictureBox_lut");
            this.pictureBox_lut.Name = "pictureBox_lut";
            this.pictureBox_lut.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_lut, resources.GetString("pictureBox_lut.ToolTip"));
            this.pictureBox_lut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_lut_MouseDown);
            this.pictureBox_lut.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_lut_MouseMove);
            this.pictureBox_lut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_lut_MouseUp);
            // 
            // panel_lut_top
            // 
            this.panel_lut_top.Controls.Add(this.myPanel1);
            this.panel_lut_top.Controls.Add(this.panel_lut_max);
            resources.ApplyResources(this.panel_lut_top, "panel_lut_top");
            this.panel_lut_top.Name = "panel_lut_top";
            // 
            // myPanel1
            // 
            this.myPanel1.Controls.Add(this.myPanel2);
            resources.ApplyResources(this.myPanel1, "myPanel1");
            this.myPanel1.Name = "myPanel1";
            // 
            // myPanel2
            // 
            this.myPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.myPanel2, "myPanel2");
            this.myPanel2.Name = "myPanel2";
            // 
            // panel_lut_max
            // 
            this.panel_lut_max.Controls.Add(this.label_lut_adjust_max);
            this.panel_lut_max.Controls.Add(this.myPanel8);
            resources.ApplyResources(this.panel_lut_max, "panel_lut_max");
            this.panel_lut_max.Name = "panel_lut_max";
            // 
            // label_lut_adjust_max
            // 
            this.label_lut_adjust_max.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_lut_adjust_max, "label_lut_adjust_max");
            this.label_lut_adjust_max.ForeColor = System.Drawing.Color.White;
            this.label_lut_adjust_max.Name = "label_lut_adjust_max";
            // 
            // myPanel8
            // 
            this.myPanel8.BackColor = System.Drawing.Color.Transparent;
            this.myPanel8.Controls.Add(this.panel_lut_max_but);
            this.myPanel8.Controls.Add(this.mypanel_lut);
            resources.ApplyResources(this.myPanel8, "myPanel8");
            this.myPanel8.Name = "myPanel8";
            // 
            // panel_lut_max_but
            // 
            this.panel_lut_max_but.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_max_but.BackgroundImage = global::PCBDiagnose.Properties.Resources.temp_width;
            resources.ApplyResources(this.panel_lut_max_but, "panel_lut_max_but");
            this.panel_lut_max_but.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_lut_max_but.Name = "panel_lut_max_but";
            this.panel_lut_max_but.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_lut_max_but_MouseDown);
            this.panel_lut_max_but.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_lut_max_but_MouseMove);
            this.panel_lut_max_but.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_lut_max_but_MouseUp);
            // 
            // mypanel_lut
            // 
            this.mypanel_lut.BackColor = System.Drawing.Color.Transparent;
            this.mypanel_lut.BackgroundImage = global::PCBDiagnose.Properties.Resources.mobile_lut_sign_max;
            resources.ApplyResources(this.mypanel_lut, "mypanel_lut");
            this.mypanel_lut.Name = "mypanel_lut";
            // 
            // panel_lut_bottom
            // 
            this.panel_lut_bottom.Controls.Add(this.myPanel3);
            this.panel_lut_bottom.Controls.Add(this.panel_lut_min);
            resources.ApplyResources(this.panel_lut_bottom, "panel_lut_bottom");
            this.panel_lut_bottom.Name = "panel_lut_bottom";
            // 
            // myPanel3
            // 
            this.myPanel3.Controls.Add(this.myPanel4);
            resources.ApplyResources(this.myPanel3, "myPanel3");
            this.myPanel3.Name = "myPanel3";
            // 
            // myPanel4
            // 
            this.myPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.myPanel4, "myPanel4");
            this.myPanel4.Name = "myPanel4";
            // 
            // panel_lut_min
            // 
            this.panel_lut_min.Controls.Add(this.label_lut_adjust_min);
            this.panel_lut_min.Controls.Add(this.myPanel6);
            resources.ApplyResources(this.panel_lut_min, "panel_lut_min");
            this.panel_lut_min.Name = "panel_lut_min";
            // 
            // label_lut_adjust_min
            // 
            resources.ApplyResources(this.label_lut_adjust_min, "label_lut_adjust_min");
            this.label_lut_adjust_min.ForeColor = System.Drawing.Color.White;
            this.label_lut_adjust_min.Name = "label_lut_adjust_min";
            // 
            // myPanel6
            // 
            this.myPanel6.BackColor = System.Drawing.Color.Transparent;
            this.myPanel6.Controls.Add(this.panel_lut_min_but);
            this.myPanel6.Controls.Add(this.myPanel5);
            resources.ApplyResources(this.myPanel6, "myPanel6");
            this.myPanel6.Name = "myPanel6";
            // 
            // panel_lut_min_but
            // 
            this.panel_lut_min_but.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_min_but.BackgroundImage = global::PCBDiagnose.Properties.Resources.temp_width;
            resources.ApplyResources(this.panel_lut_min_but, "panel_lut_min_but");
            this.panel_lut_min_but.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_lut_min_but.Name = "panel_lut_min_but";
            this.panel_lut_min_but.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_lut_min_but_MouseDown);
            this.panel_lut_min_but.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_lut_min_but_MouseMove);
            this.panel_lut_min_but.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_lut_min_but_MouseUp);
            // 
            // myPanel5
            // 
            this.myPanel5.BackColor = System.Drawing.Color.Transparent;
            this.myPanel5.BackgroundImage = global::PCBDiagnose.Properties.Resources.mobile_lut_sign_min;
            resources.ApplyResources(this.myPanel5, "myPanel5");
            this.myPanel5.Name = "myPanel5";
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.panel_max_actual_temp);
            this.panel23.Controls.Add(this.label_min_fixed);
            this.panel23.Controls.Add(this.label_max_fixed);
            this.panel23.Controls.Add(this.panel_min_actual_temp);
            this.panel23.Controls.Add(this.panel31);
            resources.ApplyResources(this.panel23, "panel23");
            this.panel23.Name = "panel23";
            // 
            // panel_max_actual_temp
            // 
            this.panel_max_actual_temp.Controls.Add(this.panel49);
            this.panel_max_actual_temp.Controls.Add(this.label_lut_fixed_max);
            resources.ApplyResources(this.panel_max_actual_temp, "panel_max_actual_temp");
            this.panel_max_actual_temp.Name = "panel_max_actual_temp";
            // 
            // panel49
            // 
            this.panel49.BackgroundImage = global::PCBDiagnose.Properties.Resources.max_lut_sign;
            resources.ApplyResources(this.panel49, "panel49");
            this.panel49.Name = "panel49";
            // 
            // label_lut_fixed_max
            // 
            this.label_lut_fixed_max.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_lut_fixed_max, "label_lut_fixed_max");
            this.label_lut_fixed_max.ForeColor = System.Drawing.Color.White;
            this.label_lut_fixed_max.Name = "label_lut_fixed_max";
            // 
            // label_min_fixed
            // 
            this.label_min_fixed.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_min_fixed, "label_min_fixed");
            this.label_min_fixed.ForeColor = System.Drawing.Color.White;
            this.label_min_fixed.Name = "label_min_fixed";
            // 
            // label_max_fixed
            // 
            this.label_max_fixed.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_max_fixed, "label_max_fixed");
            this.label_max_fixed.ForeColor = System.Drawing.Color.White;
            this.label_max_fixed.Name = "label_max_fixed";
            // 
            // panel_min_actual_temp
            // 
            this.panel_min_actual_temp.Controls.Add(this.panel48);
            this.panel_min_actual_temp.Controls.Add(this.label_lut_fixed_min);
            resources.ApplyResources(this.panel_min_actual_temp, "panel_min_actual_temp");
            this.panel_min_actual_temp.Name = "panel_min_actual_temp";
            // 
            // panel48
            // 
            this.panel48.BackgroundImage = global::PCBDiagnose.Properties.Resources.min_lut_sign;
            resources.ApplyResources(this.panel48, "panel48");
            this.panel48.Name = "panel48";
            // 
            // label_lut_fixed_min
            // 
            this.label_lut_fixed_min.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_lut_fixed_min, "label_lut_fixed_min");
            this.label_lut_fixed_min.ForeColor = System.Drawing.Color.White;
            this.label_lut_fixed_min.Name = "label_lut_fixed_min";
            // 
            // panel31
            // 
            this.panel31.Controls.Add(this.panel_temp_show_height);
            this.panel31.Controls.Add(this.panel33);
            this.panel31.Controls.Add(this.panel34);
            this.panel31.Controls.Add(this.panel43);
            this.panel31.Controls.Add(this.panel32);
            resources.ApplyResources(this.panel31, "panel31");
            this.panel31.Name = "panel31";
            // 
            // panel_temp_show_height
            // 
            this.panel_temp_show_height.BackColor = System.Drawing.Color.White;
            this.panel_temp_show_height.Controls.Add(this.pictureBox_temp_bottom);
            this.panel_temp_show_height.Controls.Add(this.pictureBox_temp_top);
            resources.ApplyResources(this.panel_temp_show_height, "panel_temp_show_height");
            this.panel_temp_show_height.Name = "panel_temp_show_height";
            // 
            // pictureBox_temp_bottom
            // 
            this.pictureBox_temp_bottom.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.pictureBox_temp_bottom, "pictureBox_temp_bottom");
            this.pictureBox_temp_bottom.Name = "pictureBox_temp_bottom";
            this.pictureBox_temp_bottom.TabStop = false;
            // 
            // pictureBox_temp_top
            // 
            this.pictureBox_temp_top.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox_temp_top, "pictureBox_temp_top");
            this.pictureBox_temp_top.Name = "pictureBox_temp_top";
            this.pictureBox_temp_top.TabStop = false;
            // 
            // panel33
            // 
            this.panel33.Controls.Add(this.panel37);
            resources.ApplyResources(this.panel33, "panel33");
            this.panel33.Name = "panel33";
            // 
            // panel37
            // 
            this.panel37.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel37, "panel37");
            this.panel37.Name = "panel37";
            // 
            // panel34
            // 
            this.panel34.Controls.Add(this.panel36);
            resources.ApplyResources(this.panel34, "panel34");
            this.panel34.Name = "panel34";
            // 
            // panel36
            // 
            this.panel36.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel36, "panel36");
            this.panel36.Name = "panel36";
            // 
            // panel43
            // 
            resources.ApplyResources(this.panel43, "panel43");
            this.panel43.Name = "panel43";
            // 
            // panel32
            // 
            this.panel32.BackgroundImage = global::PCBDiagnose.Properties.Resources.lut_bottom;
            resources.ApplyResources(this.panel32, "panel32");
            this.panel32.Name = "panel32";
            // 
            // panel_lut_top1
            // 
            resources.ApplyResources(this.panel_lut_top1, "panel_lut_top1");
            this.panel_lut_top1.Name = "panel_lut_top1";
            // 
            // panel50
            // 
            resources.ApplyResources(this.panel50, "panel50");
            this.panel50.Name = "panel50";
            // 
            // panel22
            // 
            resources.ApplyResources(this.panel22, "panel22");
            this.panel22.Name = "panel22";
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.panel_but_update_t_p);
            resources.ApplyResources(this.panel21, "panel21");
            this.panel21.Name = "panel21";
            // 
            // panel_but_update_t_p
            // 
            this.panel_but_update_t_p.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            resources.ApplyResources(this.panel_but_update_t_p, "panel_but_update_t_p");
            this.panel_but_update_t_p.Controls.Add(this.label11);
            this.panel_but_update_t_p.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_but_update_t_p.Name = "panel_but_update_t_p";
            this.toolTip1.SetToolTip(this.panel_but_update_t_p, resources.GetString("panel_but_update_t_p.ToolTip"));
            this.panel_but_update_t_p.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_but_update_t_p_MouseDown);
            this.panel_but_update_t_p.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_but_update_t_p_MouseUp);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            this.label11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_but_update_t_p_MouseDown);
            this.label11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_but_update_t_p_MouseUp);
            // 
            // panel_fill_five_right
            // 
            this.panel_fill_five_right.BackColor = System.Drawing.Color.Transparent;
            this.panel_fill_five_right.Controls.Add(this.panel);
            this.panel_fill_five_right.Controls.Add(this.panel_right_bottom);
            resources.ApplyResources(this.panel_fill_five_right, "panel_fill_five_right");
            this.panel_fill_five_right.Name = "panel_fill_five_right";
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.Transparent;
            this.panel.Controls.Add(this.panel20);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.Color.Transparent;
            this.panel20.Controls.Add(this.panel30);
            resources.ApplyResources(this.panel20, "panel20");
            this.panel20.Name = "panel20";
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.panel30.Controls.Add(this.panel_list_view);
            this.panel30.Controls.Add(this.panel11);
            this.panel30.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel30, "panel30");
            this.panel30.Name = "panel30";
            // 
            // panel_list_view
            // 
            this.panel_list_view.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_list_view, "panel_list_view");
            this.panel_list_view.Name = "panel_list_view";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label_view_page);
            this.panel11.Controls.Add(this.panel_but_down);
            this.panel11.Controls.Add(this.panel_but_up);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // label_view_page
            // 
            this.label_view_page.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_view_page, "label_view_page");
            this.label_view_page.Name = "label_view_page";
            // 
            // panel_but_down
            // 
            this.panel_but_down.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_down.BackgroundImage = global::PCBDiagnose.Properties.Resources.view_down;
            this.panel_but_down.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_down, "panel_but_down");
            this.panel_but_down.Name = "panel_but_down";
            this.panel_but_down.Click += new System.EventHandler(this.panel_but_down_Click);
            // 
            // panel_but_up
            // 
            this.panel_but_up.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_up.BackgroundImage = global::PCBDiagnose.Properties.Resources.view_up;
            this.panel_but_up.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_up, "panel_but_up");
            this.panel_but_up.Name = "panel_but_up";
            this.panel_but_up.Click += new System.EventHandler(this.panel_but_up_Click);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panel_but_view_folder);
            this.panel10.Controls.Add(this.panel_but_video);
            this.panel10.Controls.Add(this.panel_but_img);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel_but_view_folder
            // 
            this.panel_but_view_folder.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_view_folder.BackgroundImage = global::PCBDiagnose.Properties.Resources.view_folder;
            resources.ApplyResources(this.panel_but_view_folder, "panel_but_view_folder");
            this.panel_but_view_folder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_but_view_folder.Name = "panel_but_view_folder";
            this.panel_but_view_folder.Click += new System.EventHandler(this.panel_but_view_folder_Click);
            // 
            // panel_but_video
            // 
            this.panel_but_video.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_video.BackgroundImage = global::PCBDiagnose.Properties.Resources.video_view;
            resources.ApplyResources(this.panel_but_video, "panel_but_video");
            this.panel_but_video.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_but_video.Name = "panel_but_video";
            this.panel_but_video.Click += new System.EventHandler(this.button_video_Click);
            // 
            // panel_but_img
            // 
            this.panel_but_img.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_img.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_image_view;
            resources.ApplyResources(this.panel_but_img, "panel_but_img");
            this.panel_but_img.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_but_img.Name = "panel_but_img";
            this.panel_but_img.Click += new System.EventHandler(this.button_img_Click);
            // 
            // panel_right_bottom
            // 
            this.panel_right_bottom.BackColor = System.Drawing.Color.Transparent;
            this.panel_right_bottom.Controls.Add(this.panel_select_video);
            this.panel_right_bottom.Controls.Add(this.panel26);
            this.panel_right_bottom.Controls.Add(this.panel25);
            this.panel_right_bottom.Controls.Add(this.panel27);
            this.panel_right_bottom.Controls.Add(this.panel_point_temp);
            this.panel_right_bottom.Controls.Add(this.panel14);
            this.panel_right_bottom.Controls.Add(this.panel_select_box);
            this.panel_right_bottom.Controls.Add(this.panel28);
            this.panel_right_bottom.Controls.Add(this.panel19);
            this.panel_right_bottom.Controls.Add(this.panel_select_but_Alert);
            this.panel_right_bottom.Controls.Add(this.panel_select_height_temp);
            this.panel_right_bottom.Controls.Add(this.panel9);
            this.panel_right_bottom.Controls.Add(this.panel8);
            this.panel_right_bottom.Controls.Add(this.panel5);
            this.panel_right_bottom.Controls.Add(this.panel4);
            this.panel_right_bottom.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel_right_bottom, "panel_right_bottom");
            this.panel_right_bottom.Name = "panel_right_bottom";
            this.panel_right_bottom.Click += new System.EventHandler(this.panel_right_bottom_Click);
            // 
            // panel_select_video
            // 
            this.panel_select_video.BackColor = System.Drawing.Color.Transparent;
            this.panel_select_video.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_line;
            resources.ApplyResources(this.panel_select_video, "panel_select_video");
            this.panel_select_video.Name = "panel_select_video";
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this.panel26, "panel26");
            this.panel26.Name = "panel26";
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this.panel25, "panel25");
            this.panel25.Name = "panel25";
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.panel52);
            this.panel27.Controls.Add(this.panel51);
            resources.ApplyResources(this.panel27, "panel27");
            this.panel27.Name = "panel27";
            // 
            // panel52
            // 
            this.panel52.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel52, "panel52");
            this.panel52.Controls.Add(this.label_but_add_polygon);
            this.panel52.Name = "panel52";
            // 
            // label_but_add_polygon
            // 
            this.label_but_add_polygon.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_add_polygon, "label_but_add_polygon");
            this.label_but_add_polygon.ForeColor = System.Drawing.Color.White;
            this.label_but_add_polygon.Name = "label_but_add_polygon";
            this.label_but_add_polygon.Click += new System.EventHandler(this.but_add_polygon_Click);
            this.label_but_add_polygon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_add_polygon.MouseEnter += new System.EventHandler(this.label_but_add_polygon_Click_MouseEnter);
            this.label_but_add_polygon.MouseLeave += new System.EventHandler(this.label_but_add_polygon_Click_MouseLeave);
            this.label_but_add_polygon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel51
            // 
            this.panel51.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel51, "panel51");
            this.panel51.Controls.Add(this.label_but_add_rect);
            this.panel51.Name = "panel51";
            // 
            // label_but_add_rect
            // 
            this.label_but_add_rect.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_add_rect, "label_but_add_rect");
            this.label_but_add_rect.ForeColor = System.Drawing.Color.White;
            this.label_but_add_rect.Name = "label_but_add_rect";
            this.label_but_add_rect.Click += new System.EventHandler(this.but_add_rect_Click);
            this.label_but_add_rect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_add_rect.MouseEnter += new System.EventHandler(this.label_but_add_rect_MouseEnter);
            this.label_but_add_rect.MouseLeave += new System.EventHandler(this.label_but_add_rect_MouseLeave);
            this.label_but_add_rect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel_point_temp
            // 
            this.panel_point_temp.Controls.Add(this.panel47);
            this.panel_point_temp.Controls.Add(this.panel45);
            resources.ApplyResources(this.panel_point_temp, "panel_point_temp");
            this.panel_point_temp.Name = "panel_point_temp";
            // 
            // panel47
            // 
            this.panel47.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel47, "panel47");
            this.panel47.Controls.Add(this.label_but_add_point);
            this.panel47.Name = "panel47";
            // 
            // label_but_add_point
            // 
            this.label_but_add_point.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_add_point, "label_but_add_point");
            this.label_but_add_point.ForeColor = System.Drawing.Color.White;
            this.label_but_add_point.Name = "label_but_add_point";
            this.label_but_add_point.Click += new System.EventHandler(this.but_add_point_Click);
            this.label_but_add_point.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_add_point.MouseEnter += new System.EventHandler(this.label_but_add_point_MouseEnter);
            this.label_but_add_point.MouseLeave += new System.EventHandler(this.label_but_add_point_MouseLeave);
            this.label_but_add_point.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel45
            // 
            this.panel45.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel45, "panel45");
            this.panel45.Controls.Add(this.label_but_add_r);
            this.panel45.Name = "panel45";
            // 
            // label_but_add_r
            // 
            this.label_but_add_r.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_add_r, "label_but_add_r");
            this.label_but_add_r.ForeColor = System.Drawing.Color.White;
            this.label_but_add_r.Name = "label_but_add_r";
            this.label_but_add_r.Click += new System.EventHandler(this.but_add_rect_Click);
            this.label_but_add_r.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_add_r.MouseEnter += new System.EventHandler(this.label_but_add_r_MouseEnter);
            this.label_but_add_r.MouseLeave += new System.EventHandler(this.label_but_add_r_MouseLeave);
            this.label_but_add_r.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // panel_select_box
            // 
            this.panel_select_box.BackColor = System.Drawing.Color.Transparent;
            this.panel_select_box.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_line;
            resources.ApplyResources(this.panel_select_box, "panel_select_box");
            this.panel_select_box.Name = "panel_select_box";
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.panel29);
            this.panel28.Controls.Add(this.panel44);
            resources.ApplyResources(this.panel28, "panel28");
            this.panel28.Name = "panel28";
            // 
            // panel29
            // 
            this.panel29.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel29, "panel29");
            this.panel29.Controls.Add(this.label_but_remark);
            this.panel29.Name = "panel29";
            // 
            // label_but_remark
            // 
            this.label_but_remark.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_remark, "label_but_remark");
            this.label_but_remark.ForeColor = System.Drawing.Color.White;
            this.label_but_remark.Name = "label_but_remark";
            this.label_but_remark.Click += new System.EventHandler(this.label_but_remark_Click);
            this.label_but_remark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_remark.MouseEnter += new System.EventHandler(this.label_but_remark_MouseEnter);
            this.label_but_remark.MouseLeave += new System.EventHandler(this.label_but_remark_MouseLeave);
            this.label_but_remark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel44
            // 
            this.panel44.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel44, "panel44");
            this.panel44.Controls.Add(this.panel_but_box);
            this.panel44.Name = "panel44";
            // 
            // panel_but_box
            // 
            this.panel_but_box.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_box, "panel_but_box");
            this.panel_but_box.ForeColor = System.Drawing.Color.White;
            this.panel_but_box.Name = "panel_but_box";
            this.panel_but_box.Click += new System.EventHandler(this.panel_but_box_Click);
            this.panel_but_box.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.panel_but_box.MouseEnter += new System.EventHandler(this.panel_but_box_MouseEnter);
            this.panel_but_box.MouseLeave += new System.EventHandler(this.panel_but_box_MouseLeave);
            this.panel_but_box.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.panel_3d_control);
            this.panel19.Controls.Add(this.panel_fun_model);
            resources.ApplyResources(this.panel19, "panel19");
            this.panel19.Name = "panel19";
            // 
            // panel_3d_control
            // 
            this.panel_3d_control.BackColor = System.Drawing.Color.Transparent;
            this.panel_3d_control.Controls.Add(this.panel_3d);
            resources.ApplyResources(this.panel_3d_control, "panel_3d_control");
            this.panel_3d_control.Name = "panel_3d_control";
            // 
            // panel_3d
            // 
            this.panel_3d.BackColor = System.Drawing.Color.Transparent;
            this.panel_3d.Controls.Add(this.panel_but_3d);
            resources.ApplyResources(this.panel_3d, "panel_3d");
            this.panel_3d.Name = "panel_3d";
            // 
            // panel_but_3d
            // 
            this.panel_but_3d.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_3d.BackgroundImage = global::PCBDiagnose.Properties.Resources.prohibit_3d;
            resources.ApplyResources(this.panel_but_3d, "panel_but_3d");
            this.panel_but_3d.Name = "panel_but_3d";
            this.panel_but_3d.Click += new System.EventHandler(this.panel_but_3d_Click);
            // 
            // panel_fun_model
            // 
            this.panel_fun_model.Controls.Add(this.label_expert);
            this.panel_fun_model.Controls.Add(this.label_3d);
            this.panel_fun_model.Controls.Add(this.label_compared);
            this.panel_fun_model.Controls.Add(this.label_pcb);
            resources.ApplyResources(this.panel_fun_model, "panel_fun_model");
            this.panel_fun_model.Name = "panel_fun_model";
            // 
            // label_expert
            // 
            this.label_expert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.label_expert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_expert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            resources.ApplyResources(this.label_expert, "label_expert");
            this.label_expert.Name = "label_expert";
            this.toolTip1.SetToolTip(this.label_expert, resources.GetString("label_expert.ToolTip"));
            this.label_expert.Click += new System.EventHandler(this.label_expert_Click);
            // 
            // label_3d
            // 
            this.label_3d.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.label_3d.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_3d.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_3d, "label_3d");
            this.label_3d.Name = "label_3d";
            this.label_3d.Click += new System.EventHandler(this.label_3d_Click);
            // 
            // label_compared
            // 
            this.label_compared.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.label_compared.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_compared.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_compared, "label_compared");
            this.label_compared.Name = "label_compared";
            this.label_compared.Click += new System.EventHandler(this.label_compared_Click);
            // 
            // label_pcb
            // 
            this.label_pcb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.label_pcb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_pcb.ForeColor = System.Drawing.Color.White;
            this.label_pcb.Image = global::PCBDiagnose.Properties.Resources.select_but_min;
            resources.ApplyResources(this.label_pcb, "label_pcb");
            this.label_pcb.Name = "label_pcb";
            this.label_pcb.Click += new System.EventHandler(this.label_pcb_Click);
            // 
            // panel_select_but_Alert
            // 
            this.panel_select_but_Alert.BackColor = System.Drawing.Color.Transparent;
            this.panel_select_but_Alert.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_line;
            resources.ApplyResources(this.panel_select_but_Alert, "panel_select_but_Alert");
            this.panel_select_but_Alert.Name = "panel_select_but_Alert";
            // 
            // panel_select_height_temp
            // 
            this.panel_select_height_temp.BackColor = System.Drawing.Color.Transparent;
            this.panel_select_height_temp.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_line;
            resources.ApplyResources(this.panel_select_height_temp, "panel_select_height_temp");
            this.panel_select_height_temp.Name = "panel_select_height_temp";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel_fast);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // panel_fast
            // 
            this.panel_fast.BackColor = System.Drawing.Color.Transparent;
            this.panel_fast.BackgroundImage = global::PCBDiagnose.Properties.Resources.fast_inquire;
            resources.ApplyResources(this.panel_fast, "panel_fast");
            this.panel_fast.Controls.Add(this.panel_but_fast);
            this.panel_fast.Controls.Add(this.panel_select_fast);
            this.panel_fast.Name = "panel_fast";
            // 
            // panel_but_fast
            // 
            this.panel_but_fast.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_fast.Controls.Add(this.label_fast);
            this.panel_but_fast.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_fast, "panel_but_fast");
            this.panel_but_fast.Name = "panel_but_fast";
            this.toolTip1.SetToolTip(this.panel_but_fast, resources.GetString("panel_but_fast.ToolTip"));
            this.panel_but_fast.Click += new System.EventHandler(this.panel_but_fast_Click);
            this.panel_but_fast.MouseEnter += new System.EventHandler(this.panel_but_fast_MouseEnter);
            this.panel_but_fast.MouseLeave += new System.EventHandler(this.panel_but_fast_MouseLeave);
            // 
            // label_fast
            // 
            resources.ApplyResources(this.label_fast, "label_fast");
            this.label_fast.ForeColor = System.Drawing.Color.White;
            this.label_fast.Name = "label_fast";
            this.label_fast.Click += new System.EventHandler(this.label_fast_Click);
            // 
            // panel_select_fast
            // 
            this.panel_select_fast.BackColor = System.Drawing.Color.Transparent;
            this.panel_select_fast.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_line;
            resources.ApplyResources(this.panel_select_fast, "panel_select_fast");
            this.panel_select_fast.Name = "panel_select_fast";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panel38);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.panel8.Click += new System.EventHandler(this.panel_temp_line_Click);
            // 
            // panel38
            // 
            this.panel38.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel38, "panel38");
            this.panel38.Controls.Add(this.label_but_height_temp);
            this.panel38.Name = "panel38";
            // 
            // label_but_height_temp
            // 
            this.label_but_height_temp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_height_temp, "label_but_height_temp");
            this.label_but_height_temp.ForeColor = System.Drawing.Color.White;
            this.label_but_height_temp.Name = "label_but_height_temp";
            this.label_but_height_temp.Click += new System.EventHandler(this.label_but_height_temp_Click);
            this.label_but_height_temp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_height_temp.MouseEnter += new System.EventHandler(this.label_but_height_temp_MouseEnter);
            this.label_but_height_temp.MouseLeave += new System.EventHandler(this.label_but_height_temp_MouseLeave);
            this.label_but_height_temp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.BackgroundImage = global::PCBDiagnose.Properties.Resources.long_back;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.num_alarm_val);
            this.panel5.Controls.Add(this.panel39);
            this.panel5.Name = "panel5";
            this.panel5.Click += new System.EventHandler(this.panel_temp_line_Click);
            // 
            // num_alarm_val
            // 
            this.num_alarm_val.BackColor = System.Drawing.Color.Black;
            this.num_alarm_val.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.num_alarm_val, "num_alarm_val");
            this.num_alarm_val.ForeColor = System.Drawing.Color.White;
            this.num_alarm_val.Name = "num_alarm_val";
            this.num_alarm_val.TabStop = false;
            this.num_alarm_val.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_alarm_val_KeyPress);
            // 
            // panel39
            // 
            this.panel39.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel39, "panel39");
            this.panel39.Controls.Add(this.label_but_Alert);
            this.panel39.Name = "panel39";
            // 
            // label_but_Alert
            // 
            this.label_but_Alert.BackColor = System.Drawing.Color.Transparent;
            this.label_but_Alert.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_Alert, "label_but_Alert");
            this.label_but_Alert.ForeColor = System.Drawing.Color.White;
            this.label_but_Alert.Name = "label_but_Alert";
            this.toolTip1.SetToolTip(this.label_but_Alert, resources.GetString("label_but_Alert.ToolTip"));
            this.label_but_Alert.Click += new System.EventHandler(this.label_but_Alert_Click);
            this.label_but_Alert.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_Alert.MouseEnter += new System.EventHandler(this.label_but_Alert_MouseEnter);
            this.label_but_Alert.MouseLeave += new System.EventHandler(this.label_but_Alert_MouseLeave);
            this.label_but_Alert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel41);
            this.panel4.Controls.Add(this.panel40);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel41
            // 
            this.panel41.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel41, "panel41");
            this.panel41.Controls.Add(this.label_but_reset);
            this.panel41.Name = "panel41";
            // 
            // label_but_reset
            // 
            this.label_but_reset.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_reset, "label_but_reset");
            this.label_but_reset.ForeColor = System.Drawing.Color.White;
            this.label_but_reset.Name = "label_but_reset";
            this.toolTip1.SetToolTip(this.label_but_reset, resources.GetString("label_but_reset.ToolTip"));
            this.label_but_reset.Click += new System.EventHandler(this.label_but_reset_Click);
            this.label_but_reset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_reset.MouseEnter += new System.EventHandler(this.label_reset_MouseEnter);
            this.label_but_reset.MouseLeave += new System.EventHandler(this.label_reset_MouseLeave);
            this.label_but_reset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel40
            // 
            this.panel40.BackgroundImage = global::PCBDiagnose.Properties.Resources.but_back;
            resources.ApplyResources(this.panel40, "panel40");
            this.panel40.Controls.Add(this.label_but_pic);
            this.panel40.Name = "panel40";
            // 
            // label_but_pic
            // 
            this.label_but_pic.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_pic, "label_but_pic");
            this.label_but_pic.ForeColor = System.Drawing.Color.White;
            this.label_but_pic.Name = "label_but_pic";
            this.label_but_pic.Click += new System.EventHandler(this.label_but_pic_Click);
            this.label_but_pic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseDown);
            this.label_but_pic.MouseEnter += new System.EventHandler(this.label_but_pic_MouseEnter);
            this.label_but_pic.MouseLeave += new System.EventHandler(this.label_but_pic_MouseLeave);
            this.label_but_pic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_MouseUp);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::PCBDiagnose.Properties.Resources.long_back;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panel_video_but_stop);
            this.panel3.Controls.Add(this.panel_video_but2);
            this.panel3.Name = "panel3";
            // 
            // panel_video_but_stop
            // 
            this.panel_video_but_stop.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_video_but_stop, "panel_video_but_stop");
            this.panel_video_but_stop.Controls.Add(this.panel_video_status);
            this.panel_video_but_stop.Controls.Add(this.label_video_time);
            this.panel_video_but_stop.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel_video_but_stop.Name = "panel_video_but_stop";
            // 
            // panel_video_status
            // 
            this.panel_video_status.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_video_status, "panel_video_status");
            this.panel_video_status.Name = "panel_video_status";
            // 
            // label_video_time
            // 
            resources.ApplyResources(this.label_video_time, "label_video_time");
            this.label_video_time.BackColor = System.Drawing.Color.Transparent;
            this.label_video_time.ForeColor = System.Drawing.Color.White;
            this.label_video_time.Name = "label_video_time";
            // 
            // panel_video_but2
            // 
            this.panel_video_but2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_video_but2, "panel_video_but2");
            this.panel_video_but2.Controls.Add(this.label_but_video);
            this.panel_video_but2.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel_video_but2.Name = "panel_video_but2";
            // 
            // label_but_video
            // 
            this.label_but_video.BackColor = System.Drawing.Color.Transparent;
            this.label_but_video.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label_but_video, "label_but_video");
            this.label_but_video.ForeColor = System.Drawing.Color.White;
            this.label_but_video.Name = "label_but_video";
            this.label_but_video.Click += new System.EventHandler(this.panel_video_but_Click);
            this.label_but_video.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_but_video_MouseDown);
            this.label_but_video.MouseEnter += new System.EventHandler(this.label_but_video_MouseEnter);
            this.label_but_video.MouseLeave += new System.EventHandler(this.label_but_video_MouseLeave);
            this.label_but_video.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_but_video_MouseUp);
            // 
            // panel_fill_four_left
            // 
            this.panel_fill_four_left.Controls.Add(this.panel_but_spin);
            this.panel_fill_four_left.Controls.Add(this.panel_but_roll);
            this.panel_fill_four_left.Controls.Add(this.comboBox1);
            this.panel_fill_four_left.Controls.Add(this.label_spin);
            this.panel_fill_four_left.Controls.Add(this.panel18);
            this.panel_fill_four_left.Controls.Add(this.label_roll_x);
            this.panel_fill_four_left.Controls.Add(this.panel_box_lut_3);
            this.panel_fill_four_left.Controls.Add(this.panel_but_roll_Y);
            this.panel_fill_four_left.Controls.Add(this.panel_box_lut_4);
            this.panel_fill_four_left.Controls.Add(this.label_roll_y);
            this.panel_fill_four_left.Controls.Add(this.panel_box_lut_5);
            this.panel_fill_four_left.Controls.Add(this.panel_box_lut_2);
            this.panel_fill_four_left.Controls.Add(this.panel_box_lut_1);
            resources.ApplyResources(this.panel_fill_four_left, "panel_fill_four_left");
            this.panel_fill_four_left.Name = "panel_fill_four_left";
            // 
            // panel_but_spin
            // 
            this.panel_but_spin.BackgroundImage = global::PCBDiagnose.Properties.Resources.Spin;
            resources.ApplyResources(this.panel_but_spin, "panel_but_spin");
            this.panel_but_spin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_but_spin.Name = "panel_but_spin";
            this.panel_but_spin.Click += new System.EventHandler(this.panel_but_spin_Click);
            // 
            // panel_but_roll
            // 
            this.panel_but_roll.BackgroundImage = global::PCBDiagnose.Properties.Resources.Mirror_x;
            this.panel_but_roll.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_roll, "panel_but_roll");
            this.panel_but_roll.Name = "panel_but_roll";
            this.panel_but_roll.Click += new System.EventHandler(this.panel_but_roll_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4"),
            resources.GetString("comboBox1.Items5"),
            resources.GetString("comboBox1.Items6"),
            resources.GetString("comboBox1.Items7"),
            resources.GetString("comboBox1.Items8"),
            resources.GetString("comboBox1.Items9"),
            resources.GetString("comboBox1.Items10"),
            resources.GetString("comboBox1.Items11"),
            resources.GetString("comboBox1.Items12"),
            resources.GetString("comboBox1.Items13"),
            resources.GetString("comboBox1.Items14"),
            resources.GetString("comboBox1.Items15"),
            resources.GetString("comboBox1.Items16"),
            resources.GetString("comboBox1.Items17"),
            resources.GetString("comboBox1.Items18"),
            resources.GetString("comboBox1.Items19"),
            resources.GetString("comboBox1.Items20"),
            resources.GetString("comboBox1.Items21"),
            resources.GetString("comboBox1.Items22")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label_spin
            // 
            resources.ApplyResources(this.label_spin, "label_spin");
            this.label_spin.ForeColor = System.Drawing.Color.White;
            this.label_spin.Name = "label_spin";
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.label5);
            this.panel18.Controls.Add(this.panel_but_tutorials);
            this.panel18.Controls.Add(this.panel_but_sett);
            this.panel18.Controls.Add(this.label4);
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.Name = "panel18";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // panel_but_tutorials
            // 
            this.panel_but_tutorials.BackgroundImage = global::PCBDiagnose.Properties.Resources.Tutorials;
            resources.ApplyResources(this.panel_but_tutorials, "panel_but_tutorials");
            this.panel_but_tutorials.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_but_tutorials.Name = "panel_but_tutorials";
            this.panel_but_tutorials.Click += new System.EventHandler(this.panel_but_tutorials_Click);
            // 
            // panel_but_sett
            // 
            this.panel_but_sett.BackgroundImage = global::PCBDiagnose.Properties.Resources.sett;
            this.panel_but_sett.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_sett, "panel_but_sett");
            this.panel_but_sett.Name = "panel_but_sett";
            this.panel_but_sett.Click += new System.EventHandler(this.panel_but_sett_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // label_roll_x
            // 
            resources.ApplyResources(this.label_roll_x, "label_roll_x");
            this.label_roll_x.ForeColor = System.Drawing.Color.White;
            this.label_roll_x.Name = "label_roll_x";
            // 
            // panel_box_lut_3
            // 
            this.panel_box_lut_3.Controls.Add(this.panel_lut_3);
            resources.ApplyResources(this.panel_box_lut_3, "panel_box_lut_3");
            this.panel_box_lut_3.Name = "panel_box_lut_3";
            // 
            // panel_lut_3
            // 
            this.panel_lut_3.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_3.BackgroundImage = global::PCBDiagnose.Properties.Resources.white_lut;
            this.panel_lut_3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_lut_3, "panel_lut_3");
            this.panel_lut_3.Name = "panel_lut_3";
            this.panel_lut_3.Click += new System.EventHandler(this.panel_lut_3_Click);
            // 
            // panel_but_roll_Y
            // 
            this.panel_but_roll_Y.BackgroundImage = global::PCBDiagnose.Properties.Resources.Mirror_y;
            this.panel_but_roll_Y.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_roll_Y, "panel_but_roll_Y");
            this.panel_but_roll_Y.Name = "panel_but_roll_Y";
            this.panel_but_roll_Y.Click += new System.EventHandler(this.panel_but_roll_Y_Click);
            // 
            // panel_box_lut_4
            // 
            this.panel_box_lut_4.Controls.Add(this.panel_lut_4);
            resources.ApplyResources(this.panel_box_lut_4, "panel_box_lut_4");
            this.panel_box_lut_4.Name = "panel_box_lut_4";
            // 
            // panel_lut_4
            // 
            this.panel_lut_4.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_4.BackgroundImage = global::PCBDiagnose.Properties.Resources.black_lut;
            this.panel_lut_4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_lut_4, "panel_lut_4");
            this.panel_lut_4.Name = "panel_lut_4";
            this.panel_lut_4.Click += new System.EventHandler(this.panel_lut_4_Click);
            // 
            // label_roll_y
            // 
            resources.ApplyResources(this.label_roll_y, "label_roll_y");
            this.label_roll_y.ForeColor = System.Drawing.Color.White;
            this.label_roll_y.Name = "label_roll_y";
            // 
            // panel_box_lut_5
            // 
            this.panel_box_lut_5.Controls.Add(this.panel_lut_5);
            resources.ApplyResources(this.panel_box_lut_5, "panel_box_lut_5");
            this.panel_box_lut_5.Name = "panel_box_lut_5";
            // 
            // panel_lut_5
            // 
            this.panel_lut_5.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_5.BackgroundImage = global::PCBDiagnose.Properties.Resources.new_lut;
            this.panel_lut_5.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_lut_5, "panel_lut_5");
            this.panel_lut_5.Name = "panel_lut_5";
            this.panel_lut_5.Click += new System.EventHandler(this.panel_lut_5_Click);
            // 
            // panel_box_lut_2
            // 
            this.panel_box_lut_2.Controls.Add(this.panel_lut_2);
            resources.ApplyResources(this.panel_box_lut_2, "panel_box_lut_2");
            this.panel_box_lut_2.Name = "panel_box_lut_2";
            // 
            // panel_lut_2
            // 
            this.panel_lut_2.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_2.BackgroundImage = global::PCBDiagnose.Properties.Resources.iron_lut;
            this.panel_lut_2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_lut_2, "panel_lut_2");
            this.panel_lut_2.Name = "panel_lut_2";
            this.panel_lut_2.Click += new System.EventHandler(this.panel_lut_2_Click);
            // 
            // panel_box_lut_1
            // 
            this.panel_box_lut_1.BackColor = System.Drawing.Color.Transparent;
            this.panel_box_lut_1.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_lut;
            resources.ApplyResources(this.panel_box_lut_1, "panel_box_lut_1");
            this.panel_box_lut_1.Controls.Add(this.panel_lut_1);
            this.panel_box_lut_1.Name = "panel_box_lut_1";
            // 
            // panel_lut_1
            // 
            this.panel_lut_1.BackColor = System.Drawing.Color.Transparent;
            this.panel_lut_1.BackgroundImage = global::PCBDiagnose.Properties.Resources.rainbow_lut;
            this.panel_lut_1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_lut_1, "panel_lut_1");
            this.panel_lut_1.Name = "panel_lut_1";
            this.panel_lut_1.Click += new System.EventHandler(this.panel_lut_1_Click);
            // 
            // panel_fill_four_right
            // 
            resources.ApplyResources(this.panel_fill_four_right, "panel_fill_four_right");
            this.panel_fill_four_right.Name = "panel_fill_four_right";
            this.panel_fill_four_right.Click += new System.EventHandler(this.panel_temp_line_Click);
            // 
            // panel_fill_four_top
            // 
            resources.ApplyResources(this.panel_fill_four_top, "panel_fill_four_top");
            this.panel_fill_four_top.Name = "panel_fill_four_top";
            // 
            // panel_fill_four_bottom
            // 
            resources.ApplyResources(this.panel_fill_four_bottom, "panel_fill_four_bottom");
            this.panel_fill_four_bottom.Name = "panel_fill_four_bottom";
            // 
            // panel_fill_three_top
            // 
            resources.ApplyResources(this.panel_fill_three_top, "panel_fill_three_top");
            this.panel_fill_three_top.Name = "panel_fill_three_top";
            // 
            // panel_fill_three_bottom
            // 
            resources.ApplyResources(this.panel_fill_three_bottom, "panel_fill_three_bottom");
            this.panel_fill_three_bottom.Name = "panel_fill_three_bottom";
            this.panel_fill_three_bottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_fill_three_bottom_MouseDown);
            this.panel_fill_three_bottom.MouseEnter += new System.EventHandler(this.panel_fill_three_bottom_MouseEnter);
            this.panel_fill_three_bottom.MouseLeave += new System.EventHandler(this.panel_fill_three_bottom_MouseLeave);
            // 
            // panel_fill_two_right
            // 
            this.panel_fill_two_right.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_fill_two_right, "panel_fill_two_right");
            this.panel_fill_two_right.Name = "panel_fill_two_right";
            this.panel_fill_two_right.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_fill_two_right_MouseDown);
            this.panel_fill_two_right.MouseEnter += new System.EventHandler(this.panel_fill_two_right_MouseEnter);
            this.panel_fill_two_right.MouseLeave += new System.EventHandler(this.panel_fill_two_right_MouseLeave);
            // 
            // panel_fill_two_left
            // 
            this.panel_fill_two_left.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel_fill_two_left, "panel_fill_two_left");
            this.panel_fill_two_left.Name = "panel_fill_two_left";
            // 
            // panel_dev
            // 
            this.panel_dev.BackColor = System.Drawing.Color.Transparent;
            this.panel_dev.Controls.Add(this.panel6);
            this.panel_dev.Controls.Add(this.label_dev_sum);
            this.panel_dev.Controls.Add(this.label2);
            this.panel_dev.Controls.Add(this.label_dev_color);
            this.panel_dev.Controls.Add(this.label_status);
            resources.ApplyResources(this.panel_dev, "panel_dev");
            this.panel_dev.Name = "panel_dev";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.linkLabel_email);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = global::PCBDiagnose.Properties.Resources.email;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // linkLabel_email
            // 
            this.linkLabel_email.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.linkLabel_email, "linkLabel_email");
            this.linkLabel_email.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_email.LinkColor = System.Drawing.Color.White;
            this.linkLabel_email.Name = "linkLabel_email";
            this.linkLabel_email.TabStop = true;
            this.linkLabel_email.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_email_LinkClicked);
            // 
            // label_dev_sum
            // 
            resources.ApplyResources(this.label_dev_sum, "label_dev_sum");
            this.label_dev_sum.ForeColor = System.Drawing.Color.White;
            this.label_dev_sum.Name = "label_dev_sum";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // label_dev_color
            // 
            this.label_dev_color.BackColor = System.Drawing.Color.Transparent;
            this.label_dev_color.ForeColor = System.Drawing.Color.White;
            this.label_dev_color.Image = global::PCBDiagnose.Properties.Resources.status_red;
            resources.ApplyResources(this.label_dev_color, "label_dev_color");
            this.label_dev_color.Name = "label_dev_color";
            // 
            // label_status
            // 
            resources.ApplyResources(this.label_status, "label_status");
            this.label_status.ForeColor = System.Drawing.Color.White;
            this.label_status.Name = "label_status";
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(28)))), ((int)(((byte)(32)))), ((int)(((byte)(35)))));
            this.panel_top.Controls.Add(this.label_version);
            this.panel_top.Controls.Add(this.panel2);
            this.panel_top.Controls.Add(this.panel1);
            this.panel_top.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_top, "panel_top");
            this.panel_top.Name = "panel_top";
            this.panel_top.Click += new System.EventHandler(this.panel_top_Click);
            this.panel_top.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_top_Paint);
            this.panel_top.DoubleClick += new System.EventHandler(this.panel_but_max_Click);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            // 
            // label_version
            // 
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.BackColor = System.Drawing.Color.Transparent;
            this.label_version.ForeColor = System.Drawing.Color.White;
            this.label_version.Name = "label_version";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.panel_website);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.panel_language);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.panel_but_min);
            this.panel2.Controls.Add(this.panel_but_max);
            this.panel2.Controls.Add(this.panel_but_close);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel_website
            // 
            this.panel_website.BackgroundImage = global::PCBDiagnose.Properties.Resources.qlurl;
            resources.ApplyResources(this.panel_website, "panel_website");
            this.panel_website.Name = "panel_website";
            this.panel_website.Click += new System.EventHandler(this.panel_website_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Name = "label13";
            // 
            // panel_language
            // 
            this.panel_language.Controls.Add(this.panel12);
            this.panel_language.Controls.Add(this.label_lang);
            this.panel_language.Controls.Add(this.panel_flag);
            resources.ApplyResources(this.panel_language, "panel_language");
            this.panel_language.Name = "panel_language";
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Transparent;
            this.panel12.BackgroundImage = global::PCBDiagnose.Properties.Resources.flag_l;
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.panel12.Click += new System.EventHandler(this.panel_language_Click);
            // 
            // label_lang
            // 
            resources.ApplyResources(this.label_lang, "label_lang");
            this.label_lang.ForeColor = System.Drawing.Color.White;
            this.label_lang.Name = "label_lang";
            // 
            // panel_flag
            // 
            this.panel_flag.BackgroundImage = global::PCBDiagnose.Properties.Resources.zh;
            resources.ApplyResources(this.panel_flag, "panel_flag");
            this.panel_flag.Name = "panel_flag";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Gray;
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Name = "label8";
            // 
            // panel_but_min
            // 
            this.panel_but_min.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_min.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_min_e;
            this.panel_but_min.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_min, "panel_but_min");
            this.panel_but_min.Name = "panel_but_min";
            this.panel_but_min.Click += new System.EventHandler(this.panel_but_min_Click);
            this.panel_but_min.MouseEnter += new System.EventHandler(this.panel_but_min_MouseEnter);
            this.panel_but_min.MouseLeave += new System.EventHandler(this.panel_but_min_MouseLeave);
            // 
            // panel_but_max
            // 
            this.panel_but_max.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.form_Max_e;
            this.panel_but_max.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_max, "panel_but_max");
            this.panel_but_max.Name = "panel_but_max";
            this.panel_but_max.Click += new System.EventHandler(this.panel_but_max_Click);
            this.panel_but_max.MouseEnter += new System.EventHandler(this.panel_but_max_MouseEnter);
            this.panel_but_max.MouseLeave += new System.EventHandler(this.panel_but_max_MouseLeave);
            // 
            // panel_but_close
            // 
            this.panel_but_close.BackColor = System.Drawing.Color.Transparent;
            this.panel_but_close.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_close_e;
            this.panel_but_close.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel_but_close, "panel_but_close");
            this.panel_but_close.Name = "panel_but_close";
            this.panel_but_close.Click += new System.EventHandler(this.but_close_Click);
            this.panel_but_close.MouseEnter += new System.EventHandler(this.panel_but_close_MouseEnter);
            this.panel_but_close.MouseLeave += new System.EventHandler(this.panel_but_close_MouseLeave);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::PCBDiagnose.Properties.Resources.logo;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.Controls.Add(this.panel_fill);
            this.Controls.Add(this.panel_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PCBForm";
            this.Activated += new System.EventHandler(this.PCBForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PCBForm_FormClosing);
            this.Load += new System.EventHandler(this.PCBForm_Load);
            this.Move += new System.EventHandler(this.PCBForm_Move);
            this.Resize += new System.EventHandler(this.PCBForm_Resize);
            this.panel_fill.ResumeLayout(false);
            this.panel_fill_two.ResumeLayout(false);
            this.panel_fill_three.ResumeLayout(false);
            this.panel_fill_four.ResumeLayout(false);
            this.panel_fill_five.ResumeLayout(false);
            this.panel_pic.ResumeLayout(false);
            this.myTabControl_display.ResumeLayout(false);
            this.tabPage_pic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_display)).EndInit();
            this.tabPage_3d.ResumeLayout(false);
            this.panel_3d_fill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sceneControl_3d)).EndInit();
            this.panel_lut.ResumeLayout(false);
            this.panel_lut_fill.ResumeLayout(false);
            this.panel_temp_width.ResumeLayout(false);
            this.panel_temp_line.ResumeLayout(false);
            this.panel_spen_lut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lut)).EndInit();
            this.panel_lut_top.ResumeLayout(false);
            this.myPanel1.ResumeLayout(false);
            this.panel_lut_max.ResumeLayout(false);
            this.myPanel8.ResumeLayout(false);
            this.panel_lut_bottom.ResumeLayout(false);
            this.myPanel3.ResumeLayout(false);
            this.panel_lut_min.ResumeLayout(false);
            this.myPanel6.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.panel_max_actual_temp.ResumeLayout(false);
            this.panel_min_actual_temp.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.panel_temp_show_height.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_temp_bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_temp_top)).EndInit();
            this.panel33.ResumeLayout(false);
            this.panel34.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel_but_update_t_p.ResumeLayout(false);
            this.panel_fill_five_right.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel30.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel_right_bottom.ResumeLayout(false);
            this.panel27.ResumeLayout(false);
            this.panel52.ResumeLayout(false);
            this.panel51.ResumeLayout(false);
            this.panel_point_temp.ResumeLayout(false);
            this.panel47.ResumeLayout(false);
            this.panel45.ResumeLayout(false);
            this.panel28.ResumeLayout(false);
            this.panel29.ResumeLayout(false);
            this.panel44.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel_3d_control.ResumeLayout(false);
            this.panel_3d.ResumeLayout(false);
            this.panel_fun_model.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel_fast.ResumeLayout(false);
            this.panel_but_fast.ResumeLayout(false);
            this.panel_but_fast.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel38.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel39.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel41.ResumeLayout(false);
            this.panel40.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel_video_but_stop.ResumeLayout(false);
            this.panel_video_but_stop.PerformLayout();
            this.panel_video_but2.ResumeLayout(false);
            this.panel_fill_four_left.ResumeLayout(false);
            this.panel_fill_four_left.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panel_box_lut_3.ResumeLayout(false);
            this.panel_box_lut_4.ResumeLayout(false);
            this.panel_box_lut_5.ResumeLayout(false);
            this.panel_box_lut_2.ResumeLayout(false);
            this.panel_box_lut_1.ResumeLayout(false);
            this.panel_dev.ResumeLayout(false);
            this.panel_dev.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel_language.ResumeLayout(false);
            this.panel_language.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
