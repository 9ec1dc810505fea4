// Replaces Accord.Video's ScreenCaptureStream: grabs a screen region with Graphics.CopyFromScreen on its own thread.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace Accord.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }

    /// <summary>
    /// Copies the region from the screen every FrameInterval milliseconds on its own thread and
    /// raises NewFrame there with the copy, which is disposed after the handlers return.
    /// </summary>
    public class ScreenCaptureStream
    {
        private readonly Rectangle region;
        private volatile bool stopping;

        public ScreenCaptureStream(Rectangle region)
        {
            this.region = region;
        }

        public int FrameInterval { get; set; } = 100;

        public event NewFrameEventHandler NewFrame;

        public void Start()
        {
            stopping = false;
            new Thread(WorkerThread) { IsBackground = true, Name = "ScreenCaptureStream" }.Start();
        }

        /// <summary>
        /// Asks the thread to end and returns at once: a handler may be waiting for the thread
        /// that calls Stop.
        /// </summary>
        public void Stop()
        {
            stopping = true;
        }

        private void WorkerThread()
        {
            Stopwatch clock = Stopwatch.StartNew();
            try
            {
                while (!stopping)
                {
                    long start = clock.ElapsedMilliseconds;
                    using (Bitmap frame = new Bitmap(region.Width, region.Height, PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(frame))
                        {
                            g.CopyFromScreen(region.Location, Point.Empty, region.Size);
                        }
                        NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                    }
                    int wait = FrameInterval - (int)(clock.ElapsedMilliseconds - start);
                    if (wait > 0)
                    {
                        Thread.Sleep(wait);
                    }
                }
            }
            catch (Exception e)
            {
                // A frame still on its way when Stop was called has nowhere to go: no message then.
                if (!stopping)
                {
                    Console.Error.WriteLine("ScreenCaptureStream: " + e);
                }
            }
        }
    }
}
