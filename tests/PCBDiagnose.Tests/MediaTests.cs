/*
 * Covers pictures and recordings: taking pictures into a temp folder, listing files newest first
 * with thumbnails and a page label, opening a double-clicked row through xdg-open, recording a
 * video whose frame size is read back with Accord's FFMPEG reader, and the static GetLatestFiles
 * with the thumbnail helper. EmptyFolder gives each test its own new folder, and Picture writes
 * plain green jpgs, with short sleeps between writes to keep their ages apart. The tests set
 * PicPath or VideoPath on mainData before pressing the list buttons, then read the rows from
 * list_lab and the thumbnails from list_pic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using Xunit;

namespace PCBDiagnose.Tests
{
    /// <summary>
    /// Shares the Forms collection so no two forms use the scene at once.
    /// </summary>
    [Collection("Forms")]
    public class MediaTests
    {
        [Fact]
        public void PicturesAre640x480JpgsListedNewestFirstWithThumbnails()
        {
            // A 25 °C board with an 80 °C square at columns 40 to 79 and rows 30 to 69.
            FormTest.Scene((x, y) => x >= 40 && x < 80 && y >= 30 && y < 70 ? 80 : 25);
            string dir = EmptyFolder();
            List<Exception> errors = new List<Exception>();
            // UI-thread exceptions, such as one raised while painting, are collected here and
            // checked after the form closes.
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (PCBForm form = FormTest.Open())
                {
                    form.mainData.PicPath = dir;
                    // Opens the picture list on the still-empty folder before any picture is
                    // taken.
                    FormTest.Call(form, "button_img_Click", null, EventArgs.Empty);
                    for (int i = 1; i <= 3; i++)
                    {
                        FormTest.Call(form, "label_but_pic_Click", null, EventArgs.Empty);
                        // Each click waits for the i-th file, so pictures are taken one at a time.
                        Assert.True(FormTest.WaitUntil(() => Directory.GetFiles(dir, "*.jpg").Length == i));
                        FormTest.Frames();
                    }

                    // Names carry the time, so their order is the order they were taken in.
                    string[] files = Directory.GetFiles(dir, "*.jpg").OrderByDescending(f => f).ToArray();
                    foreach (string file in files)
                    {
                        using (Bitmap picture = new Bitmap(file))
                        {
                            Assert.Equal(new Size(640, 480), picture.Size);
                            // The hot square is where the scene puts it, brighter than the board.
                            Assert.True(picture.GetPixel(150, 125).GetBrightness() > picture.GetPixel(500, 375).GetBrightness() + 0.2);
                        }
                    }
                    List<Label> labels = FormTest.Get<List<Label>>(form, "list_lab");
                    List<PictureBox> thumbs = FormTest.Get<List<PictureBox>>(form, "list_pic");
                    // One row per picture, named as the files, newest first.
                    Assert.Equal(files.Select(Path.GetFileName), labels.Select(l => l.Text));
                    // Mono paints only 32bpp images in a borderless picture box.
                    Assert.All(thumbs, t => Assert.Equal(PixelFormat.Format32bppRgb, t.Image.PixelFormat));
                    form.Close();
                }
            }
            finally
            {
                // Unhooked in finally so exceptions from later tests are not collected here.
                Application.ThreadException -= onError;
            }
            // Rows dropped when the list is refreshed are not painted with their disposed thumbnails.
            Assert.Empty(errors);
        }

        [Fact]
        public void DownAndUpPageThroughTheListAndADoubleClickedRowIsOpened()
        {
            string dir = EmptyFolder();
            using (PCBForm form = FormTest.Open())
            {
                form.mainData.PicPath = dir;
                Label page = FormTest.Get<Label>(form, "label_view_page");
                FormTest.Call(form, "button_img_Click", null, EventArgs.Empty);
                // An empty folder still shows one page.
                Assert.Equal("1/1", page.Text);
                // view_sum is the number of rows per page; paging needs at least two.
                int rows = FormTest.Get<int>(form, "view_sum");
                Assert.True(rows >= 2);

                // Two full pages and one file more; newest[k] is the k-th name the list shows.
                int count = 2 * rows + 1;
                for (int i = 0; i < count; i++)
                {
                    Picture(Path.Combine(dir, "p" + i + ".jpg"), 640, 480);
                    // Spaces the write times so the files have a definite order by age.
                    Thread.Sleep(15);
                }
                string[] newest = Enumerable.Range(0, count).Reverse().Select(i => "p" + i + ".jpg").ToArray();
                List<Label> labels = FormTest.Get<List<Label>>(form, "list_lab");
                FormTest.Call(form, "button_img_Click", null, EventArgs.Empty);
                // With e.g. 4 rows, 9 files give pages of 4, 4 and 1, shown as 1/3.
                Assert.Equal("1/3", page.Text);
                Assert.Equal(newest.Take(rows), labels.Select(l => l.Text));

                FormTest.Call(form, "panel_but_down_Click", null, EventArgs.Empty);
                Assert.Equal("2/3", page.Text);
                Assert.Equal(newest.Skip(rows).Take(rows), labels.Select(l => l.Text));
                FormTest.Call(form, "panel_but_down_Click", null, EventArgs.Empty);
                Assert.Equal("3/3", page.Text);
                // The last page holds only the oldest file, p0.
                Assert.Equal(new[] { newest[count - 1] }, labels.Select(l => l.Text));
                FormTest.Call(form, "panel_but_down_Click", null, EventArgs.Empty);
                // Down on the last page stays there.
                Assert.Equal("3/3", page.Text);

                FormTest.Call(form, "panel_but_up_Click", null, EventArgs.Empty);
                Assert.Equal("2/3", page.Text);
                Assert.Equal(newest.Skip(rows).Take(rows), labels.Select(l => l.Text));
                // After paging back, every thumbnail box must have an image.
                Assert.All(FormTest.Get<List<PictureBox>>(form, "list_pic"), t => Assert.NotNull(t.Image));

                // The desktop's opener (a stand-in on PATH that notes its argument) gets the
                // row's file with its folder.
                string bin = EmptyFolder();
                string log = Path.Combine(bin, "opened.txt");
                // The script overwrites the log with its argument, so only the last opened path is
                // kept.
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"" + log + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    // A left button with a click count of 2 at (5, 5), sent from the second row of
                    // page 2, which shows newest[rows + 1].
                    FormTest.Call(form, "label_view_Click", labels[1], new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    Assert.True(FormTest.WaitUntil(() => File.Exists(log) && File.ReadAllText(log) != ""));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                // Folder and name are joined with '/', and Trim removes the newline echo adds.
                Assert.Equal(dir + "/" + newest[rows + 1], File.ReadAllText(log).Trim());
                form.Close();
            }
        }

        [Fact]
        public void ARecordingOfAnOddSizedWindowHasItsEvenSizeAndIsListed()
        {
            string dir = EmptyFolder();
            using (PCBForm form = FormTest.Open())
            {
                form.mainData.VideoPath = dir;
                // An odd size; each side of the recording is expected one less, the even 1000 by
                // 680.
                form.Size = new Size(1001, 681);
                FormTest.Call(form, "panel_video_but_Click", null, EventArgs.Empty);
                // The same handler starts and, on its second call, stops recording; Frames(25)
                // waits 40 × 25 + 40 = 1040 ms.
                FormTest.Frames(25);
                FormTest.Call(form, "panel_video_but_Click", null, EventArgs.Empty);

                // Exactly one mp4 must exist once recording stops.
                string video = Assert.Single(Directory.GetFiles(dir, "*.mp4"));
                using (VideoFileReader reader = new VideoFileReader())
                {
                    reader.Open(video);
                    using (Bitmap frame = reader.ReadVideoFrame())
                    {
                        Assert.Equal(new Size(1000, 680), frame.Size);
                    }
                }
                FormTest.Call(form, "button_video_Click", null, EventArgs.Empty);
                // The video list must show that single file, with a thumbnail.
                Assert.Equal(new[] { Path.GetFileName(video) }, FormTest.Get<List<Label>>(form, "list_lab").Select(l => l.Text));
                Assert.NotNull(FormTest.Get<List<PictureBox>>(form, "list_pic")[0].Image);
                form.Close();
            }
        }

        [Fact]
        public void LatestFilesComeNewestFirstAndTheThumbnailerTakesOnly640x480()
        {
            string dir = EmptyFolder();
            foreach (string name in new[] { "a.jpg", "b.mp4", "c.jpg", "d.jpg" })
            {
                // Written a, b, c, d with sleeps between, so d is the newest file.
                Picture(Path.Combine(dir, name), 640, 480);
                Thread.Sleep(15);
            }
            // At most the given count of matching names, newest first: of three jpgs, d and c.
            Assert.Equal(new[] { "d.jpg", "c.jpg" }, PCBForm.GetLatestFiles(dir, 2, "*.jpg"));
            // A count above the number of matches returns only the matches.
            Assert.Equal(new[] { "b.mp4" }, PCBForm.GetLatestFiles(dir, 255, "*.mp4"));

            Picture(Path.Combine(dir, "small.jpg"), 320, 240);
            // Never shown; only the thumbnail helper is used.
            using (PCBForm form = new PCBForm())
            using (Bitmap thumb = form.Example_GetThumb(Path.Combine(dir, "a.jpg")))
            {
                // 640 by 480 becomes 40 by 30, a sixteenth of each side; JPEG error may move the
                // centre green a little from 200.
                Assert.Equal(new Size(40, 30), thumb.Size);
                Assert.InRange(thumb.GetPixel(20, 15).G, 190, 210);
                // Both a 320 by 240 file and a missing path give null instead of a thumbnail.
                Assert.Null(form.Example_GetThumb(Path.Combine(dir, "small.jpg")));
                Assert.Null(form.Example_GetThumb(Path.Combine(dir, "missing.jpg")));
            }
        }

        static string EmptyFolder()
        {
            // A GUID name makes each folder new.
            string dir = Path.Combine(Path.GetTempPath(), "pcbdiagnose-media-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A green jpg of the given size.
        /// </summary>
        static void Picture(string path, int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The single green of 200 is what the thumbnail centre check expects.
                    g.Clear(Color.FromArgb(0, 200, 0));
                }
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }
    }
}
