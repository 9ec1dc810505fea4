/*
 * Checks the language and settings dialogs from the form's own handlers through to what the window
 * shows and saves. WithDialog opens a dialog and runs the test's actions on it, rethrowing any
 * failure after the dialog closes. Texts gathers seven visible strings so one assertion compares a
 * whole translation. The settings tests inspect mainData, settData and the single file saved under
 * Data, and a second form made with new reads what the first saved. The last test puts an xdg-open
 * script at the front of PATH to capture what the form asks the desktop to open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    /// <summary>
    /// The language and settings dialogs are shown with ShowDialog. A timer that ticks inside
    /// the dialog's modal loop fills in the open dialog and presses its buttons, so the form's
    /// own handler runs the whole way, as a user's clicks would.
    /// </summary>
    [Collection("Forms")]
    public class LanguageSettingsTests
    {
        /// <summary>
        /// The folder FormTest.Open deletes before each form; once a form has saved, the tests
        /// expect exactly one file in it.
        /// </summary>
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        /// <summary>
        /// Calls handler on form and, once the dialog T it shows is open, act on the dialog.
        /// </summary>
        static void WithDialog<T>(PCBForm form, string handler, Action<T> act) where T : Form
        {
            // An exception from act is kept here and thrown on the test thread after the modal
            // call returns, instead of being left inside the message loop.
            Exception error = null;
            // A Windows Forms timer ticks on the UI thread, so its Tick handler runs inside the
            // dialog's modal loop while the handler call below is still blocked.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible dialog counts, so ticks before it appears return and wait for the
                // next 50 ms tick.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dialog == null)
                {
                    return;
                }
                // Stopped before act, so a dialog that stays open is not acted on again by later
                // ticks.
                timer.Stop();
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    error = ex;
                    // Setting DialogResult closes the modal dialog, so the handler returns and the
                    // error can be rethrown instead of the test hanging.
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            // Returns only when the dialog has closed.
            FormTest.Call(form, handler, null, EventArgs.Empty);
            timer.Dispose();
            if (error != null)
            {
                throw error;
            }
        }

        static void ChooseLanguage(PCBForm form, string code)
        {
            WithDialog<LanguageForm>(form, "panel_language_Click", d =>
            {
                // Buttons are named radio_ plus the code, e.g. radio_es.
                FormTest.Get<RadioButton>(d, "radio_" + code).Checked = true;
                FormTest.Call(d, "but_ok_Click", null, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Status, a tool button, a mode label, the version, a tooltip, a palette name and the
        /// label editor's OK button, as the user sees them.
        /// </summary>
        static string Texts(PCBForm form)
        {
            PureLabelEdit edit = FormTest.Get<PureLabelEdit>(form, "pureLabelEdit1");
            // Joined with | in the order listed; Items[1] is the palette name at index 1 of
            // comboBox1.
            return string.Join("|", new[] { "label_status", "label_but_pic", "label_pcb", "label_version" }
                .Select(name => FormTest.Get<Label>(form, name).Text)
                .Concat(new[]
                {
                    FormTest.Get<ToolTip>(form, "toolTip1").GetToolTip(FormTest.Get<Label>(form, "label_but_reset")),
                    (string)FormTest.Get<ComboBox>(form, "comboBox1").Items[1],
                    FormTest.Get<Button>(edit, "butOK").Text,
                }));
        }

        [Fact]
        public void ChosenLanguageTurnsTheWindowAndStaysAfterARestart()
        {
            // A flat scene; only the texts matter here.
            FormTest.Scene((x, y) => 25);
            using (PCBForm form = FormTest.Open())
            {
                ChooseLanguage(form, "en");
                Assert.Equal("Measuring started|Picture|Failure mode|Version 1.1.5|Cancel drawing and all selections (D)|Iron|Confirm", Texts(form));
                // Both languages switch on the same open form, with no restart in between.
                ChooseLanguage(form, "es");
                Assert.Equal("iniciar la medición|Foto|Modo fallo|versión 1.1.5|Cancela el dibujo y todas las selecciones (tecla D)|Hierro|Confirmar", Texts(form));
                form.Close();
            }
            // The next start reads the language the closing form saved.
            using (PCBForm form = new PCBForm())
            {
                form.Show();
                // Read right after Show, before any frame arrives, so this text comes from the
                // saved language at start-up.
                Assert.Equal("versión 1.1.5", FormTest.Get<Label>(form, "label_version").Text);
                // Waits for is_open before choosing again, so the next dialog opens on a started
                // form.
                Assert.True(FormTest.WaitUntil(() => FormTest.Get<bool>(form, "is_open")));
                ChooseLanguage(form, "zh");
                Assert.Equal("启动测温|拍照|失效模式|版本 1.1.5|取消绘制和所有选择（D键）|铁红|确定", Texts(form));
                form.Close();
            }
        }

        [Fact]
        public void SettingsInFahrenheitAndANewPictureFolderTakeEffectAndAreSaved()
        {
            // Left half 80 °C, right half 25 °C, giving 80 × 9 / 5 + 32 = 176 °F and 25 × 9 / 5 +
            // 32 = 77 °F.
            FormTest.Scene((x, y) => x < 128 ? 80 : 25);
            // A new name each run, so the folder does not exist until the form creates it for the
            // picture.
            string pictures = Path.Combine(Path.GetTempPath(), "pcbdiagnose-test-pictures-" + Guid.NewGuid().ToString("N"));
            using (PCBForm form = FormTest.Open())
            {
                WithDialog<SettingForm>(form, "panel_but_sett_Click", d =>
                {
                    FormTest.Get<RadioButton>(d, "radio_f").Checked = true;
                    FormTest.Get<TextBox>(d, "text_pic").Text = pictures;
                    FormTest.Call(d, "but_ok_Click", null, EventArgs.Empty);
                });
                Label max = FormTest.Get<Label>(form, "label_max_fixed");
                // The label's current text is the failure message, showing what it held if it
                // never reached 176.0°F.
                Assert.True(FormTest.WaitUntil(() => max.Text == "176.0°F"), max.Text);
                Assert.Equal("77.0°F", FormTest.Get<Label>(form, "label_min_fixed").Text);

                FormTest.Call(form, "label_but_pic_Click", null, EventArgs.Empty);
                // One jpg in the new folder shows the picture path took effect, not only that it
                // was saved.
                Assert.True(FormTest.WaitUntil(() => Directory.Exists(pictures) && Directory.GetFiles(pictures, "*.jpg").Length == 1));
                // Single fails on zero or several files, so all settings must go into one file.
                string saved = File.ReadAllText(Directory.GetFiles(Data).Single());
                Assert.Contains("TempUnit=2", saved);
                Assert.Contains("ImagePath=" + pictures, saved);
                form.Close();
            }
            Directory.Delete(pictures, true);
        }

        [Fact]
        public void SettingsRefuseANonNumberAndAnEmptyRangeAndCancelChangesNothing()
        {
            FormTest.Scene((x, y) => 25);
            using (PCBForm form = FormTest.Open())
            {
                // Each attempt's result and message are copied out inside the tick and checked
                // after the dialog closes.
                string[] messages = new string[2];
                WithDialog<SettingForm>(form, "panel_but_sett_Click", d =>
                {
                    Label message = FormTest.Get<Label>(d, "label_message");
                    FormTest.Get<RadioButton>(d, "radio_f").Checked = true;
                    FormTest.Get<TextBox>(d, "text_min").Text = "abc";
                    FormTest.Call(d, "but_ok_Click", null, EventArgs.Empty);
                    // A refused OK must leave DialogResult at None, so the dialog stays open for
                    // the second attempt.
                    messages[0] = d.DialogResult + " " + message.Text;
                    // A valid number this time, so only the empty-range check can refuse it.
                    FormTest.Get<TextBox>(d, "text_min").Text = "80";
                    FormTest.Call(d, "but_ok_Click", null, EventArgs.Empty);
                    messages[1] = d.DialogResult + " " + message.Text;
                    // Closes the dialog as Cancel would, so the handler returns.
                    d.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal("None 请输入数字：abc", messages[0]);
                Assert.Equal("None 最低温度必须低于最高温度。", messages[1]);

                SettingObject main = FormTest.Get<SettingObject>(form, "mainData");
                SettingObject sett = FormTest.Get<SettingObject>(form, "settData");
                // Both objects must still hold unit 1 and the 0 to 80 range, so neither the
                // refused edits nor the cancel reached them.
                Assert.Equal("1 0 80 1 0 80", string.Join(" ", main.TempUnit, main.Fixed_temp_min, main.Fixed_temp_max, sett.TempUnit, sett.Fixed_temp_min, sett.Fixed_temp_max));
                Assert.DoesNotContain("TempUnit=2", File.ReadAllText(Directory.GetFiles(Data).Single()));
                // Frames lets new frames be drawn, so the label shows the unit actually in use.
                FormTest.Frames();
                Assert.EndsWith("°C", FormTest.Get<Label>(form, "label_max_fixed").Text);
                form.Close();
            }
        }

        [Fact]
        public void TutorialWebsiteAndEmailReachTheSystemOpener()
        {
            // A stand-in xdg-open first on PATH writes down what it is asked to open.
            string bin = Path.Combine(Path.GetTempPath(), "pcbdiagnose-test-opener");
            string log = Path.Combine(bin, "opened.txt");
            Directory.CreateDirectory(bin);
            File.Delete(log);
            // The script appends each argument as one line, so three openings give three lines.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            // PATH lookup needs an executable file; WaitForExit makes sure chmod is done before
            // the form runs anything.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepended with the ':' separator, so this script is found before any other xdg-open;
            // the finally block puts PATH back.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                FormTest.Scene((x, y) => 25);
                using (PCBForm form = FormTest.Open())
                {
                    FormTest.Call(form, "panel_but_tutorials_Click", null, EventArgs.Empty);
                    FormTest.Call(form, "panel_website_Click", null, EventArgs.Empty);
                    // Both the sender and the event arguments are null here.
                    FormTest.Call(form, "linkLabel_email_LinkClicked", null, null);
                    // Waits for all three lines, since the handlers can return before the openers
                    // have written.
                    Assert.True(FormTest.WaitUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 3));
                    string tutorial = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tutorial.html");
                    // The three openers run side by side, so their lines come in any order.
                    Assert.Equal(new[] { "http://WWW.VENDOR-SITE.EXAMPLE", "mailto:support@vendor-site.example", tutorial }.OrderBy(l => l),
                        File.ReadAllLines(log).OrderBy(l => l));
                    // ReadAllText also fails if the tutorial file is missing from the test output
                    // folder.
                    Assert.Contains("Ctrl+Up", File.ReadAllText(tutorial));
                    form.Close();
                }
            }
            finally
            {
                // Restored even when an assertion fails, so later tests in the same process do not
                // find the script.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
