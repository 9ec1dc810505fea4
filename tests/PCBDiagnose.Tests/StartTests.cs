using System;
using System.Drawing;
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
            FormTest.Scene((x, y) => x >= 40 && x < 80 && y >= 30 && y < 70 ? 80 : 25);
            using (PCBForm form = FormTest.Open())
            {
                Label max = FormTest.Get<Label>(form, "label_max_fixed");
                Assert.True(FormTest.WaitUntil(() => max.Text == "80.0°C"));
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
        }
    }
}
