using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class PaletteScaleTests
    {
        /// <summary>
        /// 20 °C on the left, rising from column 32 to 80 °C at column 223 and on to the right.
        /// </summary>
        static PCBForm OpenGradient()
        {
            FormTest.Scene((x, y) => 20 + 60f * Math.Min(Math.Max(x - 32, 0), 191) / 191);
            return FormTest.Open();
        }

        /// <summary>
        /// The shown colour of the column at the given temperature (below 20 °C the cold end of
        /// the scene, above 80 °C its hot end).
        /// </summary>
        static Color Shown(PCBForm form, double temp)
        {
            PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
            if (box.Image == null)
            {
                return Color.Empty;
            }
            int x = temp < 20 ? 10 : temp > 80 ? 245 : 32 + (int)((temp - 20) * 191 / 60);
            return ((Bitmap)box.Image).GetPixel((box.Width - form.imgShowWidth) / 2 + (2 * x + 1) * form.imgShowWidth / 512, box.Height / 2);
        }

        static Color Lut(PCBForm form, int i)
        {
            UVCManage.BGR_PIXEL p = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels")[i];
            return Color.FromArgb(p.r, p.g, p.b);
        }

        static float Label(PCBForm form, string name)
        {
            return float.Parse(FormTest.Get<Label>(form, name).Text);
        }

        static float Temp(PCBForm form, string raw)
        {
            UVCManage.DevGetTempTable(FormTest.Get<int>(form, raw), out float temp);
            return temp;
        }

        /// <summary>
        /// Presses on a handle or the colour bar, moves the mouse by the given pixels and lets go.
        /// </summary>
        static void Drag(PCBForm form, string control, int by)
        {
            FormTest.Call(form, control + "_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 3, 0, 0));
            FormTest.Call(form, control + "_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 3, by, 0));
            FormTest.Call(form, control + "_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 3, by, 0));
        }

        static int Extra(PCBForm form, string panel, string handle)
        {
            return FormTest.Get<Panel>(form, panel).Height - FormTest.Get<Panel>(form, handle).Height;
        }

        [Fact]
        public void EachPaletteColoursImageAndBarIsMarkedAndKeptOverARestart()
        {
            using (PCBForm form = OpenGradient())
            {
                ComboBox list = FormTest.Get<ComboBox>(form, "comboBox1");
                Assert.Equal(0, list.SelectedIndex);
                HashSet<string> bars = new HashSet<string>();
                for (int i = 0; i < 23; i++)
                {
                    if (i < 5)
                    {
                        FormTest.Call(form, "panel_lut_" + (i + 1) + "_Click", null, EventArgs.Empty);
                    }
                    else
                    {
                        list.SelectedIndex = i;
                    }
                    Assert.Equal(i, list.SelectedIndex);
                    for (int k = 0; k < 5; k++)
                    {
                        Assert.Equal(k == i, FormTest.Get<Panel>(form, "panel_box_lut_" + (k + 1)).BackgroundImage != null);
                    }
                    // The bar has the hot end on top; the image shows the cold and hot columns in
                    // the palette's ends.
                    Bitmap bar = (Bitmap)FormTest.Get<PictureBox>(form, "pictureBox_lut").Image;
                    Assert.Equal(Lut(form, 255), bar.GetPixel(3, 0));
                    Assert.Equal(Lut(form, 0), bar.GetPixel(3, 255));
                    Assert.True(bars.Add(string.Join(",", Enumerable.Range(0, 256).Select(y => bar.GetPixel(3, y).ToArgb()))));
                    Assert.True(FormTest.WaitUntil(() => Shown(form, 90) == Lut(form, 255) && Shown(form, 10) == Lut(form, 0)));
                }
                form.Close();
            }
            // Started again on the settings saved at closing.
            using (PCBForm form = new PCBForm())
            {
                form.Show();
                Assert.Equal(22, FormTest.Get<ComboBox>(form, "comboBox1").SelectedIndex);
                Assert.True(FormTest.WaitUntil(() => Shown(form, 90) == Lut(form, 255)));
                form.Close();
            }
        }

        [Fact]
        public void HandleAndBarNarrowTheRangeAndTheButtonShowsTheFullRangeWhileHeld()
        {
            using (PCBForm form = OpenGradient())
            {
                int h = FormTest.Get<Panel>(form, "panel_temp_show_height").Height;
                // The min handle a quarter of the scale up: the bound is 35 °C, colder columns
                // are all the palette's cold end.
                Drag(form, "panel_lut_min_but", -h / 4);
                float min = 20 + 60f * (h / 4) / h;
                Assert.True(FormTest.WaitUntil(() => Math.Abs(Label(form, "label_lut_adjust_min") - min) < 0.3));
                Assert.Equal(Lut(form, 0), Shown(form, 10));
                Assert.Equal(Lut(form, 0), Shown(form, min - 1));
                Assert.NotEqual(Lut(form, 0), Shown(form, min + 2));
                // The bar an eighth down moves both bounds 7.5 °C.
                Drag(form, "pictureBox_lut", h / 8);
                Assert.True(FormTest.WaitUntil(() => Math.Abs(Label(form, "label_lut_adjust_max") - 72.5) < 0.3));
                Assert.InRange(Label(form, "label_lut_adjust_min"), min - 7.8, min - 7.2);

                Panel button = FormTest.Get<Panel>(form, "panel_but_update_t_p");
                FormTest.Call(form, "panel_but_update_t_p_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                Assert.NotNull(button.BackgroundImage);
                Assert.True(FormTest.WaitUntil(() => Label(form, "label_lut_adjust_max") == 80 && Label(form, "label_lut_adjust_min") == 20));
                Assert.True(FormTest.WaitUntil(() => Shown(form, 90) == Lut(form, 255)));
                FormTest.Call(form, "panel_but_update_t_p_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                Assert.Null(button.BackgroundImage);
                Assert.True(FormTest.WaitUntil(() => Math.Abs(Label(form, "label_lut_adjust_max") - 72.5) < 0.3));
                form.Close();
            }
        }

        [Fact]
        public void BoundsStayOnTheScaleAndNeverCross()
        {
            using (PCBForm form = OpenGradient())
            {
                int h = FormTest.Get<Panel>(form, "panel_temp_show_height").Height;
                Func<int> top = () => Extra(form, "panel_lut_top", "panel_lut_max");
                Func<int> bottom = () => Extra(form, "panel_lut_bottom", "panel_lut_min");
                Drag(form, "panel_lut_max_but", h / 4);
                Drag(form, "panel_lut_min_but", -h / 4);
                // The bar stops where a bound reaches the end of the scale, keeping the width.
                Drag(form, "pictureBox_lut", -h);
                Assert.Equal(0, top());
                Assert.Equal(h / 4 * 2, bottom());
                Drag(form, "pictureBox_lut", 2 * h);
                Assert.Equal(h / 4 * 2, top());
                Assert.Equal(0, bottom());
                // A handle stops at the other one.
                Drag(form, "panel_lut_min_but", -2 * h);
                Assert.Equal(h, top() + bottom());
                Drag(form, "panel_lut_max_but", 2 * h);
                Assert.Equal(h, top() + bottom());
                Assert.True(FormTest.WaitUntil(() => Label(form, "label_lut_adjust_min") < Label(form, "label_lut_adjust_max")));
                // And at its own end.
                Drag(form, "panel_lut_min_but", 2 * h);
                Assert.Equal(0, bottom());

                // The keys move the upper bound down by 0.2 °C steps, which its handle shows
                // truncated; the lower handle dragged past it still leaves the bounds in order and
                // the image upright.
                Drag(form, "panel_lut_max_but", -2 * h);
                for (int i = 0; i < 25; i++)
                {
                    FormTest.Call(form, "ProcessCmdKey", new Message(), Keys.Up);
                    FormTest.Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.Down);
                }
                Drag(form, "panel_lut_min_but", -2 * h);
                FormTest.Frames(5);
                Assert.True(Label(form, "label_lut_adjust_min") < Label(form, "label_lut_adjust_max"));
                Assert.Equal(Lut(form, 255), Shown(form, 90));
                Assert.Equal(Lut(form, 0), Shown(form, 10));
                form.Close();
            }
        }

        [Fact]
        public void FixedRangeHasRawBoundsThatKeysAndBarMove()
        {
            using (PCBForm form = OpenGradient())
            {
                Assert.True(FormTest.WaitUntil(() => FormTest.Get<int>(form, "fixedLen") != 0));
                FormTest.Call(form, "panel_but_fast_Click", null, EventArgs.Empty);
                Assert.True(FormTest.Get<bool>(form, "is_fixed_temp_w"));
                // A 4 °C window under the live maximum, inside the fixed range 0 to 80 °C.
                Assert.Equal(80, Temp(form, "raw_temp_max"), 2);
                Assert.Equal(76, Temp(form, "raw_temp_min"), 2);
                Assert.Equal("80°C", FormTest.Get<Label>(form, "label_max_fixed").Text);
                Assert.Equal("0°C", FormTest.Get<Label>(form, "label_min_fixed").Text);
                Assert.True(FormTest.WaitUntil(() => FormTest.Get<Label>(form, "label_lut_fixed_min").Text == "20.0°C"));
                Assert.Equal("80.0°C", FormTest.Get<Label>(form, "label_lut_fixed_max").Text);
                // Columns below the window are grey, those in it take the palette.
                Func<Color, bool> grey = c => c.R == c.G && c.G == c.B;
                Assert.True(FormTest.WaitUntil(() => grey(Shown(form, 50)) && !grey(Shown(form, 79)) && Shown(form, 90) == Lut(form, 255)));

                object[] up = { new Message(), Keys.Up };
                FormTest.Call(form, "ProcessCmdKey", up);
                Assert.Equal(76.2, Temp(form, "raw_temp_min"), 2);
                Assert.Equal("76.2", FormTest.Get<Label>(form, "label_lut_adjust_min").Text);
                object[] down = { new Message(), Keys.Down };
                FormTest.Call(form, "ProcessCmdKey", down);
                Assert.Equal(76, Temp(form, "raw_temp_min"), 2);

                // A quarter of the scale down is 20 °C of the fixed range, both bounds alike.
                int h = FormTest.Get<Panel>(form, "panel_temp_show_height").Height;
                Drag(form, "pictureBox_lut", h / 4);
                float max = Temp(form, "raw_temp_max");
                Assert.InRange(max, 59, 61);
                Assert.InRange(max - Temp(form, "raw_temp_min"), 4 - 3 * 80f / h, 4 + 3 * 80f / h);
                Assert.Equal(max.ToString("0.0"), FormTest.Get<Label>(form, "label_lut_adjust_max").Text);

                FormTest.Call(form, "label_fast_Click", null, EventArgs.Empty);
                Assert.False(FormTest.Get<bool>(form, "is_fixed_temp_w"));
                form.Close();
            }
        }
    }
}
