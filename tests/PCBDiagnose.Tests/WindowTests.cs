/*
 * Covers the window's own controls: closing saves the chosen palette and stops the camera, the
 * pure drag-bounds helper moves or resizes by a mouse offset, and the maximise button toggles
 * between the working area and the earlier bounds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PCBDiagnose.WinUtils;
using Xunit;

namespace PCBDiagnose.Tests
{
    [Collection("Forms")]
    public class WindowTests
    {
        [Fact]
        public void CloseButtonSavesTheSettingsAndStopsTheCamera()
        {
            // Any simple scene will do here; these tests read none of its temperatures.
            FormTest.Scene((x, y) => x < 40 ? 80 : 25);
            using (PCBForm form = FormTest.Open())
            {
                FormTest.Get<ComboBox>(form, "comboBox1").SelectedIndex = 7;
                FormTest.Call(form, "but_close_Click", null, EventArgs.Empty);
                Assert.True(form.IsDisposed);
                Assert.False(FormTest.Get<bool>(form, "is_open"));
                // Assert.Single needs exactly one .dat file in the Data folder.
                string[] files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), "*.dat");
                Assert.Contains("Lut=7", File.ReadAllLines(Assert.Single(files)));
            }
        }

        [Fact]
        public void DragMovesTheWindowOrItsRightOrBottomEdgeByTheMouseOffset()
        {
            Rectangle bounds = new Rectangle(160, 100, 1280, 800);
            // With no anchor the offset moves the location (160+100=260, 100+50=150); Right adds
            // only X to the width (1480), Bottom only Y to the height (750).
            Assert.Equal(new Rectangle(260, 150, 1280, 800), FormUtils.DragBounds(bounds, new Size(100, 50), AnchorStyles.None));
            Assert.Equal(new Rectangle(160, 100, 1480, 800), FormUtils.DragBounds(bounds, new Size(200, 50), AnchorStyles.Right));
            Assert.Equal(new Rectangle(160, 100, 1280, 750), FormUtils.DragBounds(bounds, new Size(200, -50), AnchorStyles.Bottom));
        }

        [Fact]
        public void MaximiseFillsTheScreenAndRestoreGivesTheBoundsBack()
        {
            FormTest.Scene((x, y) => x < 40 ? 80 : 25);
            using (PCBForm form = FormTest.Open())
            {
                Rectangle normal = form.Bounds;
                FormTest.Call(form, "panel_but_max_Click", null, EventArgs.Empty);
                Assert.Equal(Screen.FromControl(form).WorkingArea, form.Bounds);
                // The same button restores.
                FormTest.Call(form, "panel_but_max_Click", null, EventArgs.Empty);
                Assert.Equal(normal, form.Bounds);
                form.Close();
            }
        }
    }
}
