/*
 * Handles language switching, screen recording and the paged list of saved pictures and videos,
 * along with the drawing-tool, 3D, settings and link buttons. A language change replaces
 * resourceManager and reapplies the Designer resources to the form and every child control through
 * the AppLang overloads; ShowLangState then puts back the texts and markers that depend on runtime
 * state. Recording captures the form's screen area with ScreenCaptureStream, draws the cursor into
 * each frame and writes it with VideoFileWriter, and stopping adds the new file to the list when
 * videos are listed. The list keeps its state in shared fields: img_files holds the names,
 * first_img_index the first one shown, view_sum the rows per page, and list_pic, list_lab and
 * list_icon the rows' pictures, labels and thumbnails, which the up and down handlers refill and
 * UpdateViewPage reports as a page number. Files, folders and links open through ShellOpen, which
 * uses xdg-open on Unix.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Timers;
using System.Resources;
using SharpGL;
using FTPClient;
using System.Text;
using System.Drawing.Imaging;
using System.Linq;
using Accord.Video.FFMPEG;
using Accord.Video;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        private void panel_language_Click(object sender, EventArgs e)
        {
            LanguageForm LanguageSetting = new LanguageForm();
            // The dialog opens 40 pixels below the language panel's client position, so it appears
            // under the button that opened it.
            Point panelLocation = LocationOnClient(panel_language);
            Point dialogLocation = new Point(panelLocation.X, panelLocation.Y + 40);
            LanguageSetting.Location = dialogLocation;
            if (LanguageSetting.ShowDialog() == DialogResult.OK)
            {
                // Picking the language already in use returns at once, so no resources are
                // reloaded and no control text is reset.
                if (mainData.Language1.Equals(LanguageSetting.languageCode))
                {
                    return;
                }
                mainData.Language1 = (LanguageSetting.languageCode);
                // SetLang reapplies the Designer texts to every control, which overwrites text set
                // at runtime; the status label and the state shown by ShowLangState are set again
                // after it.
                SetLang(mainData.Language1, this);
                if (is_open)
                {
                    label_status.Text = resourceManager.GetString("DevConnection");
                }
                else
                {
                    label_status.Text = resourceManager.GetString("DevDisconnect");
                }
                if (WindowState == FormWindowState.Maximized)//窗口最大化(只是显示大小，并没有最大化前台窗口)
                {
                    WindowState = System.Windows.Forms.FormWindowState.Normal;//先变为normal状态
                    WindowState = System.Windows.Forms.FormWindowState.Maximized;//然后再变为Maximized最大化状态，可以解决列表刷新问题
                }

                ShowLangState();
            }
        }

        /// <summary>
        /// Sets the language's flag, name and version text, and shows again the markers and tool
        /// states that SetLang's resource pass resets.
        /// </summary>
        private void ShowLangState()
        {
            // A code other than zh, en or es leaves the flag and language name as they were.
            if ("zh".Equals(mainData.Language1))
            {
                panel_flag.BackgroundImage = PCBDiagnose.Properties.Resources.zh;
                label_lang.Text = resourceManager.GetString("LanguageZH");
            }
            else if ("en".Equals(mainData.Language1))
            {
                panel_flag.BackgroundImage = PCBDiagnose.Properties.Resources.en;
                label_lang.Text = resourceManager.GetString("LanguageEN");
            }
            else if ("es".Equals(mainData.Language1))
            {
                panel_flag.BackgroundImage = PCBDiagnose.Properties.Resources.es;
                label_lang.Text = resourceManager.GetString("LanguageES");
            }
            // The version text is joined from the resource prefix and softwareVersion, since the
            // Designer resource holds only the prefix.
            label_version.Text = resourceManager.GetString("Version") + softwareVersion;
            num_alarm_val.Text = gfHighWarnTempChange.ToString();
            label_dev_sum.Text = devs_list.Count.ToString();

            // Each marker panel is shown only when its feature is on; none is hidden here, so
            // markers of features that are off keep whatever visibility SetLang gave them.
            if (mainData.GbHighWarn)
            {
                panel_select_but_Alert.Visible = true;
            }
            if (is_record)
            {
                panel_select_video.Visible = true;
            }
            if (is_show_height_temp)
            {
                panel_select_height_temp.Visible = true;
            }
            if (is_exact_censor)
            {
                panel_select_box.Visible = true;
            }
            if (is_fixed_temp_w)
            {
                panel_select_fast.Visible = true;
            }
            if (is_record==true)
            {
                label_but_video.Text = resourceManager.GetString("StopVideo");
            }
            else
            {
                label_but_video.Text = resourceManager.GetString("StartVideo");
            }
            // The rectangle and polygon tools are re-enabled in Compared mode, or in heat_3d mode
            // while the 2D view is shown, matching what panel_but_3d_Click enables when leaving
            // 3D.
            if (m_fun_model == FUN_MODEL.Compared || (m_fun_model == FUN_MODEL.heat_3d && is_show_3d == false))
            {
                label_but_add_rect.Enabled = true;
                label_but_add_polygon.Enabled = true;
            }
        }

        private void panel_video_but_Click(object sender, EventArgs e)
        {
            // The same button starts a recording when none runs and stops it otherwise; starting
            // needs an open device, and without one the click does nothing.
            if (!is_record)
            {
                if (!is_open)
                {
                    return;
                }
                label_but_video.Text = resourceManager.GetString("StopVideo");
                Point formLocation = LocationOnClient(this);
                videoFile = new VideoFileWriter();
                // The file is named after the current time to the second, so two recordings
                // started within the same second get the same path.
                string fileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                string outputVideoFilePath = "";
                // Recordings go to the configured video folder when it exists, and to the Video
                // folder beside the program otherwise.
                if (System.IO.Directory.Exists(mainData.VideoPath))
                {
                    outputVideoFilePath = mainData.VideoPath + "/" + fileName + ".mp4";
                }
                else
                {
                    outputVideoFilePath = exe_path + "/Video/" + fileName + ".mp4";
                }
                // The window size is turned into physical pixels and then made even by dropping
                // one pixel: a 1025 by 769 window at scale 1 records 1024 by 768.
                int width = (int)(this.Width * PrimaryScreen.ScaleX);
                int height = (int)(this.Height * PrimaryScreen.ScaleY);

                //视频长宽必须是偶数，否则视频会损坏
                if (width % 2 != 0)  width = width - 1;
                if (height % 2 != 0) height = height - 1;
                // The capture rectangle is in physical pixels, so position and size are scaled by
                // the screen factor, and its frames have the even size the writer takes. At 1.25,
                // a 1024x768 window at (100,80) captures 1280x960 starting at (125,100).
                screenShot = new ScreenCaptureStream(new Rectangle((int)(formLocation.X * PrimaryScreen.ScaleX), (int)(formLocation.Y * PrimaryScreen.ScaleY), width, height));
                Console.WriteLine();
                videoName = fileName + ".mp4";
                // The bit rate is width times height, so a 1280 by 960 capture is written at
                // 1,228,800 bits per second.
                videoFile.Open(outputVideoFilePath, width, height, frameRate, VideoCodec.Default, width * height);
                panel_video_status.BackgroundImage = PCBDiagnose.Properties.Resources.status_red;
                VideoReductionShapeList(arry_shape_video, arry_shape, arry_shape_len);
                // is_record is set before capture starts, so ShowLangState and the next click see
                // the recording as running.
                is_record = true;
                panel_select_video.Visible = true;
                // Frames are captured every 100 milliseconds.
                screenShot.FrameInterval = 100;
                // is_max_form is read once here, so the cursor mapping in the frame handler
                // follows the window state at start, not later changes.
                if (WindowState == FormWindowState.Maximized)
                {
                    is_max_form = true;
                }
                else
                {
                    is_max_form = false;
                }
                // The handler draws the cursor into each captured frame before it is written,
                // because the screen capture does not include the pointer.
                screenShot.NewFrame += new NewFrameEventHandler((object s, NewFrameEventArgs frameArgs) =>
                {
                    //执行绘制
                    using (Graphics g = Graphics.FromImage(frameArgs.Frame))
                    {
                        //绘制鼠标指针（错误方法，鼠标指针位置一旦变化，会闪烁 ，case  DPI 125%  1280X720）
                        if (is_max_form)
                        {
                            // When maximized the cursor's screen position is used as it is.
                            CursorPoint = Cursor.Position;
                        }
                        else
                        {
                            // PointToClient runs through this.Invoke on the form's thread; the
                            // frame handler waits until it has run.
                            this.Invoke(new Action(() =>
                            {
                                CursorPoint = this.PointToClient(Cursor.Position);
                            }));
                        }
                        // The cursor position is in logical pixels while the frame is in physical
                        // pixels, so each axis is scaled when its factor is not 1: at 1.25 a
                        // cursor at (200,100) is drawn at (250,125).
                        if (PrimaryScreen.ScaleX != 1)//适应DPI（更改DPI后，需要重启程序，最重启VS）
                        {
                            CursorPoint.X = (int)(CursorPoint.X * PrimaryScreen.ScaleX);
                        }
                        if (PrimaryScreen.ScaleY != 1)
                        {
                            CursorPoint.Y = (int)(CursorPoint.Y * PrimaryScreen.ScaleY);
                        }
                        // The cursor is drawn as a 33 by 33 image at the mapped position.
                        this.Cursor.Draw(g, new Rectangle(CursorPoint.X, CursorPoint.Y, 33, 33));
                    }
                    // Every frame is written after the cursor is drawn into it, so the video shows
                    // the pointer.
                    videoFile.WriteVideoFrame(frameArgs.Frame);
                });
                screenShot.Start();
                return;
            }
            // Stopping resets the flag, marker and button text, stops capture before the writer is
            // closed so no frame is written to a closed file, and resets the elapsed-time counter
            // and its label.
            is_record = false;
            panel_select_video.Visible = false;
            label_but_video.Text = resourceManager.GetString("StartVideo");
            screenShot.Stop();
            videoFile.Close();
            seconds = 0;
            label_video_time.Text = "00：00：00";
            panel_video_status.BackgroundImage = null;
            videoFile.Close();
            videoFile.Dispose();
            // Only when the list shows videos is the new file put first and the list rebuilt, so
            // it appears at the top without rescanning the folder.
            if (!is_list_img)
            {
                img_files.Insert(0, videoName);
                this.Invoke(new Action(() =>
                {
                    UpdateListView(panel_list_view, is_list_img, true);
                    UpdateViewPage();
                }));
            }
        }

        private void button_video_Click(object sender, EventArgs e)
        {
            // The view icons are swapped only when switching from pictures, so a repeated click
            // keeps the same images.
            if (is_list_img)
            {
                panel_but_img.BackgroundImage = PCBDiagnose.Properties.Resources.image_view;
                panel_but_video.BackgroundImage = PCBDiagnose.Properties.Resources.select_video_view;
            }
            is_list_img = false;
            // When the configured folder is missing, the Video folder beside the program is stored
            // in mainData.VideoPath, so later opening, thumbnails and the folder button use the
            // same path.
            if (!System.IO.Directory.Exists(mainData.VideoPath))
            {
                mainData.VideoPath = exe_path + "/Video";
            }
            // The list is replaced by what GetLatestFiles returns for the folder with 255 and the
            // mp4 pattern, and is drawn again from its start.
            string[] fs = GetLatestFiles(mainData.VideoPath, 255, "*.mp4");
            img_files = fs.ToList<String>();
            UpdateListView(panel_list_view, is_list_img, true);
            UpdateViewPage();
        }

        /// <summary>
        /// Mirrors button_video_Click for pictures: jpg files, PicPath, and the Picture folder
        /// beside the program as the fallback.
        /// </summary>
        private void button_img_Click(object sender, EventArgs e)
        {
            if (!is_list_img)
            {
                panel_but_img.BackgroundImage = PCBDiagnose.Properties.Resources.select_image_view;
                panel_but_video.BackgroundImage = PCBDiagnose.Properties.Resources.video_view;
            }
            is_list_img = true;
            if (!System.IO.Directory.Exists(mainData.PicPath))
            {
                mainData.PicPath = exe_path + "/Picture";
            }
            string[] fs = GetLatestFiles(mainData.PicPath, 255, "*.jpg");
            img_files = fs.ToList<String>();
            UpdateListView(panel_list_view, is_list_img, true);
            UpdateViewPage();
        }

        private void OpenImage(string fileName)
        {
            try
            {
                // A path that does not exist is ignored without any message.
                if (File.Exists(fileName))
                {
                    ShellOpen(fileName);
                }
            }
            catch (Exception e)
            {
                // When the desktop program cannot be started, the Windows Photo Viewer is tried
                // through rundll32 with the file as its argument.
                Console.WriteLine("OpenImage===========" + e.ToString());
                try
                {
                    string args = string.Format(@"""{0}\Windows Photo Viewer\PhotoViewer.dll"", ImagRALLEFENDualViewer_Fullscreen  {1} "
                        , Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), fileName);

                    Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"rundll32.exe"), args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("OpenImage===========" + ex.ToString());
                    // Win 8.1以下系统采用文件浏览器打开
                    string args = string.Format("/select,\"{0}\"", fileName);
                    Process.Start("Explorer", args);
                }
            }
        }

        public void SetLang(string lang, Form form)
        {
            // Chinese is the neutral language: zh becomes the empty culture name, which selects
            // the invariant culture and the neutral Designer resources.
            if ("zh".Equals(lang))
            {
                lang = "";
            }
            // A code other than zh, en or es keeps the previous resourceManager, so runtime
            // strings stay in the old language.
            if ("".Equals(lang))
            {
                resourceManager = new System.Resources.ResourceManager("PCBDiagnose.resources.ResourceZH", typeof(PCBDiagnose.Resources.ResourceZH).Assembly);
            }
            else if ("en".Equals(lang))
            {
                resourceManager = new System.Resources.ResourceManager("PCBDiagnose.resources.ResourceEN", typeof(PCBDiagnose.Resources.ResourceEN).Assembly);
            }
            else if ("es".Equals(lang))
            {
                resourceManager = new System.Resources.ResourceManager("PCBDiagnose.resources.ResourceES", typeof(PCBDiagnose.Resources.ResourceES).Assembly);
            }
            // The confirm and cancel texts of pureLabelEdit1 come from resourceManager.
            pureLabelEdit1.SetButText(resourceManager.GetString("Confirm"), resourceManager.GetString("Cancel"));
            // CurrentUICulture has to be set before the ComponentResourceManager below reads any
            // values, because it selects which culture's resources ApplyResources uses.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);//线程级别的，用于修改本软件用户界面语言    
            if (form != null)
            {
                //获取该窗体对应的资源文件  
                ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
                //首先把本窗体的da换成选择语言后对应语言的值。  
                resources.ApplyResources(form, "$this");
                // ApplyResources on $this only sets the form's own properties; AppLang walks all
                // the child controls.
                AppLang(form, resources);
            }
        }

        /// <summary>  
        /// 对指定的控件应用资源文件解析后的值。  
        /// </summary>  
        /// <param name="control">控件对象</param>  
        /// <param name="resources">控件对应的资源文件对象</param>  
        private void AppLang(Control control, ComponentResourceManager resources)
        {
            // A MenuStrip's items are not in Controls, so its menu items are reached through its
            // Items collection.
            if (control is MenuStrip)
            {
                resources.ApplyResources(control, control.Name);
                MenuStrip menu = (MenuStrip)control;
                if (menu.Items.Count > 0)
                {
                    foreach (ToolStripMenuItem item in menu.Items)
                    {
                        AppLang(item, resources);
                    }
                }
            }
            foreach (Control item in control.Controls)
            {
                // Each child gets the resources stored under its Name, so a control created at
                // runtime with a name that is not in the resource file keeps its current text.
                resources.ApplyResources(item, item.Name);
                // A tooltip and the items of a list are no properties ApplyResources sets: they
                // are read under the names the Designer uses.
                string tip = resources.GetString(item.Name + ".ToolTip");
                if (tip != null)
                {
                    toolTip1.SetToolTip(item, tip);
                }
                ComboBox combo = item as ComboBox;
                // The Designer stores item i under Name.Items for i 0 and Name.Items plus i from 1
                // on; an item with no such key becomes null.
                for (int i = 0; combo != null && i < combo.Items.Count; i++)
                {
                    combo.Items[i] = resources.GetString(combo.Name + ".Items" + (i == 0 ? "" : i.ToString()));
                }
                // The walk recurses into every child, so controls nested in panels and tab pages
                // are translated too.
                AppLang(item, resources);
            }
        }

        private void panel_list_view_SizeChanged(object sender, EventArgs e)
        {
            // Resizing the list panel changes how many 40-pixel rows fit, so the rows and the page
            // label are rebuilt.
            UpdateListView(panel_list_view, is_list_img, false);
            UpdateViewPage();
        }

        //视场导览的相关代码
        private void panel_view_all_MouseEnter(object sender, EventArgs e)
        {
            // The three enter handlers light the same row panel, the label and picture through
            // their parent, so hovering any part of a row highlights the whole row.
            Panel panel = (Panel)sender;
            panel.BackColor = Color.FromArgb(25, 25, 25);
        }

        private void label_view_all_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Parent.BackColor = Color.FromArgb(25, 25, 25);
        }

        private void pic_view_all_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            pic.Parent.BackColor = Color.FromArgb(25, 25, 25);
        }

        /// <summary>
        /// Leaving any part of a row sets its panel back to transparent.
        /// </summary>
        private void panel_view_all_MouseLeave(object sender, EventArgs e)
        {
            Panel panel = (Panel)sender;
            panel.BackColor = Color.Transparent;
        }

        private void label_view_all_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Parent.BackColor = Color.Transparent;
        }

        private void pic_view_all_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            pic.Parent.BackColor = Color.Transparent;
        }

        private void panel_but_up_Click(object sender, EventArgs e)
        {
            // On the first page the click only clamps the index to 0.
            if (first_img_index <= 0)
            {
                first_img_index = 0;
                return;
            }
            // Rows are 40 pixels high: a 330-pixel panel gives 8 rows per page.
            view_sum = panel_list_view.Height / 40;
            // Steps back one page, clamped at 0: from index 20 with 8 rows it goes to 12, from
            // index 5 to 0.
            if (first_img_index > view_sum)
            {
                first_img_index = first_img_index - view_sum;
            }
            else
            {
                first_img_index = 0;
            }
            // The old thumbnails are disposed before new ones are loaded, because each row's
            // bitmap is owned by list_icon.
            foreach (Bitmap bmp in list_icon)
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                }
            }
            list_icon.Clear();
            // Existing rows are reused; rows beyond list_lab.Count, which panel_but_down_Click
            // removes on a short last page, are created again.
            for (int i = 0; i < view_sum; i++)
            {
                if (i < img_files.Count)
                {
                    if (i < list_lab.Count)
                    {
                        Bitmap img = null;
                        if (is_list_img)
                        {
                            img = Example_GetThumb(mainData.PicPath + "/" + img_files[first_img_index + i]); //获取图片缩略图
                        }
                        else
                        {
                            img = GetVideoImg(mainData.VideoPath + "/" + img_files[first_img_index + i]); //获取视频缩略图
                        }
                        list_lab[i].Text = img_files[first_img_index + i];
                        list_pic[i].Image = img;
                        list_icon.Add(img);
                    }
                    else
                    {
                        // A new row is a 40 by 30 thumbnail at (15,5) and a white label at
                        // (110,12) inside a 40-pixel panel at y = i times 40; each part opens the
                        // file on a double-click.
                        PictureBox pic = new PictureBox();
                        pic.Name = "pic_view_" + i;
                        pic.Size = new Size(40, 30);
                        pic.Location = new Point(15, 5);
                        pic.MouseDoubleClick += new MouseEventHandler(pic_view_Click);
                        pic.MouseEnter += new EventHandler(pic_view_all_MouseEnter);
                        pic.MouseLeave += new EventHandler(pic_view_all_MouseLeave);

                        Label label = new Label();
                        label.Name = "lab_view_" + i;
                        label.Location = new Point(110, 12);
                        label.ForeColor = Color.White;
                        label.AutoSize = true;
                        label.MouseDoubleClick += new MouseEventHandler(label_view_Click);
                        label.MouseEnter += new EventHandler(label_view_all_MouseEnter);
                        label.MouseLeave += new EventHandler(label_view_all_MouseLeave);

                        Panel panel = new Panel();
                        panel.Name = "panel_view_" + i;
                        panel.Location = new Point(0, i * 40);
                        panel.Size = new Size(this.panel.Width, 40);
                        panel.MouseDoubleClick += new MouseEventHandler(panel_view_Click); ;
                        // The picture is added before the label, so the label is Controls[1] of
                        // the row, which panel_view_Click and pic_view_Click read.
                        panel.Controls.Add(pic);
                        panel.Controls.Add(label);
                        panel.MouseEnter += new EventHandler(panel_view_all_MouseEnter);
                        panel.MouseLeave += new EventHandler(panel_view_all_MouseLeave);

                        list_pic.Add(pic);
                        list_lab.Add(label);
                        // Row i is Controls[i] of panel_list_view, an order that
                        // panel_but_down_Click relies on when it disposes rows by index.
                        panel_list_view.Controls.Add(panel);

                        Bitmap img = null;

                        if (is_list_img)
                        {
                            img = Example_GetThumb(mainData.PicPath + "/" + img_files[first_img_index + i]); //获取图片缩略图
                        }
                        else
                        {
                            img = GetVideoImg(mainData.VideoPath + "/" + img_files[first_img_index + i]); //获取视频缩略图
                        }
                        list_lab[i].Text = img_files[first_img_index + i];
                        list_pic[i].Image = img;
                        list_icon.Add(img);
                    }
                }
            }
            UpdateViewPage();
        }

        private void panel_but_down_Click(object sender, EventArgs e)
        {
            view_sum = panel_list_view.Height / 40;
            // On the last page the click does nothing: with 20 files, 8 rows and index 16, 24 is
            // not below 20.
            if ((first_img_index + view_sum) >= img_files.Count)
            {
                return;
            }
            first_img_index += view_sum;

            // Going from the end, every row's picture and text are cleared and its thumbnail
            // disposed; rows at or beyond view_sum, left from a taller panel, are removed together
            // with their panels.
            for (int i = (list_pic.Count - 1); i >= 0; i--)
            {
                list_pic[i].Image = null;
                list_lab[i].Text = "";
                if (list_icon[i] != null)
                {
                    list_icon[i].Dispose();
                }
                if (i >= view_sum)
                {
                    list_pic.RemoveAt(i);
                    list_lab.RemoveAt(i);
                    panel_list_view.Controls[i].Dispose();
                }
            }
            list_icon.Clear();
            // Only rows whose index in the new page is still within img_files get a thumbnail and
            // a name; the rest stay empty.
            for (int i = 0; i < list_lab.Count; i++)
            {
                if ((i + first_img_index) < img_files.Count)
                {
                    Bitmap img = null;
                    if (is_list_img)
                    {
                        img = Example_GetThumb(mainData.PicPath + "/" + img_files[first_img_index + i]); //获取图片缩略图
                    }
                    else
                    {
                        img = GetVideoImg(mainData.VideoPath + "/" + img_files[first_img_index + i]); //获取视频缩略图
                    }
                    list_lab[i].Text = img_files[first_img_index + i];
                    list_pic[i].Image = img;
                    list_icon.Add(img);
                }
            }
            // On a short last page the empty rows are removed: with 20 files, index 16 and 8 rows,
            // rows 4 to 7 go. The loop stops at 1, so row 0 stays.
            if (view_sum + first_img_index > img_files.Count)
            {
                for (int i = list_pic.Count - 1; i > 0; i--)
                {
                    if ((i + first_img_index) >= img_files.Count)
                    {
                        panel_list_view.Controls[i].Dispose();
                        list_pic.RemoveAt(i);
                        list_lab.RemoveAt(i);
                    }
                }
            }
            UpdateViewPage();
        }

        private void UpdateViewPage()
        {
            // With no rows per page the label is left as it is, which avoids a division by zero.
            if (view_sum > 0)
            {
                // The page is the first index over the rows per page plus one, and the total
                // rounds up: 20 files, 8 rows and index 16 show 3/3. An empty list shows 1/1.
                int lookAtPage = (first_img_index / view_sum) + 1;
                int totalPages = 1;
                if (img_files.Count != 0)
                {
                    if ((img_files.Count % view_sum) == 0)
                    {
                        totalPages = img_files.Count / view_sum;
                    }
                    else
                    {
                        totalPages = (img_files.Count / view_sum) + 1;
                    }
                }
                label_view_page.Text = lookAtPage + "/" + totalPages;
            }
        }

        private void label_view_Click(object sender, EventArgs e)
        {
            string fileName = ((Label)sender).Text;
            // A row without a file has an empty label, and clicking it does nothing.
            if (fileName.Equals(""))
            {
                return;
            }
            // The name is joined to the folder of the kind now listed, pictures or videos.
            if (is_list_img)
            {
                OpenImage(mainData.PicPath + "/" + fileName);
            }
            else
            {
                OpenImage(mainData.VideoPath + "/" + fileName);
            }
        }

        private void panel_view_Click(object sender, EventArgs e)
        {
            // The row panel's second child is its label, because the picture is added first.
            string fileName = ((Label)((Panel)sender).Controls[1]).Text;
            if (fileName.Equals(""))
            {
                return;
            }
            if (is_list_img)
            {
                OpenImage(mainData.PicPath + "/" + fileName);
            }
            else
            {
                OpenImage(mainData.VideoPath + "/" + fileName);
            }
        }

        private void pic_view_Click(object sender, EventArgs e)
        {
            // The picture reaches the label through its row panel.
            string fileName = ((Label)((PictureBox)sender).Parent.Controls[1]).Text;
            if (fileName.Equals(""))
            {
                return;
            }
            if (is_list_img)
            {
                OpenImage(mainData.PicPath + "/" + fileName);
            }
            else
            {
                OpenImage(mainData.VideoPath + "/" + fileName);
            }
        }

        private void AppLang(ToolStripMenuItem item, ComponentResourceManager resources)
        {
            // Submenus are walked in depth; separators and other non-menu items in DropDownItems
            // are skipped.
            if (item != null)
            {
                resources.ApplyResources(item, item.Name);
                if (item.DropDownItems.Count > 0)
                {
                    for (int i = 0; i < item.DropDownItems.Count; i++)
                    {
                        if (item.DropDownItems[i] is ToolStripMenuItem)
                        {
                            ToolStripMenuItem subItem = (ToolStripMenuItem)item.DropDownItems[i];
                            AppLang(subItem, resources);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the folder of the kind now listed in the desktop's file browser.
        /// </summary>
        private void panel_but_view_folder_Click(object sender, EventArgs e)
        {
            if (is_list_img)
            {
                ShellOpen(mainData.PicPath);
            }
            else
            {
                ShellOpen(mainData.VideoPath);
            }
        }

        /// <summary>
        /// Opens a file, folder or link with the desktop's program for it. Under Mono on Linux,
        /// Process.Start of a document, folder or link does not reach that program: xdg-open is called.
        /// </summary>
        private static void ShellOpen(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The path is quoted so that a path with spaces reaches xdg-open as one argument.
                Process.Start("xdg-open", "\"" + path + "\"");
            }
            else
            {
                Process.Start(path);
            }
        }

        #region 功能模式。校验，时间，对比，标定
        /// <summary>
        /// Each pair of enter and leave handlers passes true and then false to UpdateButBack for
        /// the panel behind that tool button.
        /// </summary>
        private void label_but_add_r_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel45, true);
        }

        private void label_but_add_r_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel45, false);
        }

        private void label_but_add_point_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel47, true);
        }

        private void label_but_add_point_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel47, false);
        }

        private void label_but_add_rect_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel51, true);
        }

        private void label_but_add_rect_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel51, false);
        }

        private void label_but_add_polygon_Click_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel52, true);
        }

        private void label_but_add_polygon_Click_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel52, false);
        }
        /// <summary>
        /// The rectangle, polygon and point tools: the next presses on the image draw or place
        /// (pictureBox_display_MouseDown). Selections end first, as draw_shape is drawn into.
        /// </summary>
        private void but_add_rect_Click(object sender, EventArgs e)
        {
            StartTool(DRAW_CODE.Rect, curRect);
        }
        private void but_add_polygon_Click(object sender, EventArgs e)
        {
            StartTool(DRAW_CODE.Polygon, curLine);
            // After StartTool, is_draw and m_show_point_len are cleared, so the polygon tool
            // starts with no points.
            is_draw = false;
            m_show_point_len = 0;
        }
        private void but_add_point_Click(object sender, EventArgs e)
        {
            StartTool(DRAW_CODE.Point, curPoint);
        }
        private void StartTool(DRAW_CODE code, Cursor cursor)
        {
            // Shape, label and point selections all end before the tool changes, so pressing on
            // the image cannot work on a selected item.
            shapeCancelSelect();
            labelCancelSelect();
            PointCancelSelect();
            cursor_code = code;
            pictureBox_display.Cursor = cursor;
        }

        private void panel_but_3d_Click(object sender, EventArgs e)
        {
            // The 3D switch does nothing without an open device or outside heat_3d mode.
            if (!is_open)
            {
                return;
            }
            if (m_fun_model == FUN_MODEL.heat_3d)
            {
                // Leaving 3D re-enables the 2D tools, but the circle tool and the box button stay
                // disabled in both views.
                if (is_show_3d)
                {
                    //关闭3d在开始
                    is_show_3d = false;
                    label_but_height_temp.Enabled = true;
                    label_but_add_rect.Enabled = true;
                    label_but_add_polygon.Enabled = true;
                    label_but_add_r.Enabled = false;
                    label_but_add_point.Enabled = true;
                    label_but_pic.Enabled = true;
                    label_but_reset.Enabled = true;
                    panel_but_box.Enabled = false;
                    label_but_remark.Enabled = true;
                    panel_but_3d.BackgroundImage = PCBDiagnose.Properties.Resources.model_2d;
                    SwitchVision(is_show_3d);
                    // The 3D alert timer runs only while the 3D view is shown and high-temperature
                    // warning is on.
                    if (mainData.GbHighWarn)
                    {
                        alert3DTimer.Stop();
                    }
                   
                }
                else
                {
                    // Entering 3D disables every drawing, picture and reset tool, since they work
                    // on the 2D image.
                    is_show_3d = true;
                    label_but_height_temp.Enabled = false;
                    label_but_add_rect.Enabled = false;
                    label_but_add_polygon.Enabled = false;
                    label_but_add_r.Enabled = false;
                    label_but_add_point.Enabled = false;
                    label_but_pic.Enabled = false;
                    label_but_reset.Enabled = false;
                    panel_but_box.Enabled = false;
                    label_but_remark.Enabled = false;
                    panel_but_3d.BackgroundImage = PCBDiagnose.Properties.Resources.model_3d;
                    SwitchVision(is_show_3d);

                    if (mainData.GbHighWarn)
                    {
                        alert3DTimer.Start();
                    }
                }
            }
        }
        private void SwitchVision(bool show3d)
        {
            // The display tab follows the flag: the 3D page when true, the picture page otherwise.
            myTabControl_display.SelectedTab = show3d ? tabPage_3d : tabPage_pic;
            if (!show3d)
            {
                // The 3D frames leave show_flag set, and the 2D path drops every frame while it is.
                show_flag = false;
            }
        }
        #endregion


        #region 指示灯显示各种状态

        /// <summary>
        /// A pressed button loses its background and gets the select_but image again on release,
        /// which gives a pressed look.
        /// </summary>
        private void label_but_MouseDown(object sender, MouseEventArgs e)
        {
            Label lable = (Label)sender;
            lable.Parent.BackgroundImage = null;
        }

        private void label_but_MouseUp(object sender, MouseEventArgs e)
        {
            Label lable = (Label)sender;
            lable.Parent.BackgroundImage = PCBDiagnose.Properties.Resources.select_but;
        }

        private void label_but_video_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the video button clears its background directly, without going through
            // UpdateButBack.
            panel_video_but2.BackgroundImage = null;
        }

        private void label_but_video_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel_video_but2, true);
        }

        private void label_but_video_MouseDown(object sender, MouseEventArgs e)
        {
            Label lable = (Label)sender;
            lable.Parent.BackgroundImage = null;
        }

        private void label_but_video_MouseUp(object sender, MouseEventArgs e)
        {
            Label lable = (Label)sender;
            lable.Parent.BackgroundImage = PCBDiagnose.Properties.Resources.select_but;
        }
        #endregion

        //界面美化：修改name Label
        private void pureLabelEdit1_Load(object sender, EventArgs e)
        {
        }

        //界面美化：产品官网
        private void linkLabel_website_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The site string is passed straight to Process.Start, while panel_website_Click goes
            // through ShellOpen with an http prefix.
            Process.Start("WWW.VENDOR-SITE.EXAMPLE");
        }

        private void linkLabel_email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A mailto link built from the label's text opens the desktop's mail program.
            ShellOpen("mailto:" + this.linkLabel_email.Text);
        }

        //界面美化：产品官网
        private void panel_website_Click(object sender, EventArgs e)
        {
            ShellOpen("http://WWW.VENDOR-SITE.EXAMPLE");
        }

        /// <summary>
        /// The settings dialog edits settData. On OK its values become the settings in use, take
        /// effect and are saved; on Cancel nothing changes.
        /// </summary>
        private void panel_but_sett_Click(object sender, EventArgs e)
        {
            SettingForm setting = new SettingForm(settData, m_SoundPath);
            if (setting.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // Eight values are copied from settData into mainData.
            mainData.TempUnit = settData.TempUnit;
            mainData.Fixed_temp_min = settData.Fixed_temp_min;
            mainData.Fixed_temp_max = settData.Fixed_temp_max;
            mainData.GsWarningSoundName = settData.GsWarningSoundName;
            mainData.GdSoundIntervalSeconds = settData.GdSoundIntervalSeconds;
            mainData.IsPointTemp = settData.IsPointTemp;
            mainData.PicPath = settData.PicPath;
            mainData.VideoPath = settData.VideoPath;
            // The unit as ReadInitFile sets it up: the suffix, and the alarm level shown in it.
            tempUnitStr = mainData.TempUnit == 2 ? "°F" : "°C";
            gfHighWarnTempChange = mainData.TempUnit == 2 ? UnitConversion(1, mainData.GfHighWarnTemp) : mainData.GfHighWarnTemp;
            num_alarm_val.Text = gfHighWarnTempChange.ToString();
            // A zero fixedLen makes the next frame look the fixed range up again.
            fixedLen = 0;
            // The current warning sound is stopped and the playing flag cleared before the newly
            // chosen sound is loaded, so the alarm starts again with the new sound.
            if (gWarningSound != null)
            {
                gWarningSound.Stop();
            }
            gbSoundWarningPlaying = false;
            gWarningSound = loadWarningSound(mainData.GsWarningSoundName);
            // The file list shows the folder now in use.
            if (is_list_img)
            {
                button_img_Click(this, EventArgs.Empty);
            }
            else
            {
                button_video_Click(this, EventArgs.Empty);
            }
            // The settings are saved only after they have all taken effect.
            WriteIniFile();
        }

        /// <summary>
        /// Opens the tutorial beside the program, a page of the keys and mouse actions, as
        /// OpenImage opens a file.
        /// </summary>
        private void panel_but_tutorials_Click(object sender, EventArgs e)
        {
            ShellOpen(Path.Combine(exe_path, "Tutorial.html"));
        }

        //快速设定
        private void label_fast_Click(object sender, EventArgs e)
        {
            // A click on the label does what a click on its button does.
            panel_but_fast_Click(sender, e);
        }

        public void AppLang(ContextMenuStrip item, ComponentResourceManager resources)
        {
            // A ContextMenuStrip is not in any control's Controls, so the Control walk never
            // reaches it and this overload has to be called for it separately.
            if (item != null)
            {
                resources.ApplyResources(item, item.Name);
                if (item.Items.Count > 0)
                {
                    for (int i = 0; i < item.Items.Count; i++)
                    {
                        if (item.Items[i] is ToolStripMenuItem)
                        {
                            ToolStripMenuItem subItem = (ToolStripMenuItem)item.Items[i];
                            AppLang(subItem, resources);
                        }
                    }
                }
            }
        }

        #region 下属函数

        /// <summary>
        /// Matches the Image.GetThumbnailImageAbort signature; returning false never asks to abort.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        public Bitmap Example_GetThumb(string filePath)
        {
            // Thumbnails are 40 by 30, one sixteenth of a 640 by 480 picture on each side.
            Bitmap bmpThumbOut = new Bitmap(40, 30, PixelFormat.Format32bppRgb);
            try
            {
                Graphics g = Graphics.FromImage(bmpThumbOut);
                Image image = Image.FromFile(filePath);
                // Only 640 by 480 pictures get a thumbnail; any other size gives null and the row
                // shows no image.
                if ((image.Width != 640) || (image.Height != 480))
                {
                    g.Dispose();
                    bmpThumbOut.Dispose();
                    image.Dispose();
                    return null;
                }
                g.DrawImage(image, new Rectangle(0, 0, 40, 30), new Rectangle(0, 0, 640, 480), GraphicsUnit.Pixel);
                g.Dispose();
                image.Dispose();
                return bmpThumbOut;
            }
            catch (Exception e)
            {
                Console.WriteLine("ReadInitFile===========" + e.ToString());
                bmpThumbOut.Dispose();
                return null;
            }
        }

        private Bitmap GetVideoImg(string filePath)
        {
            Bitmap bmpThumbOut = new Bitmap(40, 30, PixelFormat.Format32bppRgb);
            VideoFileReader reader = new VideoFileReader();
            try
            {
                // The first frame of the video becomes the thumbnail.
                reader.Open(filePath);
                Bitmap img=reader.ReadVideoFrame();
                reader.Close();
                reader.Dispose();
                Graphics g = Graphics.FromImage(bmpThumbOut);
                // The whole frame is squeezed into 40 by 30 whatever its size, so a frame that is
                // not 4:3 is shown stretched.
                g.DrawImage(img, new Rectangle(0, 0, 40, 30), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                g.Dispose();
                img.Dispose();
                return bmpThumbOut;
            }
            catch (Exception e)
            {
                // Any failure opening or decoding the video gives a null thumbnail, and the
                // reader is closed.
                Console.WriteLine("ReadInitFile===========" + e.ToString());
                reader.Close();
                bmpThumbOut.Dispose();
                return null;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, before the base
            // form releases its handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
