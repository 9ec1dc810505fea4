// Replaces Accord.Video.FFMPEG's VideoFileWriter and VideoFileReader: the work is handed to the ffmpeg program.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Accord.Video.FFMPEG
{
    public enum VideoCodec
    {
        Default = -1
    }

    /// <summary>
    /// Writes the frames as raw bgr24 into ffmpeg's standard input, which encodes them into the
    /// file (ffmpeg chooses the codec for the file's extension).
    /// </summary>
    public class VideoFileWriter : IDisposable
    {
        private readonly object sync = new object();
        private Process ffmpeg;
        private Stream input;
        private byte[] buffer;
        private int width;
        private int height;

        public void Open(string fileName, int width, int height, int frameRate, VideoCodec codec, int bitRate)
        {
            if (width % 2 != 0 || height % 2 != 0)
            {
                throw new ArgumentException("Video file resolution must be a multiple of two.");
            }
            lock (sync)
            {
                Close();
                this.width = width;
                this.height = height;
                buffer = new byte[width * height * 3];
                ffmpeg = FFmpeg.Start($"-y -f rawvideo -pix_fmt bgr24 -s {width}x{height} -r {frameRate} -i - -pix_fmt yuv420p -b:v {bitRate} \"{fileName}\"", true);
                input = ffmpeg.StandardInput.BaseStream;
            }
        }

        /// <summary>
        /// Writes the frame, which must have the size given to Open. Does nothing once the file is
        /// closed.
        /// </summary>
        public void WriteVideoFrame(Bitmap frame)
        {
            lock (sync)
            {
                if (input == null)
                {
                    return;
                }
                if (frame.Width != width || frame.Height != height)
                {
                    throw new ArgumentException("The frame is " + frame.Width + "x" + frame.Height + ", the video " + width + "x" + height + ".");
                }
                BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    for (int y = 0; y < height; y++)
                    {
                        Marshal.Copy(data.Scan0 + y * data.Stride, buffer, y * width * 3, width * 3);
                    }
                }
                finally
                {
                    frame.UnlockBits(data);
                }
                input.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Ends the input and waits for ffmpeg to finish the file; its errors go to the error
        /// output. A second call does nothing.
        /// </summary>
        public void Close()
        {
            lock (sync)
            {
                if (ffmpeg == null)
                {
                    return;
                }
                input.Close();
                ffmpeg.WaitForExit();
                if (ffmpeg.ExitCode != 0)
                {
                    Console.Error.WriteLine("ffmpeg could not write the video file (exit code " + ffmpeg.ExitCode + ").");
                }
                ffmpeg.Dispose();
                ffmpeg = null;
                input = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Reads the video's first frame through ffmpeg, which hands it over as a BMP image.
    /// </summary>
    public class VideoFileReader : IDisposable
    {
        private string fileName;

        public void Open(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Video file not found.", fileName);
            }
            this.fileName = fileName;
        }

        public Bitmap ReadVideoFrame()
        {
            using (Process ffmpeg = FFmpeg.Start($"-nostdin -i \"{fileName}\" -frames:v 1 -f image2pipe -c:v bmp -", false))
            using (MemoryStream image = new MemoryStream())
            {
                ffmpeg.StandardOutput.BaseStream.CopyTo(image);
                ffmpeg.WaitForExit();
                if (ffmpeg.ExitCode != 0 || image.Length == 0)
                {
                    throw new IOException("ffmpeg could not read a frame of " + fileName + ".");
                }
                image.Position = 0;
                using (Bitmap frame = new Bitmap(image))
                {
                    return new Bitmap(frame);
                }
            }
        }

        public void Close()
        {
            fileName = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    internal static class FFmpeg
    {
        /// <summary>
        /// Starts ffmpeg with the arguments; its messages go to this program's error output.
        /// </summary>
        public static Process Start(string arguments, bool writeInput)
        {
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-hide_banner -loglevel error " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = writeInput,
                RedirectStandardOutput = !writeInput,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            Process ffmpeg = Process.Start(info);
            ffmpeg.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data != null)
                {
                    Console.Error.WriteLine("ffmpeg: " + e.Data);
                }
            };
            ffmpeg.BeginErrorReadLine();
            return ffmpeg;
        }
    }
}
