/*
 * Builds the dialog's controls in code on a grid of 35-pixel rows, takes each control's texts from
 * one shared resource manager, and fills the controls from the settings object it was given. A
 * "..." button finds the text box it fills through its Tag, and the OK handler is the only place
 * the form writes to the settings object. That handler checks the number boxes through Number,
 * then the minimum against the maximum, then the two folders, and reports the first failure
 * through Refuse. Cancel, Escape and closing the window leave the settings object as it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// The settings dialog. It shows the values of sett and writes them back into it only on OK,
    /// once every number reads and the fixed range's minimum is below its maximum; otherwise it
    /// says why and stays open. Its texts come from SettingForm.resx and its satellites.
    /// </summary>
    public class SettingForm : Form
    {
        /// <summary>
        /// The caller's object, kept by reference: the constructor reads it, and but_ok_Click
        /// assigns to it only after every check has passed.
        /// </summary>
        private SettingObject sett;
        /// <summary>
        /// Used by Add, by the form itself and by the three error messages, so all of them come
        /// from the same resources for the current UI culture.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingForm));

        private RadioButton radio_c = new RadioButton();
        private RadioButton radio_f = new RadioButton();
        private TextBox text_min = new TextBox();
        private TextBox text_max = new TextBox();
        private ComboBox combo_sound = new ComboBox();
        private TextBox text_interval = new TextBox();
        private CheckBox check_point = new CheckBox();
        private TextBox text_pic = new TextBox();
        private TextBox text_video = new TextBox();
        private Label label_message = new Label();

        public SettingForm(SettingObject sett, string soundPath)
        {
            this.sett = sett;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(28, 32, 35);
            ForeColor = Color.White;
            ClientSize = new Size(480, 330);
            string[] labels = { "label_unit", "label_fixed", "label_sound", "label_interval", "label_pic", "label_video" };
            // This array runs parallel to labels. Row 4 has no label because the point check box
            // takes it from the left edge, and rows 7 and 8 hold the message and the buttons.
            int[] rows = { 0, 1, 2, 3, 5, 6 };
            for (int i = 0; i < labels.Length; i++)
            {
                Add(new Label(), labels[i], 15, rows[i], 180);
            }
            // The degree texts are assigned after Add has applied the resources, so they replace
            // any text the resources give these radio buttons.
            Add(radio_c, "radio_c", 200, 0, 60).Text = "°C";
            Add(radio_f, "radio_f", 270, 0, 60).Text = "°F";
            Add(text_min, "text_min", 200, 1, 80);
            Add(text_max, "text_max", 290, 1, 80);
            Add(combo_sound, "combo_sound", 200, 2, 260);
            Add(text_interval, "text_interval", 200, 3, 80);
            Add(check_point, "check_point", 15, 4, 400);
            Add(text_pic, "text_pic", 200, 5, 220);
            Add(text_video, "text_video", 200, 6, 220);
            Button but_pic = Add(new Button(), "but_pic", 425, 5, 35);
            Button but_video = Add(new Button(), "but_video", 425, 6, 35);
            Add(label_message, "label_message", 15, 7, 450).ForeColor = Color.Orange;
            Button but_ok = Add(new Button(), "but_ok", 290, 8, 80);
            Button but_cancel = Add(new Button(), "but_cancel", 380, 8, 80);
            // Assigned after Add as well, so "..." wins over the resources.
            but_pic.Text = but_video.Text = "...";
            // Each "..." button browses for the folder of the box its Tag names.
            but_pic.Tag = text_pic;
            but_video.Tag = text_video;
            but_pic.Click += but_folder_Click;
            but_video.Click += but_folder_Click;
            but_ok.Click += but_ok_Click;
            // The cancel button closes the dialog through its DialogResult alone, without a
            // handler. OK has no DialogResult, so the dialog stays open until but_ok_Click sets
            // one.
            but_cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = but_ok;
            CancelButton = but_cancel;
            // "$this" is the resource name for the form's own properties, such as its caption.
            resources.ApplyResources(this, "$this");

            // TempUnit 2 is °F and every other value °C, as ReadInitFile reads it.
            radio_f.Checked = sett.TempUnit == 2;
            radio_c.Checked = !radio_f.Checked;
            text_min.Text = sett.Fixed_temp_min.ToString();
            text_max.Text = sett.Fixed_temp_max.ToString();
            // The sounds are the embedded default and the .wav files of the Sound folder, where
            // loadWarningSound looks for them.
            combo_sound.DropDownStyle = ComboBoxStyle.DropDownList;
            combo_sound.Items.Add("03-Falling.wav");
            if (Directory.Exists(soundPath))
            {
                foreach (string file in Directory.GetFiles(soundPath, "*.wav"))
                {
                    // Skips a Sound-folder file whose name matches the embedded default, so it is
                    // not listed twice.
                    if (!combo_sound.Items.Contains(Path.GetFileName(file)))
                    {
                        combo_sound.Items.Add(Path.GetFileName(file));
                    }
                }
            }
            // A null name, or one missing from the list, selects nothing, so index 0, the embedded
            // default, is chosen below. That way SelectedItem is never null when OK reads it.
            combo_sound.SelectedItem = sett.GsWarningSoundName;
            if (combo_sound.SelectedIndex < 0)
            {
                combo_sound.SelectedIndex = 0;
            }
            text_interval.Text = sett.GdSoundIntervalSeconds.ToString();
            check_point.Checked = sett.IsPointTemp;
            text_pic.Text = sett.PicPath;
            text_video.Text = sett.VideoPath;
        }

        /// <summary>
        /// Places a control on row row (35 px each) and gives it its text for the UI culture.
        /// </summary>
        private T Add<T>(T control, string name, int x, int row, int width) where T : Control
        {
            control.Name = name;
            // Row 0 starts at y 15. Row 8, with OK and Cancel, starts at 15 + 8 × 35 = 295 and
            // ends at 321, inside the 330-pixel client height.
            control.SetBounds(x, 15 + row * 35, width, 26);
            ButtonBase button = control as ButtonBase;
            if (button != null)
            {
                button.FlatStyle = FlatStyle.Flat;
            }
            // Sets every property stored under keys that begin with this name, such as name.Text.
            // A size or location stored there would replace the bounds set just above.
            resources.ApplyResources(control, name);
            Controls.Add(control);
            return control;
        }

        private void but_folder_Click(object sender, EventArgs e)
        {
            // Only the two "..." buttons use this handler, and the constructor set their Tags to
            // text boxes.
            TextBox box = (TextBox)((Button)sender).Tag;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Browsing starts at the folder already typed. Cancelling the browser leaves the
                // box unchanged.
                dialog.SelectedPath = box.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    box.Text = dialog.SelectedPath;
                }
            }
        }

        private void but_ok_Click(object sender, EventArgs e)
        {
            float min;
            float max;
            float interval;
            // float.TryParse reads with the current culture. Because || stops at the first
            // failure, only that box is reported and focused.
            if (!Number(text_min, out min) || !Number(text_max, out max) || !Number(text_interval, out interval))
            {
                return;
            }
            // Equal values are refused too. For example, min 30 and max 30 gives MinNotBelowMax
            // and focuses the minimum box.
            if (min >= max)
            {
                Refuse(resources.GetString("MinNotBelowMax"), text_min);
                return;
            }
            // A folder that does not exist yet is made, so the next picture or video can go there.
            foreach (TextBox box in new TextBox[] { text_pic, text_video })
            {
                try
                {
                    // An existing folder is left as it is. An empty or invalid path throws, so it
                    // is refused with BadFolder before any setting changes.
                    Directory.CreateDirectory(box.Text);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("SettingForm===========" + ex.ToString());
                    Refuse(resources.GetString("BadFolder") + box.Text, box);
                    return;
                }
            }
            // Any earlier TempUnit other than 2 is written back as 1.
            sett.TempUnit = radio_f.Checked ? 2 : 1;
            sett.Fixed_temp_min = min;
            sett.Fixed_temp_max = max;
            sett.GsWarningSoundName = (string)combo_sound.SelectedItem;
            sett.GdSoundIntervalSeconds = interval;
            sett.IsPointTemp = check_point.Checked;
            sett.PicPath = text_pic.Text;
            sett.VideoPath = text_video.Text;
            // Closes the modal dialog, and ShowDialog returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private bool Number(TextBox box, out float value)
        {
            if (float.TryParse(box.Text, out value))
            {
                return true;
            }
            // The message is the resource text followed by what was typed, e.g. NotNumber followed
            // by "abc".
            Refuse(resources.GetString("NotNumber") + box.Text, box);
            return false;
        }

        private void Refuse(string message, Control box)
        {
            label_message.Text = message;
            // The message stays in the label until a later refusal replaces it, and focus goes to
            // the box at fault.
            box.Focus();
        }
    }
}
