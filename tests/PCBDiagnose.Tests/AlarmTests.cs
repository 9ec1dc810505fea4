/*
 * Drives the high-temperature warning and the hottest and coldest markers of a shown PCBForm by
 * calling its private handlers through FormTest. Board rewrites the scene file, and the tests call
 * it again while a form is open to push the board above or below the threshold. Enter sets the
 * threshold as a typed value confirmed with Enter would. The checks read the sound flag, the
 * stored threshold, the toggle panels and drawn pixels, and whether settings return in a new form,
 * pumping messages with WaitUntil or Frames wherever frames must arrive first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    /// <summary>
    /// Runs one at a time with the other form tests, because they all write the same scene file and
    /// UVC_SCENE variable, and Open deletes the shared Data folder.
    /// </summary>
    [Collection("Forms")]
    public class AlarmTests
    {
        /// <summary>
        /// A 25 °C board with a hot square at columns 200 to 209, rows 30 to 39, and a 10 °C
        /// square at columns 40 to 49, rows 150 to 159.
        /// </summary>
        static void Board(float hot)
        {
            // For example, (205, 35) gets hot, (45, 155) gets 10 and (0, 0) gets 25.
            FormTest.Scene((x, y) => x >= 200 && x < 210 && y >= 30 && y < 40 ? hot : x >= 40 && x < 50 && y >= 150 && y < 160 ? 10 : 25);
        }

        /// <summary>
        /// Types the text into the alarm box and presses Enter.
        /// </summary>
        static void Enter(PCBForm form, string text)
        {
            TextBox box = FormTest.Get<TextBox>(form, "num_alarm_val");
            box.Text = text;
            // Carriage return is the character the Enter key produces, so the handler takes the
            // same path as a user confirming the box.
            FormTest.Call(form, "num_alarm_val_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void WarningLoopsWhileOverThresholdAndStopsAfterTheIntervalOrWhenSwitchedOff()
        {
            Board(60);
            using (PCBForm form = FormTest.Open())
            {
                // A one-second interval keeps the wait after the board cools short.
                form.mainData.GdSoundIntervalSeconds = 1;
                Func<bool> playing = () => FormTest.Get<bool>(form, "gbSoundWarningPlaying");
                Enter(form, "50");
                Assert.Equal(50f, form.mainData.GfHighWarnTemp);
                // The board is already over 50, but the sound must not start while the switch is
                // off.
                FormTest.Frames();
                Assert.False(playing());

                // The same handler toggles the switch, which the later calls rely on to turn it
                // off and on again.
                FormTest.Call(form, "label_but_Alert_Click", null, EventArgs.Empty);
                Assert.True(form.mainData.GbHighWarn);
                Assert.True(FormTest.Get<Panel>(form, "panel_select_but_Alert").Visible);
                Assert.True(FormTest.WaitUntil(playing));

                // Under the threshold the sound goes on for the interval, then stops.
                Board(40);
                // Timing starts only once is_alarm clears, so the measured interval begins when
                // the form has seen the cooler board.
                Assert.True(FormTest.WaitUntil(() => !FormTest.Get<bool>(form, "is_alarm")));
                DateTime under = DateTime.Now;
                Assert.True(playing());
                Assert.True(FormTest.WaitUntil(() => !playing()));
                // Allows 0.1 s of slack against the one-second interval.
                Assert.True((DateTime.Now - under).TotalSeconds > 0.9);

                // Switched off while over the threshold, it stops on the next frame.
                Board(60);
                Assert.True(FormTest.WaitUntil(playing));
                FormTest.Call(form, "label_but_Alert_Click", null, EventArgs.Empty);
                Assert.False(FormTest.Get<Panel>(form, "panel_select_but_Alert").Visible);
                // Frames lets the frame loop see the switch-off before the flag is read.
                FormTest.Frames();
                Assert.False(playing());

                // Closed while it sounds, the window stops the warning.
                FormTest.Call(form, "label_but_Alert_Click", null, EventArgs.Empty);
                Assert.True(FormTest.WaitUntil(playing));
                form.Close();
                // Read straight after Close with no message pumping, so the warning must stop
                // during closing itself.
                Assert.False(playing());
            }
        }

        [Fact]
        public void ThresholdIsKeptInCelsiusRefusesTextAndSurvivesARestart()
        {
            Board(60);
            using (PCBForm form = FormTest.Open())
            {
                Enter(form, "50");
                // Text that is not a number must leave both the stored value and the box at the
                // last accepted 50.
                Enter(form, "abc");
                Assert.Equal(50f, form.mainData.GfHighWarnTemp);
                Assert.Equal("50", FormTest.Get<TextBox>(form, "num_alarm_val").Text);
                // Shown in °F, 131 °F is 55 °C.
                form.mainData.TempUnit = 2;
                // With TempUnit 2 the typed value is read as °F and stored as °C: (131 - 32) × 5 /
                // 9 = 55; the checks compare to three decimal places.
                Enter(form, "131");
                Assert.Equal(55f, form.mainData.GfHighWarnTemp, 3);
                FormTest.Call(form, "label_but_Alert_Click", null, EventArgs.Empty);
                form.Close();
            }
            // Created with new rather than FormTest.Open, so the Data folder saved by the first
            // form is not deleted.
            using (PCBForm form = new PCBForm())
            {
                form.Show();
                Assert.True(form.mainData.GbHighWarn);
                Assert.True(FormTest.Get<Panel>(form, "panel_select_but_Alert").Visible);
                Assert.Equal(55f, form.mainData.GfHighWarnTemp, 3);
                // The box shows the stored 55 °C converted back to the saved unit, 131.
                Assert.Equal("131", FormTest.Get<TextBox>(form, "num_alarm_val").Text);
                form.Close();
            }
        }

        [Fact]
        public void MarkersSitOnTheHottestAndColdestPixelsWhileSwitchedOn()
        {
            Board(60);
            using (PCBForm form = FormTest.Open())
            {
                PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
                // Maps a scene point to the box by scaling to imgShowWidth by imgShowHeight and
                // centring; e.g. box width 800 and imgShowWidth 640 put column 201 at 80 + 201 ×
                // 640 / 256 = 80 + 502 = 582.
                Func<int, int, Color> pixel = (x, y) => ((Bitmap)box.Image).GetPixel((box.Width - form.imgShowWidth) / 2 + x * form.imgShowWidth / 256, (box.Height - form.imgShowHeight) / 2 + y * form.imgShowHeight / 192);
                Bitmap max = FormTest.Get<Bitmap>(form, "bmpMaxTemp");
                Bitmap min = FormTest.Get<Bitmap>(form, "bmpMinTemp");
                FormTest.Call(form, "label_but_height_temp_Click", null, EventArgs.Empty);
                Assert.True(FormTest.Get<Panel>(form, "panel_select_height_temp").Visible);
                // (201, 31) lies in the hot square and (41, 151) in the cold one, so each marker's
                // centre colour must appear there.
                Assert.True(FormTest.WaitUntil(() => pixel(201, 31) == max.GetPixel(max.Width / 2, max.Height / 2)));
                Assert.Equal(min.GetPixel(min.Width / 2, min.Height / 2), pixel(41, 151));

                FormTest.Call(form, "label_but_height_temp_Click", null, EventArgs.Empty);
                Assert.False(FormTest.Get<Panel>(form, "panel_select_height_temp").Visible);
                UVCManage.BGR_PIXEL hot = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels")[255];
                // With the markers off, the hot pixel must show palette entry 255, built from the
                // struct's r, g and b fields.
                Assert.True(FormTest.WaitUntil(() => pixel(201, 31) == Color.FromArgb(hot.r, hot.g, hot.b)));
                form.Close();
            }
        }
    }
}
