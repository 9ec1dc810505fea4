/*
 * Rotates row-major float grids by quarter turns or mirrors them, and maps a single pixel position
 * through the same transforms. Each matrix method fills dst_float and then copies it over
 * src_float, so the caller reads the result from src_float. Both arrays must hold at least
 * width*hight cells. For the quarter turns, width and hight give the output shape, so the input is
 * read as hight values wide and width rows tall.
 */
using System;
using System.Collections.Generic;

namespace PCBDiagnose
{
    public class MyMatrixVary
    {
        /// <summary>
        /// Output cell (row i, column j) takes input row width-1-j, column i, which is a clockwise
        /// turn with row 0 at the top. Example: a 2-wide, 3-tall input needs width 3 and hight 2.
        /// </summary>
        public static void RotateMatrix90(float[] src_float, float[] dst_float, int width,int hight)
        {
            for (int i = 0; i < hight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    dst_float[i* width+j] = src_float[(width - 1 - j)* hight + i];
                }
            }
            dst_float.CopyTo(src_float, 0);
        }
        public static void RotateMatrix180(float[] src_float, float[] dst_float, int width, int hight)
        {
            for (int i = 0; i < hight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    dst_float[i * width + j] = src_float[(hight-1-i) * width + (width-1 - j)] ;
                }
            }
            dst_float.CopyTo(src_float, 0);
        }
        /// <summary>
        /// Output cell (i, j) takes input row j, column hight-1-i, which is a counterclockwise
        /// turn; as in RotateMatrix90, width and hight describe the output.
        /// </summary>
        public static void RotateMatrix270(float[] src_float, float[] dst_float, int width, int hight)
        {
            for (int i = 0; i < hight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    dst_float[i * width + j] = src_float[j * hight + (hight - 1 - i)];
                }
            }
            dst_float.CopyTo(src_float, 0);
        }
        public static void FlipYMatrix(float[] src_float, float[] dst_float, int width, int hight)
        {
            int dst_index = 0;
            //翻转y轴方向
            for (int i = 0; i < hight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    dst_float[dst_index++] = src_float[((hight - i - 1) * width + j)];
                }
            }
            dst_float.CopyTo(src_float, 0);
        }
        /// <summary>
        /// Reverses the values within each row, mirroring left to right; the row order is kept.
        /// </summary>
        public static void FlipXMatrix(float[] src_float, float[] dst_float, int width, int hight)
        {
            int dst_index = 0;
            //翻转X轴方向
            for (int i = 0; i < hight; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    dst_float[dst_index++] = src_float[((i + 1) * width - 1 - j)];
                }
            }
            dst_float.CopyTo(src_float, 0);
        }
        /// <summary>
        /// Type 1 pairs with RotateMatrix90, 2 with the half turn, 3 with RotateMatrix270, 4 with
        /// FlipXMatrix and 5 with FlipYMatrix. img_w and img_h are the output size. Example: type 1
        /// with img_w 3 sends (0,0) to (2,0).
        /// </summary>
        public static System.Drawing.Point RotatePoint(System.Drawing.Point point,int img_w,int img_h,int rotate_type)
        {
            System.Drawing.Point rotate_point = new System.Drawing.Point();
            switch (rotate_type)
            {
                case 1:
                    rotate_point.X = img_w - point.Y - 1;
                    rotate_point.Y = point.X;
                    break;
                case 2:
                    rotate_point.X = img_w - point.X - 1;
                    rotate_point.Y = img_h - point.Y - 1;
                    break;
                case 3:
                    rotate_point.X = point.Y;
                    rotate_point.Y = img_h - point.X - 1;
                    break;
                case 4:
                    rotate_point.X = img_w - point.X - 1;
                    rotate_point.Y = point.Y;
                    break;
                case 5:
                    rotate_point.X = point.X;
                    rotate_point.Y = img_h - point.Y - 1;
                    break;
                // Any other rotate_type returns (0,0), the default Point.
                default:
                    break;
            }
            return rotate_point;
        }
    }
}
