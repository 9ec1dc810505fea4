using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class PointLabelTests
    {
        // A 25 °C board with a 60 °C spot at columns 40 to 79, a 30 °C one at 100 to 119 and a
        // 40 °C one at 176 to 215, all on rows 60 to 99.
        static PCBForm OpenScene()
        {
            FormTest.Scene((x, y) => y < 60 || y >= 100 ? 25 : x >= 40 && x < 80 ? 60 : x >= 100 && x < 120 ? 30 : x >= 176 && x < 216 ? 40 : 25);
            return FormTest.Open();
        }

        static Point Pic(PCBForm form, int x, int y)
        {
            return (Point)FormTest.Call(form, "rawMPointToPic", new Point(x, y));
        }

        // The raw point the form takes for a place in the picture box.
        static Point Raw(PCBForm form, Point p)
        {
            return (Point)FormTest.Call(form, "ShowToBit", p);
        }

        static void Mouse(PCBForm form, string what, Point p, int clicks = 1)
        {
            FormTest.Call(form, "pictureBox_display_Mouse" + what, null, new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0));
        }

        // A move onto p and a click there, as a user clicks.
        static void Click(PCBForm form, Point p)
        {
            Mouse(form, "Move", p);
            Mouse(form, "Down", p);
            Mouse(form, "Up", p);
        }

        static void Drag(PCBForm form, Point from, Point to)
        {
            Mouse(form, "Move", from);
            Mouse(form, "Down", from);
            Mouse(form, "Move", to);
            Mouse(form, "Up", to);
        }

        static void Key(PCBForm form, Keys key)
        {
            FormTest.Call(form, "ProcessCmdKey", new Message(), key);
        }

        // Where point i is shown.
        static Point At(PCBForm form, int i)
        {
            Point p = FormTest.Get<Point[]>(form, "arry_point")[i];
            return Pic(form, p.X, p.Y);
        }

        // The temperature the form shows beside its point i.
        static float Reading(PCBForm form, int i)
        {
            Point p = FormTest.Get<Point[]>(form, "arry_point")[i];
            return FormTest.Get<float[]>(form, "mLastThermImage_video")[p.Y * 256 + p.X];
        }

        // Types into the label editor and presses one of its buttons (0 confirm, 1 cancel).
        static void Edit(PCBForm form, string text, int button)
        {
            PureLabelEdit edit = FormTest.Get<PureLabelEdit>(form, "pureLabelEdit1");
            Assert.True(edit.Visible);
            edit.Controls.OfType<TextBox>().Single().Text = text;
            edit.Controls.OfType<Button>().ElementAt(button).PerformClick();
            Assert.False(edit.Visible);
        }

        static LABEL_COM Label(PCBForm form, int i)
        {
            return FormTest.Get<LABEL_COM[]>(form, "arry_lable")[i];
        }

        [Fact]
        public void PointsReadTheirSpotFollowDragsStopAtFiveAndAreDeleted()
        {
            using (PCBForm form = OpenScene())
            {
                FormTest.Call(form, "but_add_point_Click", null, EventArgs.Empty);
                Click(form, Pic(form, 60, 80));
                FormTest.Call(form, "but_add_point_Click", null, EventArgs.Empty);
                Click(form, Pic(form, 110, 80));
                Assert.Equal(2, FormTest.Get<int>(form, "arry_point_len"));
                Assert.Equal(60f, Reading(form, 0));
                Assert.Equal(30f, Reading(form, 1));

                // Dragged onto the 40 °C spot, the first point reads it.
                Drag(form, At(form, 0), Pic(form, 190, 80));
                Assert.Equal(40f, Reading(form, 0));

                // Three more fill the five places; a sixth is refused.
                foreach (int x in new[] { 10, 20, 30, 140 })
                {
                    FormTest.Call(form, "but_add_point_Click", null, EventArgs.Empty);
                    Click(form, Pic(form, x, 150));
                }
                Assert.Equal(5, FormTest.Get<int>(form, "arry_point_len"));
                Assert.Equal(Raw(form, Pic(form, 30, 150)), FormTest.Get<Point[]>(form, "arry_point")[4]);

                // Selected, the 30 °C point goes through its delete handle; then the 40 °C one
                // through the Delete key.
                Point p = At(form, 1);
                Click(form, p);
                Mouse(form, "Move", new Point(p.X + 23, p.Y - 12));
                Mouse(form, "Down", new Point(p.X + 23, p.Y - 12));
                Assert.Equal(4, FormTest.Get<int>(form, "arry_point_len"));
                Click(form, At(form, 0));
                Key(form, Keys.Delete);
                Assert.Equal(3, FormTest.Get<int>(form, "arry_point_len"));
                Assert.Equal(Raw(form, Pic(form, 10, 150)), FormTest.Get<Point[]>(form, "arry_point")[0]);

                // With point-temperature mode on, the cursor's spot is the one read.
                FormTest.Get<SettingObject>(form, "mainData").IsPointTemp = true;
                Mouse(form, "Move", Pic(form, 50, 70));
                Point raw = FormTest.Get<Point>(form, "point_raw_location");
                Assert.Equal(60f, FormTest.Get<float[]>(form, "mLastThermImage")[raw.Y * 256 + raw.X]);

                // Half a turn and the X mirror show the 30 °C spot at (100 to 119, 92 to 131); a
                // point placed there reads it.
                FormTest.Get<SettingObject>(form, "mainData").IsPointTemp = false;
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                FormTest.Call(form, "panel_but_spin_Click", null, EventArgs.Empty);
                FormTest.Call(form, "panel_but_roll_Click", null, EventArgs.Empty);
                FormTest.Call(form, "but_add_point_Click", null, EventArgs.Empty);
                Click(form, Pic(form, 110, 111));
                Assert.Equal(30f, Reading(form, 3));
                form.Close();
            }
        }

        [Fact]
        public void LabelsArePlacedEditedMovedAndDeletedButNotWhenEmptyOrCancelled()
        {
            using (PCBForm form = OpenScene())
            {
                PictureBox box = FormTest.Get<PictureBox>(form, "pictureBox_display");
                Point at = Pic(form, 130, 140);
                Func<bool> drawnAt = () => Enumerable.Range(0, 30).Any(i => ((Bitmap)box.Image).GetPixel(at.X + i, at.Y + 8).ToArgb() == Color.White.ToArgb());
                FormTest.Call(form, "label_but_remark_Click", null, EventArgs.Empty);
                Click(form, at);
                Assert.True(FormTest.Get<bool>(form, "is_edit_lable"));
                Edit(form, "R12 hot", 0);
                Assert.Equal(1, FormTest.Get<int>(form, "arry_lable_len"));
                Assert.Equal("R12 hot", Label(form, 0).label_str);
                Assert.Equal(Raw(form, at), Label(form, 0).point_location);
                Assert.True(FormTest.WaitUntil(drawnAt));

                // A double-click on it opens the editor with its text, and confirming changes it.
                Point on = new Point(at.X + 5, at.Y + 5);
                Click(form, on);
                Mouse(form, "Down", on, 2);
                Mouse(form, "DoubleClick", on, 2);
                Mouse(form, "Up", on);
                Assert.Equal("R12 hot", FormTest.Get<PureLabelEdit>(form, "pureLabelEdit1").text);
                Edit(form, "R12 very hot", 0);
                Assert.Equal(1, FormTest.Get<int>(form, "arry_lable_len"));
                Assert.Equal("R12 very hot", Label(form, 0).label_str);

                // An empty new label and a cancelled one add nothing.
                FormTest.Call(form, "label_but_remark_Click", null, EventArgs.Empty);
                Click(form, Pic(form, 20, 20));
                Edit(form, "", 0);
                FormTest.Call(form, "label_but_remark_Click", null, EventArgs.Empty);
                Click(form, Pic(form, 20, 20));
                Edit(form, "C5", 1);
                Assert.Equal(1, FormTest.Get<int>(form, "arry_lable_len"));

                // Dragged, it moves by the drag; selected, the Delete key removes it.
                Point to = Pic(form, 30, 145);
                Drag(form, on, new Point(to.X + 5, to.Y + 5));
                Point moved = Label(form, 0).point_location;
                Assert.True(Math.Abs(moved.X - Raw(form, to).X) <= 1 && Math.Abs(moved.Y - Raw(form, to).Y) <= 1);
                Click(form, Pic(form, moved.X + 2, moved.Y + 2));
                Key(form, Keys.Delete);
                Assert.Equal(0, FormTest.Get<int>(form, "arry_lable_len"));

                // At most eight labels.
                for (int i = 0; i < 9; i++)
                {
                    FormTest.Call(form, "label_but_remark_Click", null, EventArgs.Empty);
                    Click(form, Pic(form, 10, 10 + 20 * i));
                    Edit(form, "L" + i, 0);
                }
                Assert.Equal(8, FormTest.Get<int>(form, "arry_lable_len"));

                // Selecting one label after another leaves the first one shown.
                Click(form, Pic(form, 11, 11));
                Click(form, Pic(form, 11, 31));
                Click(form, Pic(form, 200, 150));
                Assert.True(Enumerable.Range(0, 8).All(i => Label(form, i).is_draw));
                form.Close();
            }
        }
    }
}
