using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class StartTests
    {
        [Fact]
        public void FrameOfKnownSceneReachesTheShownImageAndTheScale()
        {
            // A 25 °C board with an 80 °C square at columns 40 to 79 and rows 30 to 69.
            string scene = Path.GetTempFileName();
            File.WriteAllLines(scene, Enumerable.Range(0, 192).Select(y => string.Join(" ",
                Enumerable.Range(0, 256).Select(x => x >= 40 && x < 80 && y >= 30 && y < 70 ? "80" : "25"))));
            Environment.SetEnvironmentVariable("UVC_SCENE", scene);
            // Start from the default settings.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            using (PCBForm form = new PCBForm())
            {
                form.Show();
                Label max = FormTest.Get<Label>(form, "label_max_fixed");
                for (DateTime end = DateTime.Now.AddSeconds(10); max.Text != "80.0°C" && DateTime.Now < end; Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                Assert.Equal("80.0°C", max.Text);
                Assert.Equal("25.0°C", FormTest.Get<Label>(form, "label_min_fixed").Text);

                // The square shows the palette's hot end and the board its cold end, where the
                // scene puts them in the centred image.
                PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
                Bitmap shown = (Bitmap)box.Image;
                int width = form.imgShowWidth;
                int height = form.imgShowHeight;
                Func<int, int, Color> pixel = (x, y) => shown.GetPixel((box.Width - width) / 2 + x * width / 256, (box.Height - height) / 2 + y * height / 192);
                UVCManage.BGR_PIXEL[] lut = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels");
                Assert.Equal(Color.FromArgb(lut[255].r, lut[255].g, lut[255].b), pixel(60, 50));
                Assert.Equal(Color.FromArgb(lut[0].r, lut[0].g, lut[0].b), pixel(200, 150));
                Assert.True(pixel(60, 50).GetBrightness() > pixel(200, 150).GetBrightness());
                form.Close();
            }
            File.Delete(scene);
        }
    }
}
