/*
 * Turns camera frames into the shown thermal image and runs the controls around it.
 * displayCallback copies each accepted frame's raw counts or ready pixels and its temperatures
 * into shared arrays, turns the temperatures, maps raw counts through bgr_pixels into
 * displayBuffer, and posts UpdatePictureBox to the UI thread. show_flag links the two: the
 * callback sets it and UpdatePictureBox clears it, and while it is set 2D frames are turned away.
 * UpdatePictureBox draws the frame with its overlays and updates the scale labels, alarm, chart
 * values and pictures. The remaining handlers switch modes, load palettes and drag the scale
 * bounds that the callback reads on later frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharpGL;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Runtime.InteropServices;
using FTPClient;
using System.Media;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;
using Accord.Video.FFMPEG;
using PCBDiagnose.Properties;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        //图像采集回调函数
        public int displayCallback(IntPtr data, IntPtr temp, UVCManage.TEMP_MAX_MIN tempPoint, int type)
        {
            // A frame that comes while is_open is false is refused with -1 before any state
            // changes. It neither sets watchdog nor touches the buffers or show_flag.
            if (!is_open)
            {
                return -1;
            }
            // Set for every frame past the is_open check, including the frames dropped just below.
            // It therefore records that frames are arriving even while the display lags behind and
            // turns them away.
            watchdog = true;
            // show_flag is still set while the previous frame is being drawn, since
            // UpdatePictureBox clears it only at its end. In 2D a frame arriving meanwhile is
            // dropped with -1. In the 3D view this check is skipped, so frames are taken while one
            // is still being shown.
            if (show_flag && !is_show_3d)
            {
                return -1;
            }

            // From here the frame is taken. DataType keeps the type for the mapping below,
            // show_flag marks a frame in progress, and the device's max/min positions and
            // temperatures are kept for the markers and scale labels.
            DataType = type;
            show_flag = true;
            m_tempPoint = tempPoint;
            if (data != IntPtr.Zero)
            {
                // Type 4 delivers raw counts: 256 by 192 values plus 10 more. The mapping below
                // sends the entry at Datalength + 7 to palette index 0 and the one at Datalength +
                // 4 to the top. Any other type delivers a finished picture of 3 bytes per pixel
                // straight into displayBuffer, which the code below then leaves as it is.
                if (type == 4)
                {
                    Marshal.Copy(data, raws, 0, 256 * 192 + 10);
                }
                else
                    Marshal.Copy(data, displayBuffer, 0, 256 * 192 * 3);
                // The per-pixel temperatures are copied whatever the frame type, so readouts and
                // shape values work for ready-made pictures too.
                Marshal.Copy(temp, temps, 0, 256 * 192);
                // mLastThermImage now refers to the same array as temps; no copy is made.
                // mLastThermImage_video is a real copy taken before any turning, and
                // UpdatePictureBox reads stored points from it with the unrotated width.
                mLastThermImage = temps;
                mLastThermImage.CopyTo(mLastThermImage_video,0);
                // The temperatures are turned in the order used for the picture and by
                // MatrixPoint: rotation by RotateAngle, then the X flip, then the Y flip. Angles
                // other than 90, 180 and 270 leave them unrotated. mLastThermImage_replace is
                // handed to each step with them.
                switch (RotateAngle)
                {
                    case 90:
                        MyMatrixVary.RotateMatrix90(mLastThermImage, mLastThermImage_replace, irMatrixRawDataWidth, irMatrixRawDataHeight);
                        break;
                    case 180:
                        MyMatrixVary.RotateMatrix180(mLastThermImage, mLastThermImage_replace, irMatrixRawDataWidth, irMatrixRawDataHeight);
                        break;
                    case 270:
                        MyMatrixVary.RotateMatrix270(mLastThermImage, mLastThermImage_replace, irMatrixRawDataWidth, irMatrixRawDataHeight);
                        break;
                    default:
                        break;
                }

                if (isXRoll)
                {
                    MyMatrixVary.FlipXMatrix(mLastThermImage, mLastThermImage_replace, irMatrixRawDataWidth, irMatrixRawDataHeight);
                }

                if (isYRoll)
                {
                    MyMatrixVary.FlipYMatrix(mLastThermImage, mLastThermImage_replace, irMatrixRawDataWidth, irMatrixRawDataHeight);
                }

                // In the 3D view the colour mapping is skipped. UpdateGL3D is posted to the UI
                // thread and the callback returns 0 with show_flag still set, which the 3D path
                // does not check.
                if (is_show_3d)
                {
                    BeginInvoke(new Action(() =>
                    {
                        UpdateGL3D();

                    }));
                    return 0;
                }

                int max_x = 0;
                int max_y = 0;
                Point[] shape_points;
                int displayBuffer_index;
                int displayBuffer_val;
                
                // Only raw frames are mapped to colours here. For the other types displayBuffer
                // already holds the picture copied above and goes straight to display.
                if ( DataType == 4)
                {
                    // In leakage mode a column band around the hottest point is found first. That
                    // point is the maximum inside the first shape when its shape_is_calculate is
                    // set, and otherwise the device's own maximum column.
                    if (m_fun_model == FUN_MODEL.Leakage)
                    {

                        if (arry_shape_len > 0 && arry_shape[0].shape_is_calculate)
                        {
                            // The rectangle and ellipse calls take the first point as top-left and
                            // pass width and height as the differences to the second point. Their
                            // results land in the shared atemp, pmax, tmax, pmin and tmin fields,
                            // plus ctemp for the rectangle.
                            m_shapes_raw = arry_shape[0].shape_points;
                            switch (arry_shape[0].shape_type)
                            {
                                case (int)SHAPE_TYPE.M_RECT:
                                    MyShapeCompute.getRectTemp(mLastThermImage, irMatrixRawDataWidth, irMatrixRawDataHeight, new Point(m_shapes_raw[0].X, m_shapes_raw[0].Y),
                                        m_shapes_raw[1].X - m_shapes_raw[0].X, m_shapes_raw[1].Y - m_shapes_raw[0].Y, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin, ref ctemp);
                                    break;
                                case (int)SHAPE_TYPE.M_ELIPSE:
                                    MyShapeCompute.getEllipseTemp(mLastThermImage, irMatrixRawDataWidth, irMatrixRawDataHeight, new Point(m_shapes_raw[0].X, m_shapes_raw[0].Y),
                                        m_shapes_raw[1].X - m_shapes_raw[0].X, m_shapes_raw[1].Y - m_shapes_raw[0].Y, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
                                    break;
                                case (int)SHAPE_TYPE.M_POLYGON:
                                    // Only the first points_len entries of shape_points are
                                    // copied. The polygon's stored min_p and max_p bound the area
                                    // the call scans.
                                    Point[] points = new Point[arry_shape[0].points_len];
                                    for (int i = 0; i < arry_shape[0].points_len; i++)
                                    {
                                        points[i] = new Point(arry_shape[0].shape_points[i].X, arry_shape[0].shape_points[i].Y);
                                    }
                                    MyShapeCompute.getPolygonTemp(mLastThermImage, irMatrixRawDataWidth, irMatrixRawDataHeight, points, arry_shape[0].min_p, arry_shape[0].max_p, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
                                    break;
                            }
                            max_x = pmax.X;
                            max_y = pmax.Y;
                        }
                        else
                            max_x = tempPoint.max_X;
                        // start_box and end_box are max_x plus and minus leakage_max_w, clipped to
                        // columns 0 and 255. With leakage_max_w 20, max_x 100 gives 80 to 120,
                        // max_x 245 gives 225 to 255, and max_x 10 gives 0 to 30.
                        if (max_x > leakage_max_w && max_x < 255 - leakage_max_w)
                        {
                            start_box = max_x - leakage_max_w;
                            end_box = max_x + leakage_max_w;
                        }
                        else if (max_x > leakage_max_w)
                        {
                            start_box = max_x - leakage_max_w;
                            end_box = 255;
                        }
                        else
                        {
                            start_box = 0;
                            end_box = max_x + leakage_max_w;
                        }
                    }
                    // datalen_par is the frame's raw span, the entry at Datalength + 4 less the
                    // one at Datalength + 7. Every mapping below divides by it or by
                    // datalen_par_adjust. Its test against 255 picks between the stretched and the
                    // centred mapping.
                    datalen_par = raws[Datalength + 4] - raws[Datalength + 7];

                    //判断是否调色板温宽
                    if (is_fixed_temp_w)
                    {
                        // In the fixed range, raw_temp_min and raw_temp_max are absolute raw
                        // values; the handle drags below set them from fixedStartRaw and
                        // fixedEndRaw. While fixedLen is still 0 the frame is dropped: show_flag
                        // is cleared and nothing is drawn. A zero datalen_par_adjust is seeded
                        // with fixedLen so the divisions have a non-zero divisor.
                        if (!short_temp_width)
                        {
                            if (fixedLen == 0)
                            {
                                show_flag = false;
                                return 0;
                            }
                            if (datalen_par_adjust == 0)
                            {
                                datalen_par_adjust = fixedLen;
                            }
                            is_temp_width = true;
                        }
                    }
                    else if (short_temp_width)
                    {
                        // With short_temp_width and no fixed range, narrowing is off for this
                        // frame and every pixel uses the frame's whole span.
                        is_temp_width = false;
                        raw_temp_min = 0;
                    }
                    else if (temp_width_max + temp_width_min != 0)
                    {
                        // Here raw_temp_min and raw_temp_max are offsets in from the frame's
                        // bottom and top, taken as the handle fractions of the span. With
                        // datalen_par 1000, temp_width_min 0.25 and temp_width_max 0.125,
                        // raw_temp_min is 250, raw_temp_max is 125, and datalen_par_adjust is 625,
                        // the width left between them.
                        datalen_center = datalen_par >> 1;
                        is_temp_width = true;
                        raw_temp_min = (int)(datalen_par * temp_width_min);
                        raw_temp_max = (int)(datalen_par * temp_width_max);
                        datalen_par_adjust = (int)(datalen_par * (1 - temp_width_max - temp_width_min));
                        // Narrow spans, or fractions that nearly meet, can truncate the width to
                        // 0. Raising it to 1 keeps the divisions by datalen_par_adjust below from
                        // dividing by zero.
                        if (datalen_par_adjust == 0)
                        {
                            datalen_par_adjust = 1;
                        }
                        // The narrowed ends as temperatures for the slider labels. The lookups use
                        // the raw value at the frame bottom plus raw_temp_min and at the frame top
                        // less raw_temp_max.
                        UVCManage.DevGetTempTable(raws[Datalength + 7] + raw_temp_min, out lut_adjust_temp_min);
                        UVCManage.DevGetTempTable(raws[Datalength + 4] - raw_temp_max, out lut_adjust_temp_max);
                        // Keeps the adjusted minimum 0.1 below the maximum when both ends meet: the
                        // truncated offsets can leave them on the same entry or one raw step apart.
                        if (lut_adjust_temp_max - lut_adjust_temp_min < 0.1f)
                        {
                            lut_adjust_temp_min = lut_adjust_temp_max - 0.1f;
                        }
                    }
                    else
                    {
                        // Both fractions are 0, so nothing is narrowed and raw_temp_min returns to
                        // 0.
                        is_temp_width = false;
                        raw_temp_min = 0;

                    }

                    displayBuffer_index = 0;
                    displayBuffer_val = 0;

                    //将原始灰度数据映射为图像灰度数据
                    if (datalen_par > 255)
                    {
                        // Leakage mode: a grey base is laid first wherever later passes may leave
                        // pixels uncoloured, then palette colours are written over the parts they
                        // cover.
                        if (m_fun_model == FUN_MODEL.Leakage)
                        {
                            //在失效模式下，当图层内辨别温异图像区域数组不为0或者有固定温宽时，先铺一层灰度图，节省运算量
                            if ((is_exact_censor && arry_shape_len > 0) || is_fixed_temp_w)
                            {
                                // The grey base writes the same stretched value into B, G and R.
                                // Pixels the colour pass skips keep it: those outside every censor
                                // shape, or outside the fixed range.
                                for (int i = 0; i < Datalength; i++)
                                {
                                    displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                    if (displayBuffer_val > 255)
                                    {
                                        displayBuffer_val = 255;
                                    }
                                    else if (displayBuffer_val < 0)
                                    {
                                        displayBuffer_val = 0;
                                    }
                                    displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                    displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                    displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                }
                            }
                            // The colour pass rewrites displayBuffer from its first pixel.
                            displayBuffer_index = 0;
                            //失效模式下，开启辨别温异的话，
                            if (is_exact_censor && arry_shape_len > 0)
                            {
                                // Each shape in arry_shape_video walks the whole frame as rows of
                                // 256: the row test compares the index with the shape's rows
                                // shifted by 8, and the column is the low 8 bits. For corners
                                // (10,20) and (50,40), pixel 25*256+30 = 6430 lies inside and is
                                // coloured. Other pixels only advance the index by 3 and keep
                                // their grey.
                                for (int comTem = 0; comTem < arry_shape_len; comTem++)
                                {
                                    shape_points = arry_shape_video[comTem].shape_points;

                                    for (int i = 0; i < Datalength; i++)
                                    {
                                        if (i > (shape_points[0].Y << 8) && i < (shape_points[1].Y << 8))
                                        {
                                            int column = i & 0xff;
                                            if (column >= shape_points[0].X && column <= shape_points[1].X)
                                            {
                                                // Inside a shape the mapping follows the range in
                                                // use. The fixed range counts from the absolute
                                                // raw_temp_min over datalen_par_adjust, unless
                                                // short_temp_width selects the whole span. The
                                                // narrowed range counts its offset from the frame
                                                // bottom. Otherwise the whole span is used.
                                                if (is_fixed_temp_w)
                                                {
                                                    if (short_temp_width)
                                                    {
                                                        displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                                    }
                                                    else
                                                    {
                                                        displayBuffer_val = 255 * (raws[i] - raw_temp_min) / datalen_par_adjust;
                                                    }
                                                }
                                                else if (is_temp_width)
                                                {
                                                    displayBuffer_val = 255 * (raws[i] - raw_temp_min - raws[Datalength + 7]) / datalen_par_adjust;
                                                }
                                                else
                                                {
                                                    displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                                }
                                                // The palette index has to stay within 0 to 255, the
                                                // entries UpdateLut fills. Values past a narrowed
                                                // bound fall outside that and are pinned to the
                                                // ends.
                                                if (displayBuffer_val > 255)
                                                {
                                                    displayBuffer_val = 255;
                                                }
                                                else if (displayBuffer_val < 0)
                                                {
                                                    displayBuffer_val = 0;
                                                }
                                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                            }
                                            else
                                                displayBuffer_index += 3;
                                        }
                                        else
                                            displayBuffer_index += 3;
                                    }
                                    // Reset for the next shape, whose pass starts again at the
                                    // frame's first pixel and paints over the same buffer.
                                    displayBuffer_index = 0;
                                }
                            }
                            else if (is_fixed_temp_w)
                            {
                                // Fixed range without censor shapes. Pixels outside raw_temp_min
                                // to raw_temp_max advance the index by 3 and stay grey. The rest
                                // are spread over datalen_par_adjust: with raw_temp_min 3000 and
                                // datalen_par_adjust 400, a value of 3200 gives index 127.
                                for (int i = 0; i < Datalength; i++)
                                {
                                    if (is_fixed_temp_w)
                                    {
                                        // With short_temp_width the fixed bounds are set aside and
                                        // the frame's own span is used, so no pixel stays grey.
                                        if (short_temp_width)
                                        {
                                            displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                            if (displayBuffer_val > 255)
                                            {
                                                displayBuffer_val = 255;
                                            }
                                            else if (displayBuffer_val < 0)
                                            {
                                                displayBuffer_val = 0;
                                            }
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                        }
                                        else if (raws[i] < raw_temp_min || raws[i] > raw_temp_max)
                                        {
                                            displayBuffer_index++;
                                            displayBuffer_index++;
                                            displayBuffer_index++;
                                        }
                                        else
                                        {
                                            displayBuffer_val = 255 * (raws[i] - raw_temp_min) / datalen_par_adjust;
                                            if (displayBuffer_val > 255)
                                            {
                                                displayBuffer_val = 255;
                                            }
                                            else if (displayBuffer_val < 0)
                                            {
                                                displayBuffer_val = 0;
                                            }
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                        }
                                    }
                                    else 
                                    {
                                        if (is_temp_width)
                                        {
                                            displayBuffer_val = 255 * (raws[i] - raw_temp_min - raws[Datalength + 7]) / datalen_par_adjust;
                                        }
                                        else
                                        {
                                            displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                        }
                                        if (displayBuffer_val > 255)
                                        {
                                            displayBuffer_val = 255;
                                        }
                                        else if(displayBuffer_val < 0)
                                        {
                                            displayBuffer_val = 0;
                                        }
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                    }
                                }
                            }
                            else
                            {
                                // No censor shapes and no fixed range: every pixel gets a palette
                                // colour, narrowed when is_temp_width is set or across the whole
                                // span.
                                for (int i = 0; i < Datalength; i++)
                                {
                                    if (is_temp_width)
                                    {
                                        displayBuffer_val = 255 * (raws[i] - raw_temp_min - raws[Datalength + 7]) / datalen_par_adjust;
                                    }
                                    else
                                    {
                                        displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                    }
                                    if (displayBuffer_val > 255)
                                    {
                                        displayBuffer_val = 255;
                                    }
                                    else if(displayBuffer_val < 0)
                                    {
                                        displayBuffer_val = 0;
                                    }
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                }
                            }
                        }
                        else if ((int)m_fun_model == 0)
                        {
                            // For mode value 0, with is_color_vary set and a first shape that is a
                            // rectangle, the frame is grey except for the coloured shapes.
                            if (is_color_vary && arry_shape_len > 0 && arry_shape[0].shape_type == (int)SHAPE_TYPE.M_RECT)
                            {
                                for (int i = 0; i < Datalength; i++)
                                {
                                    // The grey base uses the whole span even when the range is
                                    // narrowed; narrowing applies only inside the coloured shapes.
                                    displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                    if (displayBuffer_val > 255)
                                    {
                                        displayBuffer_val = 255;
                                    }
                                    else if (displayBuffer_val < 0)
                                    {
                                        displayBuffer_val = 0;
                                    }
                                    displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                    displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                    displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                }

                                for (int comTem = 0; comTem < arry_shape_len; comTem++)
                                {
                                    SHAPE_COM com_shape = arry_shape[comTem];
                                    // Only rectangles, ellipses and polygons are coloured, each
                                    // over the box between its first two points; other shape types
                                    // leave their area grey.
                                    if (com_shape.shape_type == (int)SHAPE_TYPE.M_RECT || com_shape.shape_type == (int)SHAPE_TYPE.M_ELIPSE || com_shape.shape_type == (int)SHAPE_TYPE.M_POLYGON)
                                    {
                                        shape_points = com_shape.shape_points;
                                        // Each shape's pass starts again at the first pixel.
                                        displayBuffer_index = 0;
                                        for (int i = 0; i < Datalength; i++)
                                        {
                                            if (i > (shape_points[0].Y << 8) && i < (shape_points[1].Y << 8))
                                            {
                                                int column = i & 0xff;
                                                if (column >= shape_points[0].X && column <= shape_points[1].X)
                                                {
                                                    if (is_temp_width)
                                                    {
                                                        displayBuffer_val = 255 * (raws[i] - raw_temp_min - raws[Datalength + 7]) / datalen_par_adjust;
                                                    }
                                                    else
                                                    {
                                                        displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                                    }
                                                    if (displayBuffer_val > 255)
                                                    {
                                                        displayBuffer_val = 255;
                                                    }
                                                    else if (displayBuffer_val < 0)
                                                    {
                                                        displayBuffer_val = 0;
                                                    }
                                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                                }
                                                else
                                                    displayBuffer_index += 3;
                                            }
                                            else
                                                displayBuffer_index += 3;
                                        }
                                    }
                                }
                            }
                            else
                                for (int i = 0; i < Datalength; i++)
                                {
                                    if (is_temp_width)
                                    {
                                        displayBuffer_val = 255 * (raws[i] - raw_temp_min - raws[Datalength + 7]) / datalen_par_adjust;
                                    }
                                    else
                                    {
                                        displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                    }
                                    if (displayBuffer_val > 255)
                                    {
                                        displayBuffer_val = 255;
                                    }
                                    else if (displayBuffer_val < 0)
                                    {
                                        displayBuffer_val = 0;
                                    }
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                }
                        }
                        else
                            for (int i = 0; i < Datalength; i++)
                            {
                                if (is_temp_width)
                                {
                                    displayBuffer_val = 255 * (raws[i] - raw_temp_min - raws[Datalength + 7]) / datalen_par_adjust;
                                }
                                else
                                {
                                    displayBuffer_val = 255 * (raws[i] - raws[Datalength + 7]) / datalen_par;
                                }
                                if (displayBuffer_val > 255)
                                {
                                    displayBuffer_val = 255;
                                }
                                else if (displayBuffer_val < 0)
                                {
                                    displayBuffer_val = 0;
                                }
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                            }
                    }
                    else if (m_fun_model == FUN_MODEL.Leakage)
                    {
                        //在失效模式下，当图层内辨别温异图像区域数组不为0或者有固定温宽时，先铺一层灰度图，节省运算量
                        if (is_fixed_temp_w || (is_exact_censor && arry_shape_len > 0))
                        {
                            // The grey base uses the same centred values in B, G and R and stays
                            // where the colour pass below skips.
                            for (int i = 0; i < Datalength; i++)
                            {
                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                if (displayBuffer_val > 255)
                                {
                                    displayBuffer_val = 255;
                                }
                                else if (displayBuffer_val < 0)
                                {
                                    displayBuffer_val = 0;
                                }
                                displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                            }
                        }
                        displayBuffer_index = 0;
                        //失效模式下
                        if (is_exact_censor && arry_shape_len > 0)
                        {
                            // The same shape walk as for wide spans, now with the centred mapping.
                            for (int comTem = 0; comTem < arry_shape_len; comTem++)
                            {
                                shape_points = arry_shape_video[comTem].shape_points;

                                for (int i = 0; i < Datalength; i++)
                                {
                                    if (i > (shape_points[0].Y << 8) && i < (shape_points[1].Y << 8))
                                    {
                                        int column = i & 0xff;
                                        if (column >= shape_points[0].X && column <= shape_points[1].X)
                                        {
                                            // In the fixed range, the middle of datalen_par_adjust
                                            // lands on 128, counted from the absolute
                                            // raw_temp_min. In the narrowed range the offset is
                                            // counted from the frame bottom.
                                            if (is_fixed_temp_w)
                                            {
                                                if (short_temp_width)
                                                {
                                                    displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                                }
                                                else
                                                {
                                                    displayBuffer_val = 128 + (raws[i] - raw_temp_min - (datalen_par_adjust >> 1));
                                                }
                                            }
                                            else if (is_temp_width)
                                            {
                                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - raw_temp_min - (datalen_par_adjust >> 1));
                                            }
                                            else
                                            {
                                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                            }
                                            if (displayBuffer_val > 255)
                                            {
                                                displayBuffer_val = 255;
                                            }
                                            else if (displayBuffer_val < 0)
                                            {
                                                displayBuffer_val = 0;
                                            }
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                        }
                                        else
                                            displayBuffer_index += 3;
                                    }
                                    else
                                        displayBuffer_index += 3;
                                }
                                displayBuffer_index = 0;
                            }
                        }
                        else if (is_fixed_temp_w)
                        {
                            // The same fixed-range pass as for wide spans: out-of-range pixels
                            // keep the grey base.
                            for (int i = 0; i < Datalength; i++)
                            {
                                if (is_fixed_temp_w)
                                {
                                    if (short_temp_width)
                                    {
                                        displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                        if (displayBuffer_val > 255)
                                        {
                                            displayBuffer_val = 255;
                                        }
                                        else if (displayBuffer_val < 0)
                                        {
                                            displayBuffer_val = 0;
                                        }
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                    }
                                    else if (raws[i] < raw_temp_min || raws[i] > raw_temp_max)
                                    {
                                        displayBuffer_index++;
                                        displayBuffer_index++;
                                        displayBuffer_index++;
                                    }
                                    else
                                    {
                                        displayBuffer_val = 128 + (raws[i] - raw_temp_min - (datalen_par_adjust >> 1));
                                        if (displayBuffer_val > 255)
                                        {
                                            displayBuffer_val = 255;
                                        }
                                        else if (displayBuffer_val < 0)
                                        {
                                            displayBuffer_val = 0;
                                        }
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                        displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                    }
                                }
                                else 
                                {
                                    if (is_temp_width)
                                    {
                                        displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - raw_temp_min - (datalen_par_adjust >> 1));
                                    }
                                    else
                                    {
                                        displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                    }
                                    if (displayBuffer_val > 255)
                                    {
                                        displayBuffer_val = 255;
                                    }
                                    else if (displayBuffer_val < 0)
                                    {
                                        displayBuffer_val = 0;
                                    }
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                    displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < Datalength; i++)
                            {
                                if (is_temp_width)
                                {
                                    displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - raw_temp_min - (datalen_par_adjust >> 1));
                                }
                                else
                                {
                                    displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                }
                                if (displayBuffer_val > 255)
                                {
                                    displayBuffer_val = 255;
                                }
                                else if (displayBuffer_val < 0)
                                {
                                    displayBuffer_val = 0;
                                }
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                            }
                        }
                    }
                    else if ((int)m_fun_model == 0)
                    {
                        // For mode value 0 with a first rectangle: a grey base, then coloured
                        // shape boxes. Both use the centred whole-span mapping, and the narrowed
                        // range plays no part in this branch.
                        if (is_color_vary && arry_shape_len > 0 && arry_shape[0].shape_type == (int)SHAPE_TYPE.M_RECT)
                        {
                            for (int i = 0; i < Datalength; i++)
                            {
                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                if (displayBuffer_val > 255)
                                {
                                    displayBuffer_val = 255;
                                }
                                else if (displayBuffer_val < 0)
                                {
                                    displayBuffer_val = 0;
                                }
                                displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                                displayBuffer[displayBuffer_index++] = (byte)displayBuffer_val;
                            }

                            for (int comTem = 0; comTem < arry_shape_len; comTem++)
                            {
                                SHAPE_COM com_shape = arry_shape[comTem];
                                if (com_shape.shape_type == (int)SHAPE_TYPE.M_RECT || com_shape.shape_type == (int)SHAPE_TYPE.M_ELIPSE || com_shape.shape_type == (int)SHAPE_TYPE.M_POLYGON)
                                {
                                    shape_points = com_shape.shape_points;
                                    displayBuffer_index = 0;
                                    for (int i = 0; i < Datalength; i++)
                                    {
                                        if (i > (shape_points[0].Y << 8) && i < (shape_points[1].Y << 8))
                                        {
                                            int column = i & 0xff;
                                            if (column >= shape_points[0].X && column <= shape_points[1].X)
                                            {
                                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                                if (displayBuffer_val > 255)
                                                {
                                                    displayBuffer_val = 255;
                                                }
                                                else if (displayBuffer_val < 0)
                                                {
                                                    displayBuffer_val = 0;
                                                }
                                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                                            }
                                            else
                                                displayBuffer_index += 3;
                                        }
                                        else
                                            displayBuffer_index += 3;
                                    }
                                }
                            }
                        }
                        else
                            for (int i = 0; i < Datalength; i++)
                            {
                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                                if (displayBuffer_val > 255)
                                {
                                    displayBuffer_val = 255;
                                }
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                                displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                            }
                    }
                    else
                        for (int i = 0; i < Datalength; i++)
                        {
                            if (is_temp_width)
                            {
                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - raw_temp_min - (datalen_par_adjust >> 1));
                            }
                            else
                            {
                                displayBuffer_val = 128 + (raws[i] - raws[Datalength + 7] - (datalen_par >> 1));
                            }
                            if (displayBuffer_val > 255)
                            {
                                displayBuffer_val = 255;
                            }
                            if (displayBuffer_val < 0)
                            {
                                displayBuffer_val = 0;
                            }
                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].b;
                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].g;
                            displayBuffer[displayBuffer_index++] = bgr_pixels[displayBuffer_val].r;
                        }
                }
                // A copy is kept in displayBuffer_video before the UI thread works on
                // displayBuffer. Drawing waits for the UI thread. Until it clears show_flag, the
                // check at the top turns 2D frames away, so displayBuffer is not rewritten while
                // it is read.
                displayBuffer.CopyTo(displayBuffer_video,0);
                BeginInvoke(new Action(() =>
                {
                    UpdatePictureBox();
                }));
            }
            else
                show_flag = false;

            return 0;
        }
        /// <summary>
        /// Shows the frame displayCallback left in displayBuffer: turned the same way as the
        /// temperatures, scaled to imgShowWidth by imgShowHeight in the middle of the picture box,
        /// with the shapes, labels, points, cursor readout and max/min markers drawn on it. Then
        /// the scale labels, the alarm, the chart values and a requested picture follow the frame,
        /// and show_flag is cleared so the next frame is taken.
        /// </summary>
        private void UpdatePictureBox()
        {
            int width = pictureBox_display.Width;
            int height = pictureBox_display.Height;
            // A box with no area cannot be drawn into. The frame is given up and show_flag is
            // cleared so the callback takes the next one.
            if (width == 0 || height == 0)
            {
                show_flag = false;
                return;
            }
            // The rotation first (from the sensor size), then the flips on the rotated size.
            MyRgbMatrixVary.rgb24_rotate_90(displayBuffer, dst_rgb, irRawDataWidth, irRawDataHeight, RotateAngle);
            if (isXRoll)
            {
                MyRgbMatrixVary.rgb24_flip(displayBuffer, dst_rgb, irMatrixRawDataWidth, irMatrixRawDataHeight, 0);
            }
            if (isYRoll)
            {
                MyRgbMatrixVary.rgb24_flip(displayBuffer, dst_rgb, irMatrixRawDataWidth, irMatrixRawDataHeight, 1);
            }
            // A rotation by 90 or 270 degrees turns 256 by 192 into 192 by 256, which changes the
            // width. Comparing the width is therefore enough to rebuild the bitmap at the new
            // size.
            if (bitmap == null || bitmap.Width != irMatrixRawDataWidth)
            {
                bitmap = new Bitmap(irMatrixRawDataWidth, irMatrixRawDataHeight, PixelFormat.Format24bppRgb);
            }
            // displayBuffer is B, G, R per pixel like a 24bpp bitmap, and a row of 256 or 192
            // pixels needs no padding, so the frame is copied in one piece.
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            Marshal.Copy(displayBuffer, 0, bitmapData.Scan0, bitmap.Width * bitmap.Height * 3);
            bitmap.UnlockBits(bitmapData);

            // The shown image covers the whole picture box, so that Mono paints it (32bpp) and the
            // centring stays here. Its Graphics origin is moved to the image's top-left corner,
            // where all the overlay helpers measure from.
            if (showBit == null || showBit.Width != width || showBit.Height != height)
            {
                Bitmap old = showBit;
                // The new image is given to the box before the old one is disposed, so the box is
                // not left holding a disposed image.
                showBit = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                pictureBox_display.Image = showBit;
                if (old != null)
                {
                    old.Dispose();
                }
            }
            // Half the free space goes on each side: an 800 by 600 box with a 640 by 480 image
            // gives a margin of 80 and 60.
            Point margin = new Point((width - imgShowWidth) >> 1, (height - imgShowHeight) >> 1);
            using (Graphics g = Graphics.FromImage(showBit))
            {
                // Cleared to transparent so the area outside the image shows the box behind it,
                // and the last frame's overlays are gone.
                g.Clear(Color.Transparent);
                g.TranslateTransform(margin.X, margin.Y);
                g.DrawImage(bitmap, 0, 0, imgShowWidth, imgShowHeight);
                // Stored shapes whose shape_is_draw is set are drawn as not selected.
                for (int i = 0; i < arry_shape_len; i++)
                {
                    if (arry_shape[i].shape_is_draw)
                    {
                        DrawShapeAll(arry_shape[i], g, false, true);
                    }
                }
                // draw_shape is the shape being drawn, or the copy of the selected one that is
                // moved and stretched; it holds image coordinates.
                if (is_draw || is_draw_select)
                {
                    DrawShapeAll(draw_shape, g, is_draw_select, false);
                }
                for (int i = 0; i < arry_lable_len; i++)
                {
                    if (arry_lable[i].is_draw)
                    {
                        DrawLabel(g, arry_lable[i], arry_lable[i].point_location, false);
                    }
                }
                // A selected label is drawn where it is being dragged, with its delete box.
                if (is_select_lable && m_fancy_num_label > 0)
                {
                    DrawLabel(g, arry_lable[m_fancy_num_label - 1], select_label.point_location, true);
                }
                // Each measurement point is a white cross 10 px wide with its temperature beside
                // it. The selected one is drawn at select_point, where it is being dragged, and
                // gets a delete box; m_fancy_num_point counts from 1.
                for (int i = 0; i < arry_point_len; i++)
                {
                    bool selected = is_select_point && i == m_fancy_num_point - 1;
                    Point raw = selected ? select_point : arry_point[i];
                    Point p = rawPointToShow(MatrixPoint(raw));
                    g.DrawLine(penSolidWhite, p.X - 5, p.Y, p.X + 5, p.Y);
                    g.DrawLine(penSolidWhite, p.X, p.Y - 5, p.X, p.Y + 5);
                    // Stored points are unrotated, so their reading comes from the unrotated copy.
                    string text = TempText(mLastThermImage_video[raw.Y * irRawDataWidth + raw.X]);
                    M_DarwString(g, tempTextFont, M_DarwStringPoint(g.MeasureString(text, tempTextFont), 5, p), text, Brushes.Black, Brushes.White);
                    if (selected)
                    {
                        DrawDeleteBox(g, p.X + 15, p.Y - 20);
                    }
                }
                if (mainData.IsPointTemp && is_show_point_temp)
                {
                    // The cursor readout indexes the turned temperatures with the turned width,
                    // because point_raw_location is a point of the shown matrix, unlike the stored
                    // points.
                    M_DarwString(g, tempTextFont, point_temp_location, TempText(mLastThermImage[point_raw_location.Y * irMatrixRawDataWidth + point_raw_location.X]), Brushes.Black, Brushes.White);
                }
                if (is_show_height_temp)
                {
                    // The device reports its max and min positions unrotated, so they pass through
                    // MatrixPoint as stored points do. The marker images are centred on them.
                    Point p = rawPointToShow(MatrixPoint(new Point(m_tempPoint.max_X, m_tempPoint.max_Y)));
                    g.DrawImage(bmpMaxTemp, p.X - bmpMaxTemp.Width / 2, p.Y - bmpMaxTemp.Height / 2);
                    p = rawPointToShow(MatrixPoint(new Point(m_tempPoint.min_X, m_tempPoint.min_Y)));
                    g.DrawImage(bmpMinTemp, p.X - bmpMinTemp.Width / 2, p.Y - bmpMinTemp.Height / 2);
                }
            }
            // showBit is still the box's Image and was drawn into in place, so the box has to be
            // told to repaint.
            pictureBox_display.Invalidate();

            // The scale: the frame's max and min with the unit, and the narrowed range on the
            // slider labels (the live range while nothing is narrowed). In the fixed range the
            // labels beside the scale keep the range and the live values go to the actual-temp
            // panels.
            float max = m_tempPoint.maxTemp;
            float min = m_tempPoint.minTemp;
            float adjust_max = is_temp_width ? lut_adjust_temp_max : max;
            float adjust_min = is_temp_width ? lut_adjust_temp_min : min;
            if (mainData.TempUnit != 1)
            {
                max = UnitConversion(1, max);
                min = UnitConversion(1, min);
                adjust_max = UnitConversion(1, adjust_max);
                adjust_min = UnitConversion(1, adjust_min);
            }
            // After conversion the min is kept 0.1 below the max, so a flat frame still shows two
            // distinct values.
            if (min >= max)
            {
                min = max - 0.1f;
            }
            if (is_fixed_temp_w)
            {
                label_lut_fixed_max.Text = max.ToString("0.0") + tempUnitStr;
                label_lut_fixed_min.Text = min.ToString("0.0") + tempUnitStr;
            }
            else
            {
                label_max_fixed.Text = max.ToString("0.0") + tempUnitStr;
                label_min_fixed.Text = min.ToString("0.0") + tempUnitStr;
                label_lut_adjust_max.Text = adjust_max.ToString("0.0");
                label_lut_adjust_min.Text = adjust_min.ToString("0.0");
            }

            // The alarm compares the device maximum with GfHighWarnTemp in °C, before the unit
            // conversion above. Each frame over the limit renews the warning time.
            // TryCancelWarning stops the sound once frames stay under it long enough.
            is_alarm = mainData.GbHighWarn && m_tempPoint.maxTemp > mainData.GfHighWarnTemp;
            if (is_alarm)
            {
                MakeWarnings();
            }
            else
            {
                TryCancelWarning();
            }

            // Each charted shape (left) and the same region mirrored onto the other half of the
            // frame (right), in °C; the chart timers convert them for display.
            for (int i = 0; i < arry_shape_len; i++)
            {
                SHAPE_COM shape = arry_shape[i];
                if (shape.shape_chart_flag <= 0)
                {
                    continue;
                }
                // Turned a quarter, the sensor's halves are the top and bottom of the frame.
                bool quarter = RotateAngle == 90 || RotateAngle == 270;
                // Mirrored across the vertical middle for 0 and 180 degrees (with width 256, X 10
                // becomes 245) and across the horizontal middle when turned a quarter.
                Point[] mirror = new Point[shape.points_len];
                for (int k = 0; k < shape.points_len; k++)
                {
                    mirror[k] = quarter ? new Point(shape.shape_points[k].X, irMatrixRawDataHeight - 1 - shape.shape_points[k].Y) : new Point(irMatrixRawDataWidth - 1 - shape.shape_points[k].X, shape.shape_points[k].Y);
                }
                if (shape.shape_type == (int)SHAPE_TYPE.M_RECT || shape.shape_type == (int)SHAPE_TYPE.M_ELIPSE)
                {
                    // Mirroring swaps left and right, so the rectangle and ellipse corners are
                    // reordered to keep point 0 top-left. (10,20) and (50,40) mirror to (245,20)
                    // and (205,40) and become (205,20) and (245,40).
                    Point corner = mirror[0];
                    mirror[0] = new Point(Math.Min(corner.X, mirror[1].X), Math.Min(corner.Y, mirror[1].Y));
                    mirror[1] = new Point(Math.Max(corner.X, mirror[1].X), Math.Max(corner.Y, mirror[1].Y));
                }
                ShapeTemp(shape.shape_type, shape.shape_points, shape.points_len, out float atemp_l, out float tmax_l, out float ctemp_l);
                ShapeTemp(shape.shape_type, mirror, shape.points_len, out float atemp_r, out float tmax_r, out float ctemp_r);
                // shape_chart_flag 1, 2 and 4 pick charts one, two and three. Other positive
                // values are computed but stored nowhere.
                switch (shape.shape_chart_flag)
                {
                    case 1:
                        chart_atemp_one_l = atemp_l; chart_tmax_one_l = tmax_l; chart_ctemp_one_l = ctemp_l;
                        chart_atemp_one_r = atemp_r; chart_tmax_one_r = tmax_r; chart_ctemp_one_r = ctemp_r;
                        break;
                    case 2:
                        chart_atemp_two_l = atemp_l; chart_tmax_two_l = tmax_l; chart_ctemp_two_l = ctemp_l;
                        chart_atemp_two_r = atemp_r; chart_tmax_two_r = tmax_r; chart_ctemp_two_r = ctemp_r;
                        break;
                    case 4:
                        chart_atemp_three_l = atemp_l; chart_tmax_three_l = tmax_l; chart_ctemp_three_l = ctemp_l;
                        chart_atemp_three_r = atemp_r; chart_tmax_three_r = tmax_r; chart_ctemp_three_r = ctemp_r;
                        break;
                }
            }

            // A picture is the shown image with its overlays at 640x480, the size the picture
            // list's thumbnails take.
            if (is_pictures)
            {
                // Cleared first, so one request gives one picture.
                is_pictures = false;
                // The name is the current time to the millisecond, so the names sort in time
                // order.
                string name = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff") + ".jpg";
                using (Bitmap picture = new Bitmap(videoWidth, videoHeight, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(picture))
                    {
                        // Only the image area at the margin is cut out of showBit, leaving the
                        // empty border behind, and it is stretched to videoWidth by videoHeight.
                        g.DrawImage(showBit, new Rectangle(0, 0, videoWidth, videoHeight), new Rectangle(margin.X, margin.Y, imgShowWidth, imgShowHeight), GraphicsUnit.Pixel);
                    }
                    picture.Save(System.IO.Path.Combine(mainData.PicPath, name), ImageFormat.Jpeg);
                }
                if (is_list_img)
                {
                    // Put first in img_files so the newest picture leads the list; then the list
                    // view and its page are refreshed.
                    img_files.Insert(0, name);
                    UpdateListView(panel_list_view, true, true);
                    UpdateViewPage();
                }
            }
            // Cleared only at the end, after everything that reads displayBuffer and the
            // temperature arrays, so in 2D the callback takes no new frame during the drawing.
            show_flag = false;
        }

        /// <summary>
        /// An unrotated raw point (a label, a measurement point, the device's max/min position)
        /// in the shown frame: the rotation first, then the flips, as the frame itself is turned.
        /// </summary>
        private Point MatrixPoint(Point point)
        {
            // RotatePoint's last argument picks the step: 1, 2 and 3 for 90, 180 and 270 degrees,
            // and 4 and 5 for the X and Y flips.
            switch (RotateAngle)
            {
                case 90:
                    point = MyMatrixVary.RotatePoint(point, irMatrixRawDataWidth, irMatrixRawDataHeight, 1);
                    break;
                case 180:
                    point = MyMatrixVary.RotatePoint(point, irMatrixRawDataWidth, irMatrixRawDataHeight, 2);
                    break;
                case 270:
                    point = MyMatrixVary.RotatePoint(point, irMatrixRawDataWidth, irMatrixRawDataHeight, 3);
                    break;
            }
            if (isXRoll)
            {
                point = MyMatrixVary.RotatePoint(point, irMatrixRawDataWidth, irMatrixRawDataHeight, 4);
            }
            if (isYRoll)
            {
                point = MyMatrixVary.RotatePoint(point, irMatrixRawDataWidth, irMatrixRawDataHeight, 5);
            }
            return point;
        }

        /// <summary>
        /// A temperature held in °C as shown: one decimal, in the chosen unit.
        /// </summary>
        private string TempText(float temp)
        {
            // A TempUnit of 1 keeps °C; any other unit converts through UnitConversion(1, ...).
            if (mainData.TempUnit != 1)
            {
                temp = UnitConversion(1, temp);
            }
            return temp.ToString("0.0") + tempUnitStr;
        }

        /// <summary>
        /// Draws a label's text at its top-left location (unrotated raw point); a selected label
        /// also gets its delete box just right of the text, where M_isContain looks for it.
        /// </summary>
        private void DrawLabel(Graphics g, LABEL_COM label, Point location, bool selected)
        {
            // The stored point passes through MatrixPoint and then rawPointToShow, so the label
            // follows the rotation and flips of the frame.
            Point p = rawPointToShow(MatrixPoint(location));
            using (Brush brush = new SolidBrush(label.label_color))
            {
                g.DrawString(label.label_str, label.label_font, brush, p);
            }
            if (selected)
            {
                DrawDeleteBox(g, p.X + label.label_width + 5, p.Y - 5);
            }
        }

        /// <summary>
        /// A 15 by 15 crossed delete box, as selected shapes have, with its top-left at x, y.
        /// </summary>
        private void DrawDeleteBox(Graphics g, int x, int y)
        {
            g.DrawRectangle(penSolidWhite, x, y, 15, 15);
            g.DrawRectangle(penSolidBlack_delete, x, y, 15, 15);
            g.DrawLine(penSolidBlack_delete, x, y, x + 15, y + 15);
            g.DrawLine(penSolidBlack_delete, x + 15, y, x, y + 15);
        }

        /// <summary>
        /// The average, maximum and centre temperature of a shape's area in the shown frame
        /// (raw-matrix points); the centre is the pixel in the middle of its bounding box.
        /// </summary>
        private void ShapeTemp(int shape_type, Point[] points, int len, out float atemp, out float tmax, out float ctemp)
        {
            // The bounding box of the first len points, used for the polygon scan and for the
            // centre pixel.
            Point min_p = points[0];
            Point max_p = points[0];
            for (int i = 1; i < len; i++)
            {
                min_p = new Point(Math.Min(min_p.X, points[i].X), Math.Min(min_p.Y, points[i].Y));
                max_p = new Point(Math.Max(max_p.X, points[i].X), Math.Max(max_p.Y, points[i].Y));
            }
            // pmax, pmin and tmin are needed by the MyShapeCompute calls but are not returned.
            Point pmax = new Point();
            Point pmin = new Point();
            float tmin = 0f;
            atemp = 0f;
            tmax = 0f;
            ctemp = 0f;
            switch (shape_type)
            {
                // Lines pass all len points and the width only.
                case (int)SHAPE_TYPE.M_LINE:
                    MyShapeCompute.getLineTemp(mLastThermImage, irMatrixRawDataWidth, points, len, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
                    break;
                case (int)SHAPE_TYPE.M_RECT:
                    MyShapeCompute.getRectTemp(mLastThermImage, irMatrixRawDataWidth, irMatrixRawDataHeight, points[0], points[1].X - points[0].X, points[1].Y - points[0].Y, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin, ref ctemp);
                    break;
                case (int)SHAPE_TYPE.M_ELIPSE:
                    MyShapeCompute.getEllipseTemp(mLastThermImage, irMatrixRawDataWidth, irMatrixRawDataHeight, points[0], points[1].X - points[0].X, points[1].Y - points[0].Y, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
                    break;
                case (int)SHAPE_TYPE.M_POLYGON:
                    MyShapeCompute.getPolygonTemp(mLastThermImage, irMatrixRawDataWidth, irMatrixRawDataHeight, points, min_p, max_p, ref atemp, ref pmax, ref tmax, ref pmin, ref tmin);
                    break;
            }
            // The centre is taken by integer halves of the box in the turned matrix; for (10,20)
            // to (50,40) it is pixel (30,30). It replaces any ctemp the rectangle call gave.
            ctemp = mLastThermImage[(min_p.Y + max_p.Y) / 2 * irMatrixRawDataWidth + (min_p.X + max_p.X) / 2];
        }
        private void MyDrawArrow(Graphics g, Color color)
        {
            AdjustableArrowCap bigArrow = new AdjustableArrowCap(6f, 6f, true);
            AdjustableArrowCap startArrow = new AdjustableArrowCap(5, 10f, true);
            Pen pen = new Pen(Color.Red, 4);
            pen.CustomStartCap = startArrow;
            pen.CustomEndCap = bigArrow;
            g.DrawLine(pen, 25, 5, 25, 100);
            // The pen keeps its own copies of the caps, so all three are released here.
            pen.Dispose();
            startArrow.Dispose();
            bigArrow.Dispose();
        }
        /// <summary>
        /// Stops the looping warning once no MakeWarnings call has come for GdSoundIntervalSeconds.
        /// With an interval of 3, the sound stops on the first call more than 3 s after the last
        /// warning. With the alarm switched off it stops on the first call.
        /// </summary>
        private void TryCancelWarning()
        {
            if (gbSoundWarningPlaying)
            {
                if ((DateTime.Now - gtsLastSound).TotalSeconds > mainData.GdSoundIntervalSeconds || !mainData.GbHighWarn)
                {
                    gbSoundWarningPlaying = false;
                    gWarningSound.Stop();
                }
            }
        }
        private void MakeWarnings()
        {
            // Every alarm frame moves gtsLastSound forward. The looping sound is started only when
            // it is not already playing, so it is not restarted on each frame.
            gtsLastSound = DateTime.Now;
            if (!gbSoundWarningPlaying)
            {
                gbSoundWarningPlaying = true;
                gWarningSound.PlayLooping();
            }
        }
        /// <summary>
        /// The quick palette panels 1 to 5 load palette indexes 0 to 4.
        /// </summary>
        private void panel_lut_3_Click(object sender, EventArgs e)
        {
            UpdateLut(2);
        }

        private void panel_lut_4_Click(object sender, EventArgs e)
        {
            UpdateLut(3);
        }

        private void panel_lut_5_Click(object sender, EventArgs e)
        {
            UpdateLut(4);
        }

        private void panel_lut_2_Click(object sender, EventArgs e)
        {
            UpdateLut(1);
        }
        private void label_pcb_Click(object sender, EventArgs e)
        {
            // Unlike the compared button, a second click here still calls CutoverFun, which clears
            // the drawing through ResetView.
            CutoverFun((int)FUN_MODEL.Leakage);
        }

        private void label_3d_Click(object sender, EventArgs e)
        {
            // CutoverFun ignores this while the 3D view is showing.
            CutoverFun((int)FUN_MODEL.heat_3d);
        }
        private void label_compared_Click(object sender, EventArgs e)
        {
            // The guard keeps a second click from clearing the shapes of the compared mode.
            if (m_fun_model != FUN_MODEL.Compared)
                CutoverFun((int)FUN_MODEL.Compared);
        }
        private void label_expert_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Switches to a mode: its label is highlighted, the rectangle and polygon tools (with
        /// their charts) belong to the compared and 3D modes, the leakage rectangle and exact
        /// censor to the leakage mode, and the 3D button works in the 3D mode only. Leaving the
        /// 3D mode leaves its 3D view. The drawing is cleared, so the shapes and charts of one
        /// mode do not carry into another.
        /// </summary>
        private void CutoverFun(int mode)
        {
            // Any change of mode first leaves the 3D view: the view is switched back and its alarm
            // timer stopped.
            if (is_show_3d)
            {
                if (mode == (int)FUN_MODEL.heat_3d)
                {
                    // Asking for the 3D mode while the 3D view shows keeps everything as it is,
                    // the drawing included.
                    return;
                }
                is_show_3d = false;
                SwitchVision(false);
                alert3DTimer.Stop();
            }
            // ResetView runs while m_fun_model still holds the old mode.
            ResetView();
            m_fun_model = (FUN_MODEL)mode;
            bool leakage = m_fun_model == FUN_MODEL.Leakage;
            label_pcb.Image = leakage ? Properties.Resources.select_but_min : null;
            label_compared.Image = m_fun_model == FUN_MODEL.Compared ? Properties.Resources.select_but_min : null;
            label_3d.Image = m_fun_model == FUN_MODEL.heat_3d ? Properties.Resources.select_but_min : null;
            label_but_add_rect.Enabled = !leakage;
            label_but_add_polygon.Enabled = !leakage;
            label_but_add_r.Enabled = leakage;
            panel_but_box.Enabled = leakage;
            // These tools are enabled in every mode.
            label_but_height_temp.Enabled = true;
            label_but_add_point.Enabled = true;
            label_but_pic.Enabled = true;
            label_but_reset.Enabled = true;
            label_but_remark.Enabled = true;
            panel_but_3d.BackgroundImage = m_fun_model == FUN_MODEL.heat_3d ? Properties.Resources.model_2d : Properties.Resources.prohibit_3d;
        }
        private void panel_lut_1_Click(object sender, EventArgs e)
        {
            UpdateLut(0);
        }
        /// <summary>
        /// Makes palette index (0 to 22, the order of comboBox1; 0 to 4 are the quick panels) the
        /// current one. Its table, 256 entries of R, G, B from cold to hot, is read from the
        /// embedded palettes.lut, where the 23 tables of 768 bytes follow one another, and goes
        /// into bgr_pixels in place, because the 3D grid holds the same array. The colour bar is
        /// drawn with the hot end on top and the quick panel of the palette is marked.
        /// </summary>
        private void UpdateLut(int index)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name is the assembly name followed by Resources.palettes.lut.
            using (System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Resources.palettes.lut"))
            {
                // Table i starts at i times the table size; with lut_byte of 768 bytes, index 3
                // starts at byte 2304.
                stream.Seek(index * lut_byte.Length, System.IO.SeekOrigin.Begin);
                stream.Read(lut_byte, 0, lut_byte.Length);
            }
            for (int i = 0; i < 256; i++)
            {
                // The file holds R, G, B in that order; bgr_pixels stores them by name, so the
                // mappings can write them out as B, G, R.
                bgr_pixels[i].r = lut_byte[i * 3];
                bgr_pixels[i].g = lut_byte[i * 3 + 1];
                bgr_pixels[i].b = lut_byte[i * 3 + 2];
                // Each palette entry fills a whole row of lut_bitmap, so the bitmap needs at least
                // 256 rows.
                for (int x = 0; x < lut_bitmap.Width; x++)
                {
                    lut_bitmap.SetPixel(x, 255 - i, Color.FromArgb(bgr_pixels[i].r, bgr_pixels[i].g, bgr_pixels[i].b));
                }
            }
            pictureBox_lut.Image = lut_bitmap;
            pictureBox_lut.Invalidate();
            // Palettes past the quick panels have no panel to mark or unmark, which the two index
            // checks allow for.
            if (lut_old_index < lut_panel_list.Count)
            {
                lut_panel_list[lut_old_index].BackgroundImage = null;
            }
            if (index < lut_panel_list.Count)
            {
                lut_panel_list[index].BackgroundImage = Properties.Resources.select_lut;
            }
            lut_old_index = index;
            gLut = index;
            // The list shows the palette in use too; it is set without its change event, which
            // would load the palette again.
            comboBox1.SelectedIndexChanged -= comboBox1_SelectedIndexChanged;
            comboBox1.SelectedIndex = index;
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
        }
        /// <summary>
        /// Hover images of the quick button.
        /// </summary>
        private void panel_but_fast_MouseEnter(object sender, EventArgs e)
        {
            panel_fast.BackgroundImage = Properties.Resources.fast_inquire_sel;
        }

        private void panel_but_fast_MouseLeave(object sender, EventArgs e)
        {
            panel_fast.BackgroundImage = Properties.Resources.fast_inquire;
        }
        /// <summary>
        /// The quick button switches the fixed range on and off as the M key does: only with the
        /// camera open and in Leakage mode.
        /// </summary>
        private void panel_but_fast_Click(object sender, EventArgs e)
        {
            if (is_open && m_fun_model == FUN_MODEL.Leakage)
            {
                Update_fixed_temp(is_fixed_temp_w);
            }
        }
        /// <summary>
        /// Exact censor on or off: in leakage mode the image is grey outside the shapes.
        /// </summary>
        private void panel_but_box_Click(object sender, EventArgs e)
        {
            is_exact_censor = !is_exact_censor;
            // panel_select_box shows the on state beside the button.
            panel_select_box.Visible = is_exact_censor;
        }

        private void panel_but_box_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel44, true);
        }

        private void panel_but_box_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel44, false);
        }
        /// <summary>
        /// Hover highlight shared by the tool buttons: select_but while the pointer is over,
        /// but_back otherwise.
        /// </summary>
        private void UpdateButBack(Panel panel, bool is_enter)
        {
            if (is_enter)
            {
                panel.BackgroundImage = Properties.Resources.select_but;
            }
            else
            {
                panel.BackgroundImage = Properties.Resources.but_back;
            }
        }
        private void label_but_height_temp_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel38, true);
        }
        private void label_but_height_temp_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel38, false);
        }
        private void label_but_height_temp_Click(object sender, EventArgs e)
        {
            // Toggles the max/min markers that UpdatePictureBox draws on each frame;
            // panel_select_height_temp shows the on state.
            is_show_height_temp = !is_show_height_temp;
            panel_select_height_temp.Visible = is_show_height_temp;
        }
        private void label_reset_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel41, true);
        }
        private void label_reset_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel41, false);
        }
        private void label_but_reset_Click(object sender, EventArgs e)
        {
            // Clears the drawing without changing the mode.
            ResetView();
        }
        private void label_but_pic_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel40, true);
        }
        private void label_but_pic_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel40, false);
        }
        private void label_but_remark_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel29, true);
        }
        private void label_but_remark_MouseLeave(object sender, EventArgs e)
        {
            UpdateButBack(panel29, false);
        }
        /// <summary>
        /// Arms the label tool: the next press on the image opens the label editor there.
        /// </summary>
        private void label_but_remark_Click(object sender, EventArgs e)
        {
            StartTool(DRAW_CODE.Label, curLabel);
        }
        private void label_but_Alert_MouseEnter(object sender, EventArgs e)
        {
            UpdateButBack(panel39, true);
        }
        private void label_but_Alert_MouseLeave(object sender, EventArgs e)
        {
            panel39.BackgroundImage = null;
        }
        /// <summary>
        /// The same switch as the A key; while the 3D view shows, its border flashing starts and
        /// stops with it.
        /// </summary>
        private void label_but_Alert_Click(object sender, EventArgs e)
        {
            mainData.GbHighWarn = !mainData.GbHighWarn;
            panel_select_but_Alert.Visible = mainData.GbHighWarn;
            if (is_show_3d)
            {
                alert3DTimer.Enabled = mainData.GbHighWarn;
            }
        }
        private void panel_lut_min_but_MouseDown(object sender, MouseEventArgs e)
        {
            // Arms the bottom handle and keeps the press Y; moves are measured from it.
            is_lut_min = true;
            lut_num = e.Y;
        }

        private void panel_lut_min_but_MouseMove(object sender, MouseEventArgs e)
        {
            if (is_lut_min)
            {
                // panel_lut_bottom holds the handle plus the cut below it, so panel_bottom_h is
                // the cut in pixels. Dragging up gives a negative change, which grows the cut.
                int panel_height_max = panel_lut_min.Height;
                int panel_bottom_h = panel_lut_bottom.Height - panel_height_max;
                int will_change_value = e.Y - lut_num;
                int next_height = 0;
                // The cut is capped so it cannot pass the top cut. With a 400 px scale and no top
                // cut (the top panel as tall as its handle), it may reach 400, the whole height.
                // Below 0 it stops at the bare handle.
                if (panel_bottom_h - will_change_value > panel_temp_show_height.Height - panel_lut_top.Height + panel_lut_max.Height)
                {
                    next_height = panel_temp_show_height.Height - panel_lut_top.Height + panel_lut_max.Height + panel_height_max;
                }
                else if (panel_bottom_h - will_change_value < 0)
                {
                    next_height = panel_height_max;
                }
                else
                {
                    next_height = panel_bottom_h - will_change_value + panel_height_max;
                }
                panel_lut_bottom.Height = next_height;
                if (is_fixed_temp_w)
                {
                    // The cut in raw steps is its share of fixedLen. 100 px of 400 with fixedLen
                    // 800 gives 200, so raw_temp_min becomes fixedStartRaw + 200.
                    int change_value_temp = (int)((fixedLen) * (next_height - panel_height_max) * 1.0f / panel_temp_show_height.Height);
                    raw_temp_min = fixedStartRaw + change_value_temp;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    // The raw bound is looked up as a temperature. raw_temp_min is then replaced
                    // by the raw value DevGetTempToRaw gives for that temperature less
                    // mainData.DevRegulate, and datalen_par_adjust is taken again from the new
                    // value.
                    UVCManage.DevGetTempTable(raw_temp_min, out float temp);
                    UVCManage.DevGetTempToRaw((temp - mainData.DevRegulate), out raw_temp_min, out int index, 0.1f);
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    if (mainData.TempUnit == 1)
                    {
                        // The label is held 0.1 under the max label's number in the shown unit, so
                        // the min label stays below the max label.
                        if (temp >= Convert.ToSingle(label_lut_adjust_max.Text))
                        {
                            temp = Convert.ToSingle(label_lut_adjust_max.Text) - 0.1f;
                        }
                        label_lut_adjust_min.Text = temp.ToString("0.0");
                    }
                    else
                    {
                        temp = UnitConversion(1, temp);
                        if (temp >= Convert.ToSingle(label_lut_adjust_max.Text))
                        {
                            temp = Convert.ToSingle(label_lut_adjust_max.Text) - 0.1f;
                        }
                        label_lut_adjust_min.Text = temp.ToString("0.0");
                    }
                }
                else
                {
                    // Without a fixed width, the cut is kept as a fraction of the scale height,
                    // which the frame callback reads on every frame. With 100 px over 400 px this
                    // is 0.25. The keys keep exact fractions but truncated heights, so it is held
                    // at 1 - temp_width_max: the two together never pass 1.
                    temp_width_min = Math.Min((next_height - panel_height_max) * 1.0f / panel_temp_show_height.Height, 1f - temp_width_max);
                    // In the 3D mode grid.UpdateGLPar is called again after the cut changes.
                    if (m_fun_model == FUN_MODEL.heat_3d)
                    {
                        grid.UpdateGLPar(mainData.TempWidthType, mainData.Temp_line_start, mainData.Temp_line_end, mainData.SmoothGrade3D);
                    }
                }
                
                // At the rest position the range returns to the full fixed start, and the handle
                // is held at its bare height. The label is reset only in fixed-width mode.
                if (panel_lut_bottom.Height <= panel_height_max)
                {
                    if (is_fixed_temp_w)
                    {
                        if (mainData.TempUnit == 1)
                        {
                            label_lut_adjust_min.Text = mainData.Fixed_temp_min.ToString("0.0");
                        }
                        else
                        {
                            label_lut_adjust_min.Text = UnitConversion(1, mainData.Fixed_temp_min).ToString("0.0");
                        }
                    }
                    raw_temp_min = fixedStartRaw;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    panel_lut_bottom.Height = panel_height_max;
                }
            }

        }

        private void panel_lut_min_but_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag; moves without a press do nothing.
            is_lut_min = false;
        }

        private void panel_lut_max_but_MouseDown(object sender, MouseEventArgs e)
        {
            is_lut_max = true;
            lut_num = e.Y;
        }

        private void panel_lut_max_but_MouseMove(object sender, MouseEventArgs e)
        {
            if (is_lut_max)
            {
                // Mirror of the bottom handle: panel_lut_top holds the handle plus the cut above
                // it, and dragging down grows it.
                int panel_height_max = panel_lut_max.Height;
                int panel_top_h = panel_lut_top.Height - panel_height_max;
                int will_change_value = e.Y - lut_num;
                int next_height = 0;
                // Capped at the space the bottom cut leaves, and at the bare handle at the other
                // end.
                if (panel_top_h + will_change_value > panel_temp_show_height.Height - panel_lut_bottom.Height + panel_lut_min.Height)
                {
                    next_height = panel_temp_show_height.Height - panel_lut_bottom.Height + panel_lut_min.Height + panel_height_max;
                }
                else if (panel_top_h + will_change_value < 0)
                {
                    next_height = panel_height_max;
                }
                else
                {
                    next_height = panel_top_h + will_change_value + panel_height_max;
                }
                panel_lut_top.Height = next_height;
                if (is_fixed_temp_w)
                {
                    // The cut's share of fixedLen comes off fixedEndRaw: 40 px of 400 with
                    // fixedLen 800 lowers raw_temp_max by 80.
                    int change_value_temp = (int)((fixedLen) * (next_height - panel_height_max) * 1.0f / panel_temp_show_height.Height);
                    raw_temp_max = fixedEndRaw - change_value_temp;
                    // Moved through the device table the same way as the lower bound, then
                    // datalen_par_adjust is taken again.
                    UVCManage.DevGetTempTable(raw_temp_max, out float temp);
                    UVCManage.DevGetTempToRaw((temp - mainData.DevRegulate), out raw_temp_max, out int index, 0.1f);
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    if (mainData.TempUnit == 1)
                    {
                        // Held 0.1 above the min label's number in the shown unit.
                        if (temp <= Convert.ToSingle(label_lut_adjust_min.Text))
                        {
                            temp = Convert.ToSingle(label_lut_adjust_min.Text) + 0.1f;
                        }
                        label_lut_adjust_max.Text = temp.ToString("0.0");
                    }
                    else
                    {
                        temp = UnitConversion(1, temp);
                        if (temp <= Convert.ToSingle(label_lut_adjust_min.Text))
                        {
                            temp = Convert.ToSingle(label_lut_adjust_min.Text) + 0.1f;
                        }
                        label_lut_adjust_max.Text = temp.ToString("0.0");
                    }
                }
                else
                {
                    // Kept as a fraction of the scale height, like temp_width_min, and held at
                    // 1 - temp_width_min so that the two never pass 1.
                    temp_width_max = Math.Min((next_height - panel_height_max) * 1.0f / panel_temp_show_height.Height, 1f - temp_width_min);
                    if (m_fun_model == FUN_MODEL.heat_3d)
                    {
                        grid.UpdateGLPar(mainData.TempWidthType, mainData.Temp_line_start, mainData.Temp_line_end, mainData.SmoothGrade3D);
                    }
                }
                // Back at rest, the upper bound returns to fixedEndRaw and, in the fixed range,
                // the label to Fixed_temp_max.
                if (panel_lut_top.Height <= panel_height_max)
                {
                    if (is_fixed_temp_w)
                    {
                        if (mainData.TempUnit == 1)
                        {
                            label_lut_adjust_max.Text = mainData.Fixed_temp_max.ToString("0.0");
                        }
                        else
                        {
                            label_lut_adjust_max.Text = UnitConversion(1, mainData.Fixed_temp_max).ToString("0.0");
                        }
                    }
                    raw_temp_max = fixedEndRaw;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    panel_lut_top.Height = panel_height_max;
                }
            }
        }

        private void panel_lut_max_but_MouseUp(object sender, MouseEventArgs e)
        {
            is_lut_max = false;
        }

        private void pictureBox_lut_MouseDown(object sender, MouseEventArgs e)
        {
            // Arms the bar drag. lut_num is the press Y, the same field the handle drags read, so
            // the synthetic events below measure from it.
            is_lut_pic = true;
            lut_num = e.Y;
        }
        /// <summary>
        /// Dragging the colour bar moves both bounds by the same travel, as far as the bound
        /// nearer its end of the scale can go. Each bound moves as its handle's drag moves it,
        /// the one that makes room first, so the range keeps its width in free and fixed mode.
        /// </summary>
        private void pictureBox_lut_MouseMove(object sender, MouseEventArgs e)
        {
            if (is_lut_pic)
            {
                // The travel is clamped to what both cuts allow: down by no more than the bottom
                // cut, up by no more than the top cut. With a top cut of 30 and a bottom cut of
                // 50, a drag of 80 down moves by 50.
                int change = Math.Max(panel_lut_max.Height - panel_lut_top.Height, Math.Min(e.Y - lut_num, panel_lut_bottom.Height - panel_lut_min.Height));
                if (change == 0)
                {
                    return;
                }
                // The synthetic event sits at lut_num + change, so each handle handler sees
                // exactly change as its travel.
                MouseEventArgs move = new MouseEventArgs(e.Button, 0, e.X, lut_num + change, 0);
                // Both handle flags are raised only for these two calls, since the handlers do
                // nothing without them, and are lowered again after.
                is_lut_min = true;
                is_lut_max = true;
                // Moving down, the bottom cut shrinks first so the top cut has room to grow;
                // moving up, the top cut shrinks first.
                if (change > 0)
                {
                    panel_lut_min_but_MouseMove(sender, move);
                    panel_lut_max_but_MouseMove(sender, move);
                }
                else
                {
                    panel_lut_max_but_MouseMove(sender, move);
                    panel_lut_min_but_MouseMove(sender, move);
                }
                is_lut_min = false;
                is_lut_max = false;
            }
        }
        private void pictureBox_lut_MouseUp(object sender, MouseEventArgs e)
        {
            is_lut_pic = false;
        }
    }
}
