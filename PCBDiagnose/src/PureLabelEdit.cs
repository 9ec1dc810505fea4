using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// The label editor shown over the image: a text box with a confirm and a cancel button.
    /// label_location is where the new label goes, in picture box coordinates.
    /// </summary>
    public class PureLabelEdit : UserControl
    {
        private TextBox textBox = new TextBox();
        private Button butOK = new Button();
        private Button butCancel = new Button();

        public event EventHandler AfterOK;
        public event EventHandler AfterCancel;

        public Color color = Color.White;
        public Point label_location { get; set; }

        public PureLabelEdit()
        {
            textBox.Dock = DockStyle.Top;
            butOK.Dock = DockStyle.Left;
            butCancel.Dock = DockStyle.Right;
            // The buttons take the editor's dark background, so their captions are white.
            butOK.ForeColor = Color.White;
            butCancel.ForeColor = Color.White;
            butOK.Click += (s, e) => AfterOK?.Invoke(this, e);
            butCancel.Click += (s, e) => AfterCancel?.Invoke(this, e);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            Controls.Add(textBox);
        }

        public string text
        {
            get { return textBox.Text; }
        }

        public Font font
        {
            get { return textBox.Font; }
        }

        public void setText(string str)
        {
            textBox.Text = str;
        }

        /// <summary>
        /// Shown, the editor takes the keys in its text box.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                textBox.Focus();
            }
        }

        public void SetButText(string ok, string cancel)
        {
            butOK.Text = ok;
            butCancel.Text = cancel;
        }
    }
}
