using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharpGLWinformsApplication1;
using Xunit;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class View3DTests
    {
        // A 25 °C board with an 80 °C square (columns 40 to 79, rows 30 to 69) and a 50 °C one
        // (columns 150 to 189, rows 100 to 139).
        static float Board(int x, int y)
        {
            return x >= 40 && x < 80 && y >= 30 && y < 70 ? 80 : x >= 150 && x < 190 && y >= 100 && y < 140 ? 50 : 25;
        }

        /// <summary>
        /// Enters 3D mode as CutoverFun does, then presses the 3D button.
        /// </summary>
        static void Show3D(PCBForm form)
        {
            FormTest.Set(form, "m_fun_model", FUN_MODEL.heat_3d);
            FormTest.Call(form, "panel_but_3d_Click", null, EventArgs.Empty);
            Assert.Same(FormTest.Get<TabPage>(form, "tabPage_3d"), FormTest.Get<TabControl>(form, "myTabControl_display").SelectedTab);
            FormTest.Frames(5);
        }

        [Fact]
        public void SurfaceFollowsTheFrameThePaletteAndTheScaleCut()
        {
            FormTest.Scene(Board);
            using (PCBForm form = FormTest.Open())
            {
                Show3D(form);
                GridElement grid = FormTest.Get<GridElement>(form, "grid");
                float[] heights = FormTest.Get<float[]>(grid, "heights");
                float[] colors = FormTest.Get<float[]>(grid, "colors");
                UVCManage.BGR_PIXEL[] lut = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels");
                int hot = 50 * 256 + 60, warm = 120 * 256 + 170, cold = 150 * 256 + 60;
                Func<int, UVCManage.BGR_PIXEL> colorOf = i => lut.First(p => p.r / 255f == colors[i * 3] && p.g / 255f == colors[i * 3 + 1] && p.b / 255f == colors[i * 3 + 2]);
                Func<int, float> level = i => heights[i] / heights[hot];

                // Full span: the hot square is the top of the surface in the palette's hot colour,
                // the board its bottom in the cold one, 50 °C in between.
                Assert.Equal(heights.Max(), heights[hot]);
                Assert.True(heights[hot] > 0);
                Assert.Equal(0f, heights[cold]);
                Assert.Equal(lut[255], colorOf(hot));
                Assert.Equal(lut[0], colorOf(cold));
                Assert.InRange(level(warm), 25f / 55 - 0.01f, 25f / 55 + 0.01f);
                Assert.Equal(lut[(int)(level(warm) * 255)], colorOf(warm));

                // Raising the scale's lower handle by a quarter of its travel cuts the bottom
                // quarter of the span: the board stays at the bottom and 50 °C sinks.
                Panel handle = FormTest.Get<Panel>(form, "panel_lut_min_but");
                int quarter = FormTest.Get<Panel>(form, "panel_temp_show_height").Height / 4;
                FormTest.Call(form, "panel_lut_min_but_MouseDown", handle, new MouseEventArgs(MouseButtons.Left, 1, 5, 200, 0));
                FormTest.Call(form, "panel_lut_min_but_MouseMove", handle, new MouseEventArgs(MouseButtons.Left, 0, 5, 200 - quarter, 0));
                FormTest.Call(form, "panel_lut_min_but_MouseUp", handle, new MouseEventArgs(MouseButtons.Left, 1, 5, 200 - quarter, 0));
                float cut = 25 + 55 * FormTest.Get<float>(form, "temp_width_min");
                Assert.InRange(cut, 35f, 45f);
                FormTest.Frames(5);
                Assert.Equal(heights.Max(), heights[hot]);
                Assert.Equal(0f, heights[cold]);
                Assert.InRange(level(warm), (50 - cut) / (80 - cut) - 0.01f, (50 - cut) / (80 - cut) + 0.01f);
                Assert.Equal(lut[(int)(level(warm) * 255)], colorOf(warm));

                // A palette chosen in 3D colours the next frames.
                FormTest.Call(form, "panel_lut_3_Click", null, EventArgs.Empty);
                FormTest.Frames(5);
                Assert.Equal(lut[255], colorOf(hot));
                Assert.Equal(lut[0], colorOf(cold));
                form.Close();
            }
        }

        [Fact]
        public void BackIn2DTheLiveImageShowsAgain()
        {
            FormTest.Scene(Board);
            using (PCBForm form = FormTest.Open())
            {
                Show3D(form);
                FormTest.Call(form, "panel_but_3d_Click", null, EventArgs.Empty);
                Assert.Same(FormTest.Get<TabPage>(form, "tabPage_pic"), FormTest.Get<TabControl>(form, "myTabControl_display").SelectedTab);

                // Only a live frame can bring a palette chosen now to the shown image.
                FormTest.Call(form, "panel_lut_4_Click", null, EventArgs.Empty);
                UVCManage.BGR_PIXEL hot = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels")[255];
                PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
                Func<Color> shown = () => ((Bitmap)box.Image).GetPixel((box.Width - form.imgShowWidth) / 2 + 60 * form.imgShowWidth / 256, (box.Height - form.imgShowHeight) / 2 + 50 * form.imgShowHeight / 192);
                Assert.True(FormTest.WaitUntil(() => shown() == Color.FromArgb(hot.r, hot.g, hot.b)));
                form.Close();
            }
        }
    }
}
