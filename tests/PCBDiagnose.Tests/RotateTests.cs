using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class RotateTests
    {
        [Fact]
        public void TurnsAndMirrorsMoveImageShapesPointsAndReadingsTogether()
        {
            // A 25 °C board, an 80 °C square of 41 by 41 near the top-left corner and a 50 °C spot
            // of 5 by 5 centred on (100, 80).
            FormTest.Scene((x, y) => x >= 20 && x <= 60 && y >= 15 && y <= 55 ? 80 : Math.Abs(x - 100) <= 2 && Math.Abs(y - 80) <= 2 ? 50 : 25);
            using (PCBForm form = FormTest.Open())
            {
                // A rectangle drawn around the square, and a point on the spot, stored unrotated.
                DrawRect(form, 14, 9, 67, 62);
                FormTest.Get<Point[]>(form, "arry_point")[0] = new Point(100, 80);
                FormTest.Set(form, "arry_point_len", 1);
                SHAPE_COM rect = FormTest.Get<SHAPE_COM[]>(form, "arry_shape")[0];
                Point[] drawn = (Point[])rect.shape_points.Clone();
                Rectangle start = Check(form, rect);
                Assert.Equal(new Rectangle(20, 15, 41, 41), start);

                // One turn takes the square to the top-right of the 192-wide frame, the X mirror to
                // the other side, the Y mirror to the other end.
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                Assert.Equal(new Rectangle(192 - 56, 20, 41, 41), Check(form, rect));
                FormTest.Call(form, "panel_but_roll_Click", null, EventArgs.Empty);
                Assert.Equal(new Rectangle(15, 20, 41, 41), Check(form, rect));
                FormTest.Call(form, "panel_but_roll_Y_Click", null, EventArgs.Empty);
                Assert.Equal(new Rectangle(15, 256 - 61, 41, 41), Check(form, rect));

                // Turns under both mirrors and under one, the mirrors taken off, and the fourth turn
                // brings everything back.
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                Check(form, rect);
                FormTest.Call(form, "panel_but_roll_Click", null, EventArgs.Empty);
                Check(form, rect);
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                Check(form, rect);
                FormTest.Call(form, "panel_but_roll_Y_Click", null, EventArgs.Empty);
                Check(form, rect);
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                Assert.Equal(start, Check(form, rect));
                Assert.Equal(drawn, rect.shape_points);
                form.Close();
            }
        }

        [Fact]
        public void ExactCensorKeepsColourInTheRectangleDrawnOnATurnedAndMirroredImage()
        {
            FormTest.Scene((x, y) => x >= 20 && x <= 60 && y >= 15 && y <= 55 ? 80 : Math.Abs(x - 100) <= 2 && Math.Abs(y - 80) <= 2 ? 50 : 25);
            using (PCBForm form = FormTest.Open())
            {
                // Leakage mode with exact censor on: only what a rectangle surrounds keeps its
                // colours, the rest of the frame is grey.
                FormTest.Set(form, "m_fun_model", FUN_MODEL.Leakage);
                FormTest.Set(form, "is_exact_censor", true);
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                FormTest.Call(form, "panel_but_roll_Click", null, EventArgs.Empty);
                // Half a turn and the X mirror show the board upside down: the spot is centred on
                // (100, 111) and the square spans rows 136 to 176.
                DrawRect(form, 90, 100, 112, 122);
                FormTest.Frames(5);
                Bitmap frame = FormTest.Get<Bitmap>(form, "bitmap");
                Func<int, int, bool> grey = (x, y) => frame.GetPixel(x, y).R == frame.GetPixel(x, y).G && frame.GetPixel(x, y).G == frame.GetPixel(x, y).B;
                Assert.False(grey(100, 111));
                Assert.True(grey(40, 156));
                Assert.True(grey(150, 50));
                form.Close();
            }
        }

        /// <summary>
        /// Draws a rectangle as the mouse does, from a press (the state MouseDown leaves) at one
        /// corner to the release at the other, given in pixels of the turned frame.
        /// </summary>
        static void DrawRect(PCBForm form, int x0, int y0, int x1, int y1)
        {
            FormTest.Set(form, "cursor_code", DRAW_CODE.Rect);
            FormTest.Set(form, "is_draw", true);
            FormTest.Set(form, "m_MouseDownPoint", Pic(form, x0, y0));
            Point end = Pic(form, x1, y1);
            FormTest.Call(form, "pictureBox_display_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, end.X, end.Y, 0));
        }

        /// <summary>
        /// Where the square is in the turned frame, after checking that the shown image, the
        /// temperatures, the rectangle, and the point's cross and hit box all agree with it.
        /// </summary>
        static Rectangle Check(PCBForm form, SHAPE_COM rect)
        {
            FormTest.Frames(5);
            Bitmap frame = FormTest.Get<Bitmap>(form, "bitmap");
            UVCManage.BGR_PIXEL[] lut = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels");
            Color hot = Color.FromArgb(lut[255].r, lut[255].g, lut[255].b);
            Color cold = Color.FromArgb(lut[0].r, lut[0].g, lut[0].b);
            Rectangle square = Rectangle.Empty;
            Point spot = Point.Empty;
            for (int y = 0; y < frame.Height; y++)
            {
                for (int x = 0; x < frame.Width; x++)
                {
                    Color c = frame.GetPixel(x, y);
                    if (c.ToArgb() == hot.ToArgb())
                    {
                        square = square.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(square, new Rectangle(x, y, 1, 1));
                    }
                    else if (c.ToArgb() != cold.ToArgb())
                    {
                        spot = new Point(x - 2, y - 2);
                    }
                }
            }
            Assert.Equal(new Size(41, 41), square.Size);

            // The shown image, scaled into the picture box, has the square there too.
            PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
            Bitmap shown = (Bitmap)box.Image;
            Point corner = Pic(form, square.X + 2, square.Y + 2);
            Assert.Equal(hot.ToArgb(), shown.GetPixel(corner.X, corner.Y).ToArgb());

            // The turned temperatures match the picture. They are read once a frame has been
            // taken, while the next one waits for it to be shown.
            Assert.True(FormTest.WaitUntil(() => FormTest.Get<bool>(form, "show_flag")));
            Thread.Sleep(30);
            float[] temps = FormTest.Get<float[]>(form, "mLastThermImage");
            Assert.Equal(80f, temps[(square.Y + 20) * frame.Width + square.X + 20]);
            Assert.Equal(50f, temps[spot.Y * frame.Width + spot.X]);

            // The rectangle still surrounds the square.
            Assert.True(rect.shape_points[0].X < square.Left && rect.shape_points[0].Y < square.Top);
            Assert.True(rect.shape_points[1].X >= square.Right && rect.shape_points[1].Y >= square.Bottom);

            // The point's white cross is drawn on the spot, and the mouse finds the point there.
            Point p = Pic(form, spot.X, spot.Y);
            Assert.Equal(Color.White.ToArgb(), shown.GetPixel(p.X, p.Y).ToArgb());
            Assert.True((bool)FormTest.Call(form, "M_isContain", p));
            Assert.Equal(DRAW_CODE.fancyPoint, FormTest.Get<DRAW_CODE>(form, "cursor_code"));
            FormTest.Set(form, "cursor_code", DRAW_CODE.None);
            return square;
        }

        /// <summary>
        /// The picture-box position of a pixel of the turned frame, where the form draws it.
        /// </summary>
        static Point Pic(PCBForm form, int x, int y)
        {
            PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
            int width = FormTest.Get<int>(form, "irMatrixRawDataWidth");
            int height = FormTest.Get<int>(form, "irMatrixRawDataHeight");
            return new Point((box.Width - form.imgShowWidth) / 2 + x * form.imgShowWidth / width, (box.Height - form.imgShowHeight) / 2 + y * form.imgShowHeight / height);
        }
    }
}
