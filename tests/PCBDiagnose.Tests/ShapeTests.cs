using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class ShapeTests
    {
        // A 25 °C board, a 60 °C square at columns 40 to 79 and rows 60 to 99 on the left half,
        // a 40 °C one at the mirrored place on the right (176 to 215) and a 30 °C spot below.
        static PCBForm OpenScene()
        {
            FormTest.Scene((x, y) => y >= 60 && y < 100 ? (x >= 40 && x < 80 ? 60 : x >= 176 && x < 216 ? 40 : 25)
                : x >= 100 && x < 120 && y >= 140 && y < 160 ? 30 : 25);
            return FormTest.Open();
        }

        // Where a raw point of the shown frame is in the picture box.
        static Point Pic(PCBForm form, int x, int y)
        {
            return (Point)FormTest.Call(form, "rawMPointToPic", new Point(x, y));
        }

        static void Mouse(PCBForm form, string what, Point p, int clicks = 1)
        {
            FormTest.Call(form, "pictureBox_display_Mouse" + what, null, new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0));
        }

        // A press, a drag in steps, a release, as a user drags; the press hovers first.
        static void Drag(PCBForm form, Point from, Point to)
        {
            Mouse(form, "Move", from);
            Mouse(form, "Down", from);
            Mouse(form, "Move", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse(form, "Move", to);
            Mouse(form, "Up", to);
        }

        static void Click(PCBForm form, string handler)
        {
            FormTest.Call(form, handler, null, EventArgs.Empty);
        }

        static SHAPE_COM Shape(PCBForm form, int i)
        {
            return FormTest.Get<SHAPE_COM[]>(form, "arry_shape")[i];
        }

        // Whether the chart comes to show these left and right maximums as its latest values.
        static bool Shows(MyChartForm chart, float left, float right)
        {
            CurveList curves = FormTest.Get<ZedGraphControl>(chart, "zedGraph").GraphPane.CurveList;
            return FormTest.WaitUntil(() => curves[1].Points.Count > 0 && curves[1].Points[curves[1].Points.Count - 1].Y == left
                && curves[4].Points[curves[4].Points.Count - 1].Y == right);
        }

        [Fact]
        public void ComparedRectangleChartsBothHalvesAndFollowsMovesStretchesAndDelete()
        {
            using (PCBForm form = OpenScene())
            {
                Click(form, "label_compared_Click");
                // Drawn from the bottom-right corner up to the top-left one, around the hot square.
                Click(form, "but_add_rect_Click");
                Drag(form, Pic(form, 85, 105), Pic(form, 35, 55));
                SHAPE_COM shape = Shape(form, 0);
                Assert.Equal(1, FormTest.Get<int>(form, "arry_shape_len"));
                Assert.True(shape.shape_points[0].X < 40 && shape.shape_points[0].Y < 60 && shape.shape_points[1].X >= 80 && shape.shape_points[1].Y >= 100);
                MyChartForm chart = FormTest.Get<MyChartForm>(form, "m_ChartForm_1");
                Assert.Equal(shape.shape_chart_flag, chart.chart_flag);
                Assert.Equal(shape.shape_name, chart.shape_name);
                Assert.True(Shows(chart, 60, 40));

                // Dragged far right and down, it stops at the middle of the frame and the bottom;
                // there it holds only the 30 °C spot, its mirror nothing warmer than the board.
                Drag(form, Pic(form, 60, 80), Pic(form, 250, 190));
                Assert.Equal(128, shape.max_p.X);
                Assert.Equal(191, shape.max_p.Y);
                Assert.True(Shows(chart, 30, 25));

                // Selected, its top-left handle stretches it back over both squares.
                Point inside = Pic(form, 100, 170);
                Mouse(form, "Move", inside);
                Mouse(form, "Down", inside);
                Mouse(form, "Up", inside);
                Drag(form, Pic(form, shape.min_p.X, shape.min_p.Y), Pic(form, 35, 55));
                Assert.Equal(128, shape.max_p.X);
                Assert.True(Shows(chart, 60, 40));

                // In °F the chart gets 140 and 104, however often its timer ticks between frames.
                form.mainData.TempUnit = 2;
                System.Threading.Thread.Sleep(700);
                Assert.True(Shows(chart, 140, 104));
                IPointList maxima = FormTest.Get<ZedGraphControl>(chart, "zedGraph").GraphPane.CurveList[1].Points;
                Assert.Equal(140, Enumerable.Range(0, maxima.Count).Max(i => maxima[i].Y));

                // The delete handle, just right of the top-right corner, closes the chart and the
                // shape goes with it.
                Point corner = Pic(form, shape.max_p.X, shape.min_p.Y);
                Mouse(form, "Move", new Point(corner.X + 13, corner.Y + 3));
                Mouse(form, "Down", new Point(corner.X + 13, corner.Y + 3));
                Assert.True(chart.IsDisposed);
                Assert.Null(FormTest.Get<MyChartForm>(form, "m_ChartForm_1"));
                Assert.Equal(0, FormTest.Get<int>(form, "arry_shape_len"));
                form.Close();
            }
        }

        [Fact]
        public void ThreeShapesAtMostAndEachChartRemovesItsOwnShape()
        {
            using (PCBForm form = OpenScene())
            {
                Click(form, "label_compared_Click");
                // A polygon by clicks, finished by a double-click on its last corner, and one
                // of four corners finished by Esc.
                Click(form, "but_add_polygon_Click");
                foreach (Point p in new[] { Pic(form, 20, 120), Pic(form, 60, 120), Pic(form, 40, 170) })
                {
                    Mouse(form, "Down", p);
                    Mouse(form, "Up", p);
                }
                Mouse(form, "Down", Pic(form, 40, 170), 2);
                Mouse(form, "DoubleClick", Pic(form, 40, 170), 2);
                Mouse(form, "Up", Pic(form, 40, 170));
                Click(form, "but_add_polygon_Click");
                foreach (Point p in new[] { Pic(form, 70, 10), Pic(form, 110, 10), Pic(form, 110, 40), Pic(form, 70, 40) })
                {
                    Mouse(form, "Down", p);
                    Mouse(form, "Up", p);
                }
                FormTest.Call(form, "ProcessCmdKey", new Message(), Keys.Escape);
                Assert.Equal(DRAW_CODE.None, FormTest.Get<DRAW_CODE>(form, "cursor_code"));
                Assert.Equal(4, Shape(form, 0).shape_type);
                Assert.Equal(3, Shape(form, 0).points_len);
                SHAPE_COM polygon = Shape(form, 1);
                Assert.Equal(4, polygon.points_len);
                Assert.Equal(2, polygon.shape_name);
                Click(form, "but_add_rect_Click");
                Drag(form, Pic(form, 10, 60), Pic(form, 30, 90));

                // A fourth shape is refused and opens no chart.
                Click(form, "but_add_rect_Click");
                Drag(form, Pic(form, 90, 150), Pic(form, 120, 180));
                Assert.Equal(3, FormTest.Get<int>(form, "arry_shape_len"));
                Assert.Equal(7, FormTest.Get<int>(form, "chart_flag"));

                // Closing the first shape's chart removes that shape; the larger polygon that
                // moves into its place can still be moved.
                FormTest.Get<MyChartForm>(form, "m_ChartForm_1").Close();
                Assert.Equal(2, FormTest.Get<int>(form, "arry_shape_len"));
                Assert.Same(polygon, Shape(form, 0));
                int left = polygon.min_p.X;
                Drag(form, Pic(form, 90, 25), Pic(form, 100, 25));
                Assert.InRange(polygon.min_p.X - left, 9, 10);
                Assert.Equal(6, FormTest.Get<int>(form, "chart_flag"));

                // The Delete key on the selected polygon closes its chart, and it alone goes.
                Mouse(form, "Move", Pic(form, 95, 25));
                Mouse(form, "Down", Pic(form, 95, 25));
                Mouse(form, "Up", Pic(form, 95, 25));
                MyChartForm chart2 = FormTest.Get<MyChartForm>(form, "m_ChartForm_2");
                FormTest.Call(form, "ProcessCmdKey", new Message(), Keys.Delete);
                Assert.True(chart2.IsDisposed);
                Assert.Equal(1, FormTest.Get<int>(form, "arry_shape_len"));
                Assert.Equal(3, Shape(form, 0).shape_name);

                // Reset closes the last chart and leaves nothing drawn.
                MyChartForm chart3 = FormTest.Get<MyChartForm>(form, "m_ChartForm_3");
                Click(form, "label_but_reset_Click");
                Assert.True(chart3.IsDisposed);
                Assert.Equal(0, FormTest.Get<int>(form, "arry_shape_len"));
                Assert.Equal(0, FormTest.Get<int>(form, "chart_flag"));
                form.Close();
            }
        }

        [Fact]
        public void EllipseHandlesKeepItInTheFrameAndFivePixelsWideAndTheVideoCopyFollows()
        {
            using (PCBForm form = OpenScene())
            {
                // No button offers the ellipse tool; its draw code starts it as a tool button would.
                FormTest.Set(form, "cursor_code", DRAW_CODE.Elipse);
                Drag(form, Pic(form, 60, 60), Pic(form, 100, 100));
                SHAPE_COM shape = Shape(form, 0);
                Assert.Equal(3, shape.shape_type);
                // The handles sit on the middle of each edge: 0 top, 1 right, 2 bottom, 3 left;
                // -1 is the centre.
                Func<int, Point> handle = i => Pic(form, i == 1 ? shape.max_p.X : i == 3 ? shape.min_p.X : (shape.min_p.X + shape.max_p.X) / 2,
                    i == 0 ? shape.min_p.Y : i == 2 ? shape.max_p.Y : (shape.min_p.Y + shape.max_p.Y) / 2);
                Action<int, int, int> stretch = (i, x, y) =>
                {
                    Point inside = handle(-1);
                    Mouse(form, "Move", inside);
                    Mouse(form, "Down", inside);
                    Mouse(form, "Up", inside);
                    Point from = handle(i);
                    Drag(form, from, new Point(from.X + x, from.Y + y));
                };

                // The left edge pulled far right stops 5 pixels short of the right one.
                int right = shape.max_p.X;
                stretch(3, 600, 0);
                Assert.Equal(new[] { right - 5, right }, new[] { shape.min_p.X, shape.max_p.X });
                // The right and the bottom edges pulled far out stop at the frame's edges.
                stretch(1, 900, 0);
                stretch(2, 0, 900);
                Assert.Equal(new Point(255, 191), shape.max_p);
                Assert.Equal(right - 5, shape.min_p.X);
                // What a recording and exact censor use follows the stretches.
                Assert.Equal(shape.shape_points.Take(2), FormTest.Get<SHAPE_COM[]>(form, "arry_shape_video")[0].shape_points.Take(2));
                form.Close();
            }
        }

        [Fact]
        public void ReadingsFindTheColdestPixelOfEachShapeAndALineStartingUpright()
        {
            // A 25 °C frame with a 10 °C pixel at (52, 32) and a 50 °C one at (55, 35).
            float[] frame = Enumerable.Repeat(25f, 256 * 192).ToArray();
            frame[32 * 256 + 52] = 10;
            frame[35 * 256 + 55] = 50;
            float atemp = 0, tmax = 0, tmin = 0, ctemp = 0;
            Point pmax = Point.Empty, pmin = Point.Empty;
            Action readsBoth = () => Assert.Equal(new object[] { 10f, new Point(52, 32), 50f, new Point(55, 35) }, new object[] { tmin, pmin, tmax, pmax });
            MyShapeCompute.getRectTemp(frame, 256, 192, new Point(50, 30), 10, 10, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin, ref ctemp);
            readsBoth();
            MyShapeCompute.getEllipseTemp(frame, 256, 192, new Point(45, 25), 20, 20, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
            readsBoth();
            Point[] square = { new Point(50, 30), new Point(60, 30), new Point(60, 40), new Point(50, 40) };
            MyShapeCompute.getPolygonTemp(frame, 256, 192, square, new Point(50, 30), new Point(60, 40), ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
            readsBoth();

            // Up from the cold pixel, then right through the hot one: its first, upright segment
            // has no finite slope.
            tmin = -100;
            tmax = 100;
            Point[] line = { new Point(52, 32), new Point(52, 35), new Point(58, 35) };
            MyShapeCompute.getLineTemp(frame, 256, line, 3, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
            readsBoth();
            Assert.False(float.IsNaN(atemp));
        }

        [Fact]
        public void ModesSetTheToolsAndExactCensorGreysOutsideTheLeakageRectangle()
        {
            using (PCBForm form = OpenScene())
            {
                Control rect = FormTest.Get<Control>(form, "label_but_add_rect");
                Control rectLeakage = FormTest.Get<Control>(form, "label_but_add_r");
                Control box = FormTest.Get<Control>(form, "panel_but_box");
                Control polygon = FormTest.Get<Control>(form, "label_but_add_polygon");
                Panel view3d = FormTest.Get<Panel>(form, "panel_but_3d");
                Func<Color> view3dColour = () => ((Bitmap)view3d.BackgroundImage).GetPixel(5, 5);
                Color prohibited = view3dColour();
                foreach (string mode in new[] { "label_compared_Click", "label_3d_Click" })
                {
                    Click(form, mode);
                    Assert.True(rect.Enabled && polygon.Enabled && !rectLeakage.Enabled && !box.Enabled);
                }
                // Only the 3D mode offers its 3D view.
                Assert.NotEqual(prohibited, view3dColour());
                Click(form, "label_pcb_Click");
                Assert.Equal(prohibited, view3dColour());
                Assert.True(!rect.Enabled && !polygon.Enabled && rectLeakage.Enabled && box.Enabled);
                Assert.Equal(FUN_MODEL.Leakage, FormTest.Get<FUN_MODEL>(form, "m_fun_model"));

                // The leakage rectangle around the hot square, then exact censor: grey outside it,
                // the palette inside.
                Click(form, "but_add_rect_Click");
                Drag(form, Pic(form, 35, 55), Pic(form, 85, 105));
                Assert.Equal(-1, Shape(form, 0).shape_chart_flag);
                Click(form, "panel_but_box_Click");
                Assert.True(FormTest.Get<Panel>(form, "panel_select_box").Visible);
                FormTest.Frames(6);
                Bitmap shown = (Bitmap)FormTest.Get<PictureBox>(form, "pictureBox_display").Image;
                Color outside = shown.GetPixel(Pic(form, 200, 150).X, Pic(form, 200, 150).Y);
                Color inside = shown.GetPixel(Pic(form, 38, 80).X, Pic(form, 38, 80).Y);
                UVCManage.BGR_PIXEL[] lut = FormTest.Get<UVCManage.BGR_PIXEL[]>(form, "bgr_pixels");
                Assert.True(outside.R == outside.G && outside.G == outside.B);
                Assert.Equal(Color.FromArgb(lut[0].r, lut[0].g, lut[0].b), inside);
                form.Close();
            }
        }
    }
}
