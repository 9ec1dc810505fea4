using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// The language dialog, opened below the language panel. languageCode is "zh", "en" or "es"
    /// when it closes with OK. Its own texts come from LanguageForm.resx and its satellites, in
    /// the UI culture SetLang has set.
    /// </summary>
    public class LanguageForm : Form
    {
        public string languageCode = "";

        private RadioButton radio_zh = new RadioButton();
        private RadioButton radio_en = new RadioButton();
        private RadioButton radio_es = new RadioButton();
        private Button but_ok = new Button();
        private Button but_cancel = new Button();

        public LanguageForm()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageForm));
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(28, 32, 35);
            ForeColor = Color.White;
            ClientSize = new Size(200, 150);
            radio_zh.Text = "简体中文";
            radio_en.Text = "English";
            radio_es.Text = "Español";
            RadioButton[] radios = { radio_zh, radio_en, radio_es };
            for (int i = 0; i < radios.Length; i++)
            {
                radios[i].SetBounds(20, 10 + i * 30, 160, 26);
                Controls.Add(radios[i]);
            }
            // The language shown now is checked: SetLang makes it the thread's UI culture, with
            // Chinese as the neutral one.
            string current = Thread.CurrentThread.CurrentUICulture.Name;
            radio_en.Checked = current == "en";
            radio_es.Checked = current == "es";
            radio_zh.Checked = !radio_en.Checked && !radio_es.Checked;
            but_ok.Name = "but_ok";
            but_cancel.Name = "but_cancel";
            but_ok.SetBounds(20, 110, 75, 28);
            but_cancel.SetBounds(105, 110, 75, 28);
            but_cancel.DialogResult = DialogResult.Cancel;
            foreach (Button but in new Button[] { but_ok, but_cancel })
            {
                but.FlatStyle = FlatStyle.Flat;
                resources.ApplyResources(but, but.Name);
                Controls.Add(but);
            }
            resources.ApplyResources(this, "$this");
            but_ok.Click += but_ok_Click;
            AcceptButton = but_ok;
            CancelButton = but_cancel;
        }

        private void but_ok_Click(object sender, EventArgs e)
        {
            if (radio_en.Checked)
            {
                languageCode = "en";
            }
            else if (radio_es.Checked)
            {
                languageCode = "es";
            }
            else
            {
                languageCode = "zh";
            }
            DialogResult = DialogResult.OK;
        }
    }
}
