/*
 * Flips or rotates packed 24-bit pixel buffers, three bytes per pixel in row-major order. Both
 * methods fill dst_rgb and then copy it over src_rgb, so the result is read from src_rgb and each
 * array needs at least iWidth*iHeight*3 bytes. The three bytes of a pixel always move together, so
 * channel order does not matter.
 */
using System;
using System.Collections.Generic;

namespace PCBDiagnose
{
    public class MyRgbMatrixVary
    {
        /// <summary>
        /// flipVal 0 reverses the pixels within each row; any other value reverses the order of the
        /// rows.
        /// </summary>
        public static void rgb24_flip(byte[] src_rgb, byte[] dst_rgb, int iWidth, int iHeight, int flipVal)
        {
            int dst_index = 0;
            if (flipVal == 0)//x轴对称
            {
                for (int j = 0; j < iHeight; j++)
                {
                    for (int i = 0; i < iWidth; i++)
                    {
                        dst_rgb[dst_index] = src_rgb[((j + 1) * iWidth - i - 1) * 3];
                        dst_rgb[dst_index + 1] = src_rgb[((j + 1) * iWidth - i - 1) * 3 + 1];
                        dst_rgb[dst_index + 2] = src_rgb[((j + 1) * iWidth - i - 1) * 3 + 2];
                        dst_index += 3;
                    }
                }

            }
            else //y轴对称
            {
                for (int j = 0; j < iHeight; j++)
                {
                    for (int i = 0; i < iWidth; i++)
                    {
                        dst_rgb[dst_index] = src_rgb[((iHeight - j - 1) * iWidth + i) * 3];
                        dst_rgb[dst_index + 1] = src_rgb[((iHeight - j - 1) * iWidth + i) * 3 + 1];
                        dst_rgb[dst_index + 2] = src_rgb[((iHeight - j - 1) * iWidth + i) * 3 + 2];
                        dst_index += 3;
                    }
                }
            }
               dst_rgb.CopyTo(src_rgb, 0);
        }

        /// <summary>
        /// iWidth and iHeight describe the input. For 90 and 270 the output is iHeight pixels wide
        /// and iWidth tall. rotateVal 0 returns before either array is touched. Any other value
        /// outside 90, 180 and 270 writes nothing to dst_rgb, yet dst_rgb is still copied over
        /// src_rgb.
        /// </summary>
        public static void rgb24_rotate_90(byte[] src_rgb,byte[] dst_rgb,int iWidth,int iHeight,int rotateVal)
        {
            if (rotateVal == 0)
            {
                return;
            }
            int dst_index = 0;
            int scan = iWidth * 3;
            if (rotateVal == 90)//顺时针
            {
                // Each input column becomes an output row, read from the bottom row up, which is a
                // clockwise turn. Example: a 2 by 1 image A B becomes a column with A above B.
                for (int i = 0; i < iWidth; i++)
                {
                    for (int j = iHeight; j > 0; j--)
                    {
                        
                        dst_rgb[dst_index] = src_rgb[(j - 1) * scan + i * 3];
                        dst_rgb[dst_index + 1] = src_rgb[(j - 1) * scan + i * 3 + 1];
                        dst_rgb[dst_index + 2] = src_rgb[(j - 1) * scan + i * 3 + 2];
                        dst_index += 3;
                    }
                }
            }
            else if (rotateVal == 180)
            {
                for (int j = iHeight - 1; j >= 0; j--)
                {
                    for (int i = iWidth - 1; i >= 0; i--)
                    {
                        dst_rgb[dst_index] = src_rgb[(j * iWidth + i) * 3];
                        dst_rgb[dst_index + 1] = src_rgb[(j * iWidth + i) * 3 + 1];
                        dst_rgb[dst_index + 2] = src_rgb[(j * iWidth + i) * 3 + 2];
                        dst_index += 3;
                    }
                }
            }
            else if (rotateVal == 270)//逆时针
            {
                // Output rows take the input columns from last to first, each read top to bottom,
                // which is a counterclockwise turn.
                for (int i = iWidth; i > 0; i--)
                {
                    for (int j = 0; j < iHeight; j++)
                    {

                        dst_rgb[dst_index] = src_rgb[(scan) * j + (i) * 3-3];
                        dst_rgb[dst_index + 1] = src_rgb[(scan) * j + (i) * 3 - 3+ 1];
                        dst_rgb[dst_index + 2] = src_rgb[(scan) * j + (i) * 3-3 + 2];
                        dst_index += 3;
                    }
                }
            }
            dst_rgb.CopyTo(src_rgb, 0);
        }
    }
}
