/*
 * Draws the user's measurement regions and outlined text over the displayed image, records new
 * regions and text labels, and opens up to three trend-chart windows fed by timers. When a region
 * is added, each picked point is mapped from display coordinates to the raw data grid, clamped,
 * and stored in arry_shape, with a matching record in arry_shape_video, at slot arry_shape_len,
 * which grows by one. In the Compared mode, and in heat_3d mode without the 3D view, adding a
 * region also calls ShowComparedForm. That call takes a free bit from the chart_flag bitmask and a
 * free one of three form and timer slots, and the bit is kept as the region's shape_chart_flag.
 * ToMyCloseChart and the slot-1 timer handler later empty those slots. DrawShapeAll writes each
 * shape's display points into the shared m_shapes_show field before drawing, so that field holds
 * the last shape drawn.
 */
using System;
using System.Windows.Forms;
using SharpGL;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using SharpGL.SceneGraph;
using static PCBDiagnose.UVCManage;
using Accord.Video.FFMPEG;
using System.Timers;
using System.Windows.Forms.DataVisualization.Charting;
using FTPClient;
using System.Net.Sockets;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        #region 绘制矩形 线条 文字 标签 热区块码采样点（全局，主动数据，数据靠近）

        /// <summary>
        /// Draws one shape, picked by its integer shape_type. If is_select is true it also draws
        /// resize grips, and for rectangles, lines and closed polygons a delete box. is_raw_point
        /// says whether shape_points are raw-grid coordinates, which rawShapeToShow converts to
        /// display coordinates, or are already display coordinates. Each outline is drawn twice at
        /// the same spot, first with the white pen and then with the black one. Shape types outside
        /// the four cases draw nothing.
        /// </summary>
        private void DrawShapeAll(SHAPE_COM shape, Graphics graphics, bool is_select, bool is_raw_point)
        {
            //抗锯齿初始化
            graphics.InterpolationMode = InterpolationMode.High;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;

            //画形状
            switch (shape.shape_type)
            {
                // Rectangle: point 0 is taken as the top-left corner and point 1 as the
                // bottom-right, so width and height are point 1 minus point 0.
                case (int)SHAPE_TYPE.M_RECT:
                    // m_shapes_show is a shared field, and it is replaced here even when the
                    // point-count check below then draws nothing.
                    if (is_raw_point)
                    {
                        m_shapes_show = rawShapeToShow(shape.shape_points);
                    }
                    else
                    {
                        m_shapes_show = shape.shape_points;
                    }
                    // Needs both corner points; with fewer the shape is skipped but m_shapes_show
                    // still holds its points.
                    if (shape.points_len >= 2)
                    {
                        if (is_select)//画选择框的抓点点
                        {
                            // Each corner gets an L-shaped bracket 3 px outside the box with arms
                            // 13 px long. For example, a top-left corner at (100,50) gives a
                            // vertical stroke from (97,60) to (97,46) and a horizontal one from
                            // (97,46) to (110,46).
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X - 3, m_shapes_show[0].Y + 10, m_shapes_show[0].X - 3, m_shapes_show[0].Y - 4);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X - 3, m_shapes_show[0].Y - 4, m_shapes_show[0].X + 10, m_shapes_show[0].Y - 4);

                            // The edge-midpoint grip is a pair of 10 px strokes centred on the
                            // edge. The centre is point0.X plus half the width, found with >>1;
                            // with corners (100,50) and (200,130) it is 100 + (100>>1) = 150, so
                            // the strokes run from x 145 to 155 at y 47 and y 52.
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[0].Y - 3, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[0].Y - 3);//top
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[0].Y + 2, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[0].Y + 2);//bottom

                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X - 10, m_shapes_show[0].Y - 3, m_shapes_show[1].X + 3, m_shapes_show[0].Y - 3);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X + 3, m_shapes_show[0].Y - 3, m_shapes_show[1].X + 3, m_shapes_show[0].Y + 10);

                            // Right-edge grip: vertical strokes at X+3 and X-2, centred at half
                            // the height. With the corners above the centre is 50 + (80>>1) = 90,
                            // so they span y 85 to 95.
                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X + 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[1].X + 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);//right
                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X - 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[1].X - 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X + 3, m_shapes_show[1].Y - 10, m_shapes_show[1].X + 3, m_shapes_show[1].Y + 3);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X + 3, m_shapes_show[1].Y + 3, m_shapes_show[1].X - 10, m_shapes_show[1].Y + 3);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[1].Y - 2, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[1].Y - 2);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[1].Y + 3, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[1].Y + 3);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + 10, m_shapes_show[1].Y + 3, m_shapes_show[0].X - 3, m_shapes_show[1].Y + 3);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X - 3, m_shapes_show[1].Y + 3, m_shapes_show[0].X - 3, m_shapes_show[1].Y - 10);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[0].X + 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);//left
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X - 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[0].X - 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);//left
                                                                                                                                                                                                                                                     //画删除按钮
                            graphics.DrawRectangle(penSolidWhite, m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5, 15, 15);
                            // Delete box: a 15x15 square with an X through it, placed 5 px right
                            // of the right edge and 5 px above the top. With a right edge of 200
                            // and a top of 50 it spans (205,45) to (220,60). The white pass and
                            // the delete-pen pass share the same geometry.
                            graphics.DrawRectangle(penSolidBlack_delete, m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5, 15, 15);
                            graphics.DrawLine(penSolidWhite, m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5, m_shapes_show[1].X + 5 + 15, m_shapes_show[0].Y - 5 + 15);
                            graphics.DrawLine(penSolidBlack_delete, m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5, m_shapes_show[1].X + 5 + 15, m_shapes_show[0].Y - 5 + 15);
                            graphics.DrawLine(penSolidWhite, m_shapes_show[1].X + 5 + 15, m_shapes_show[0].Y - 5, m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5 + 15);
                            graphics.DrawLine(penSolidBlack_delete, m_shapes_show[1].X + 5 + 15, m_shapes_show[0].Y - 5, m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5 + 15);
                        }
                        else if (((m_fun_model == FUN_MODEL.Compared) || (m_fun_model == FUN_MODEL.heat_3d)) && is_raw_point)
                        {
                            // Name tag "#"+shape_name, placed under the spot the delete box takes
                            // when selected (y is top - 5 + 18). It is drawn only for unselected
                            // shapes given in raw coordinates in the Compared and heat_3d modes.
                            M_DarwString(graphics, tempTextFont, new Point(m_shapes_show[1].X + 5, m_shapes_show[0].Y - 5 + 18), "#" + shape.shape_name, Brushes.Black, Brushes.White);
                        }

                        // In Leakage mode with is_exact_censor set, the only rectangle whose
                        // outline is drawn is the one equal to draw_shape. In every other case the
                        // outline is always drawn.
                        if (!(is_exact_censor && (m_fun_model == FUN_MODEL.Leakage)) || draw_shape.Equals(shape))
                        {
                            graphics.DrawRectangle(penSolidWhite, m_shapes_show[0].X, m_shapes_show[0].Y, m_shapes_show[1].X - m_shapes_show[0].X, m_shapes_show[1].Y - m_shapes_show[0].Y);
                            graphics.DrawRectangle(penSolidBlack, m_shapes_show[0].X, m_shapes_show[0].Y, m_shapes_show[1].X - m_shapes_show[0].X, m_shapes_show[1].Y - m_shapes_show[0].Y);
                        }
                    }
                    break;
                // Ellipse: the two points bound its box exactly as for the rectangle.
                case (int)SHAPE_TYPE.M_ELIPSE:
                    if (is_raw_point)
                    {
                        m_shapes_show = rawShapeToShow(shape.shape_points);
                    }
                    else
                    {
                        m_shapes_show = shape.shape_points;
                    }
                    if (shape.points_len >= 2)
                    {
                        if (is_select)//画选择框的抓点点
                        {
                            // Only the four edge-midpoint grips are drawn; an ellipse gets no
                            // corner brackets, no delete box and no name tag.
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[0].Y - 3, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[0].Y - 3);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[0].Y + 2, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[0].Y + 2);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X + 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[1].X + 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[1].X - 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[1].X - 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[1].Y - 2, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[1].Y - 2);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) - 5, m_shapes_show[1].Y + 3, m_shapes_show[0].X + ((m_shapes_show[1].X - m_shapes_show[0].X) >> 1) + 5, m_shapes_show[1].Y + 3);

                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X + 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[0].X + 2, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);
                            graphics.DrawLine(pen_Stretch, m_shapes_show[0].X - 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) - 5, m_shapes_show[0].X - 3, m_shapes_show[0].Y + ((m_shapes_show[1].Y - m_shapes_show[0].Y) >> 1) + 5);
                        }

                        // DrawEllipse gets the top-left corner and a width and height taken as
                        // point 1 minus point 0.
                        graphics.DrawEllipse(penSolidWhite, m_shapes_show[0].X, m_shapes_show[0].Y, m_shapes_show[1].X - m_shapes_show[0].X, m_shapes_show[1].Y - m_shapes_show[0].Y);
                        graphics.DrawEllipse(penSolidBlack, m_shapes_show[0].X, m_shapes_show[0].Y, m_shapes_show[1].X - m_shapes_show[0].X, m_shapes_show[1].Y - m_shapes_show[0].Y);
                    }
                    break;
                // Polyline: m_shapes_show is set only after the two-point check, so a line with
                // fewer points leaves the field unchanged.
                case (int)SHAPE_TYPE.M_LINE:
                    if (shape.points_len >= 2)
                    {
                        if (is_raw_point)
                        {
                            m_shapes_show = rawShapeToShow(shape.shape_points);
                        }
                        else
                        {
                            m_shapes_show = shape.shape_points;
                        }
                        if (is_select)
                        {
                            // Every vertex gets a 10x10 grip square centred on it, from X-5 to
                            // X+5.
                            for (int i = 0; i < shape.points_len; i++)
                            {
                                graphics.DrawRectangle(pen_Stretch, m_shapes_show[i].X - 5, m_shapes_show[i].Y - 5, 10, 10);
                            }
                            //画删除按钮
                            Point p2 = calculationPosition(m_shapes_show[shape.points_len - 2], m_shapes_show[shape.points_len - 1], 5, 8);

                            // The delete box sits at p2, which calculationPosition derives from
                            // the last two vertices with arguments 5 and 8. The square spans p2-7
                            // to p2+8, and its diagonals run from p2-7 to p2+7.
                            graphics.DrawRectangle(penSolidWhite, p2.X - 7, p2.Y - 7, 15, 15);
                            graphics.DrawRectangle(penSolidBlack_delete, p2.X - 7, p2.Y - 7, 15, 15);
                            graphics.DrawLine(penSolidWhite, p2.X - 7, p2.Y - 7, p2.X + 7, p2.Y + 7);
                            graphics.DrawLine(penSolidBlack_delete, p2.X - 7, p2.Y - 7, p2.X + 7, p2.Y + 7);
                            graphics.DrawLine(penSolidWhite, p2.X + 7, p2.Y - 7, p2.X - 7, p2.Y + 7);
                            graphics.DrawLine(penSolidBlack_delete, p2.X + 7, p2.Y - 7, p2.X - 7, p2.Y + 7);
                        }
                        // Copies exactly points_len vertices into a new array, because DrawLines
                        // draws every element of the array it is given.
                        System.Drawing.Point[] p = new Point[shape.points_len];
                        for (int i = 0; i < shape.points_len; i++)
                        {
                            p[i].X = m_shapes_show[i].X;
                            p[i].Y = m_shapes_show[i].Y;
                        }

                        graphics.DrawLines(penSolidWhite, p);
                        graphics.DrawLines(penSolidBlack, p);

                    }
                    break;
                case (int)SHAPE_TYPE.M_POLYGON:
                    // A polygon with fewer than three points is not closed yet and is drawn as an
                    // open polyline.
                    if (shape.points_len < 3)//未封相闭    
                    {
                        // Two points give one segment; with zero or one point nothing is drawn and
                        // m_shapes_show is left as it was.
                        if (shape.points_len > 1)
                        {
                            if (is_raw_point)
                            {
                                m_shapes_show = rawShapeToShow(shape.shape_points);
                            }
                            else
                            {
                                m_shapes_show = shape.shape_points;
                            }
                            System.Drawing.Point[] p = new Point[shape.points_len];
                            for (int i = 0; i < shape.points_len; i++)
                            {
                                p[i].X = m_shapes_show[i].X;
                                p[i].Y = m_shapes_show[i].Y;
                            }
                            graphics.DrawLines(penSolidWhite, p);
                            graphics.DrawLines(penSolidBlack, p);
                        }
                    }
                    else
                    {
                        if (is_raw_point)
                        {
                            m_shapes_show = rawShapeToShow(shape.shape_points);
                        }
                        else
                        {
                            m_shapes_show = shape.shape_points;
                        }
                        // p2 is computed before the selection test because both the delete box and
                        // the name tag use it.
                        Point p2 = calculationPosition(m_shapes_show[shape.points_len - 2], m_shapes_show[shape.points_len - 1], 5, 8);
                        if (is_select)
                        {
                            // Vertex grips, 10x10 squares, drawn the same way as for the polyline.
                            for (int i = 0; i < shape.points_len; i++)
                            {
                                graphics.DrawRectangle(pen_Stretch, m_shapes_show[i].X - 5, m_shapes_show[i].Y - 5, 10, 10);
                            }
                            graphics.DrawRectangle(penSolidWhite, p2.X - 7, p2.Y - 7, 15, 15);
                            graphics.DrawRectangle(penSolidBlack_delete, p2.X - 7, p2.Y - 7, 15, 15);
                            graphics.DrawLine(penSolidWhite, p2.X - 7, p2.Y - 7, p2.X + 7, p2.Y + 7);
                            graphics.DrawLine(penSolidBlack_delete, p2.X - 7, p2.Y - 7, p2.X + 7, p2.Y + 7);
                            graphics.DrawLine(penSolidWhite, p2.X + 7, p2.Y - 7, p2.X - 7, p2.Y + 7);
                            graphics.DrawLine(penSolidBlack_delete, p2.X + 7, p2.Y - 7, p2.X - 7, p2.Y + 7);
                        }
                        else if (((m_fun_model == FUN_MODEL.Compared) || (m_fun_model == FUN_MODEL.heat_3d)) && is_raw_point)
                        {
                            // Drawn for the same unselected, raw-coordinate Compared and heat_3d
                            // case as the rectangle tag, with its origin at the corner where the
                            // delete box would start.
                            M_DarwString(graphics, tempTextFont, new Point(p2.X - 7, p2.Y - 7), "#" + shape.shape_name, Brushes.Black, Brushes.White);
                        }
                        // Copies points_len vertices; DrawPolygon then joins the last vertex back
                        // to the first to close the shape.
                        Point[] p = new Point[shape.points_len];
                        for (int i = 0; i < shape.points_len; i++)
                        {
                            p[i].X = m_shapes_show[i].X;
                            p[i].Y = m_shapes_show[i].Y;
                        }
                        graphics.DrawPolygon(penSolidWhite, p);
                        graphics.DrawPolygon(penSolidBlack, p);
                    }
                    break;
            }
        }


        /// <summary>
        /// 获取标签的位置
        /// </summary>
        /// <param name="size"></param>
        /// <param name="space"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private Point M_DarwStringPoint(SizeF size, int space, Point point)
        {
            // Places a text box of the given size near point, on the lower-right by default. It
            // moves to the left or above when the box would pass imgShowWidth or imgShowHeight.
            Point p_string = new Point(0, 0);
            // The right and bottom overflow tests add a fixed 12 px, except the corner test's
            // height part, which adds space. Example: a 640x480 area, point (600,100), size 80x20,
            // space 10 gives 600+12+80=692 > 640 but 100+10+20=130 ≤ 480, so the second branch
            // returns (600-10-80, 100+10) = (510,110).
            if (point.X + 12 + size.Width > imgShowWidth && point.Y + space + size.Height > imgShowHeight)
            {
                p_string = new Point(point.X - space - (int)size.Width, point.Y - space - (int)size.Height);
            }
            else if (point.X + 12 + size.Width > imgShowWidth)
            {
                p_string = new Point(point.X - space - (int)size.Width, point.Y + space);
            }
            else if (point.Y + 12 + size.Height > imgShowHeight)
            {
                p_string = new Point(point.X + space, point.Y - space - (int)size.Height);
            }
            else
            {
                p_string = new Point(point.X + space, point.Y + space);
            }
            return p_string;
        }

        /// <summary>
        /// 在图像显示区域上画出带抗锯齿的增强文字
        /// </summary>
        /// <param name="g">需要画到的Graphics画布</param>
        /// <param name="font">需要画的字体特性</param>
        /// <param name="point">字体打印的起始点，注意此起始点是当图像显示大小区域内image_display图像左上角为原始点（0,0）的坐标系统</param>
        /// <param name="text">需要显示的文字字符串</param>
        /// <param name="bru_outer">需要描边的颜色</param>
        /// <param name="bru_fill">需要充满中间字体颜色的画刷</param>
        private void M_DarwString(Graphics g, Font font, Point point, string text, Brush bru_outer, Brush bru_fill)
        {
            // These settings stay on the Graphics object after the call, so later drawing on the
            // same g uses them too.
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            // Draws the outline colour four times, one pixel left, right, up and down of the
            // original position, then the fill colour on top at the original position. The offsets
            // trace (x-1,y), (x+1,y), (x,y-1), (x,y+1) and back to (x,y). Point is a struct, so
            // the caller's point is not moved.
            point.Offset(-1, 0);
            g.DrawString(text, font, bru_outer, point);
            point.Offset(2, 0);
            g.DrawString(text, font, bru_outer, point);
            point.Offset(-1, -1);
            g.DrawString(text, font, bru_outer, point);
            point.Offset(0, 2);
            g.DrawString(text, font, bru_outer, point);
            point.Offset(0, -1);
            g.DrawString(text, font, bru_fill, point);
        }

        /// <summary>
        /// 添加形状进标准区
        /// </summary>
        /// <param name="s_type"></param>
        /// <param name="points"></param>
        private void AddShape(int s_type, M_POINT[] points)
        {

            // Slots 0 to 2 are used; the call returns without change once arry_shape_len is 3 or
            // more, and a fourth shape is dropped silently.
            if (arry_shape_len > 2)
                return;   //目前只能监控3个区域
            int tempX, tempY;
            SHAPE_COM tempStandShape = new SHAPE_COM();
            SHAPE_COM temp_shape_video = new SHAPE_COM();
            // tempPoint receives the converted raw-grid points. temp_video_point has the same
            // length but this method never writes it, so it stays at all zeros.
            System.Drawing.Point[] tempPoint = new Point[points.Length]; //将points点集转换为坐标点集
            System.Drawing.Point[] temp_video_point = new Point[points.Length];
            int tempMaxX = 0, tempMaxY = 0, tempMinX = 0, tempMinY = 0;
            System.Drawing.Point tempMaxP;
            System.Drawing.Point tempMinP;
            // The loop runs m_show_point_len times, not points.Length, so points must hold at
            // least m_show_point_len points.
            for (int i = 0; i < m_show_point_len; i++)
            {

                // Maps a point in pictureBox coordinates to the raw grid. It first removes the
                // margin left when the image is centred in the box, then scales by raw size over
                // shown size. Example: a box 800 wide, imgShowWidth 640, raw width 256: margin 80,
                // so X 400 becomes (400-80)*(256/640) = 128.
                tempX = (int)((points[i].X - ((pictureBox_display.Width - imgShowWidth) / 2f)) * ((float)irMatrixRawDataWidth / imgShowWidth));
                tempY = (int)((points[i].Y - ((pictureBox_display.Height - imgShowHeight) / 2f)) * ((float)irMatrixRawDataHeight / imgShowHeight));
                // The int cast truncates toward zero, and these clamps then hold each coordinate
                // within 0 to raw width or height minus 1, so points picked in the margin land on
                // the image edge.
                if (tempX < 0)
                {
                    tempX = 0;
                }
                if (tempX > (irMatrixRawDataWidth - 1))
                {
                    tempX = irMatrixRawDataWidth - 1;
                }
                if (tempY < 0)
                {
                    tempY = 0;
                }
                if (tempY > (irMatrixRawDataHeight - 1))
                {
                    tempY = irMatrixRawDataHeight - 1;
                }
                // The first point seeds the bounding box, and later points only widen it; max_p
                // and min_p store the box.
                if (i == 0)
                {
                    tempMaxX = tempX;
                    tempMinX = tempX;
                    tempMaxY = tempY;
                    tempMinY = tempY;
                }
                else
                {
                    if (tempX < tempMinX)
                    {
                        tempMinX = tempX;
                    }
                    if (tempX > tempMaxX)
                    {
                        tempMaxX = tempX;
                    }
                    if (tempY < tempMinY)
                    {
                        tempMinY = tempY;
                    }
                    if (tempY > tempMaxY)
                    {
                        tempMaxY = tempY;
                    }
                }
                tempPoint[i].X = tempX;
                tempPoint[i].Y = tempY;
            }
            tempMaxP = new System.Drawing.Point(tempMaxX, tempMaxY);
            tempMinP = new System.Drawing.Point(tempMinX, tempMinY);

            // The first shape is named 1, and each later one gets the previous slot's name plus
            // one, so names come from the last stored shape rather than from the count.
            if (arry_shape_len == 0)
            {
                tempStandShape.shape_name = arry_shape_len + 1;

                temp_shape_video.shape_name = arry_shape_len + 1;
            }
            else
            {
                tempStandShape.shape_name = arry_shape[arry_shape_len - 1].shape_name + 1;

                temp_shape_video.shape_name = arry_shape[arry_shape_len - 1].shape_name + 1;
            }
            // shape_index is the 1-based slot position, which can differ from shape_name.
            tempStandShape.shape_index = arry_shape_len + 1;
            tempStandShape.shape_type = s_type;
            tempStandShape.shape_points = tempPoint;
            tempStandShape.shape_is_draw = true;    //默认新建的形状显示
            tempStandShape.shape_is_calculate = true;
            tempStandShape.points_len = m_show_point_len;
            tempStandShape.max_p = tempMaxP;
            tempStandShape.min_p = tempMinP;
            tempStandShape.shape_is_exact = is_exact_censor;
            tempStandShape.shape_chart_flag = -1;
            temp_shape_video.shape_index = arry_shape_len + 1;
            temp_shape_video.shape_type = s_type;
            // The video record gets the zeroed point array and the same type, count and bounding
            // box. Its shape_chart_flag is not set here.
            temp_shape_video.shape_points = temp_video_point;
            temp_shape_video.shape_is_draw = true;    //默认新建的形状显示
            temp_shape_video.shape_is_calculate = true;
            temp_shape_video.points_len = m_show_point_len;
            temp_shape_video.max_p = tempMaxP;
            temp_shape_video.min_p = tempMinP;
            temp_shape_video.shape_is_exact = is_exact_censor;
            // The video record is stored before any chart window is opened, whereas the standard
            // record waits below.
            arry_shape_video[arry_shape_len] = temp_shape_video;
            // Compared mode asks for chart type 2, and heat_3d without the 3D view asks for type
            // 1. The bit returned by ShowComparedForm replaces the -1 default, so shape_chart_flag
            // ties this shape to its chart form.
            if (m_fun_model == FUN_MODEL.Compared)
            {
                tempStandShape.shape_chart_flag = ShowComparedForm(tempStandShape.shape_name, 2);
            }
            if ((m_fun_model == FUN_MODEL.heat_3d) && !is_show_3d)
            {
                tempStandShape.shape_chart_flag = ShowComparedForm(tempStandShape.shape_name, 1);
            }

            // Stored only after the chart call so the saved copy holds the final shape_chart_flag.
            arry_shape[arry_shape_len] = tempStandShape;
            // Called while arry_shape_len still points at the new slot, passing both arrays; the
            // count is raised only afterwards.
            VideoReductionShape(arry_shape_video, arry_shape, arry_shape_len);
            arry_shape_len++;
        }


        /// <summary>
        /// 添加形状进标准区
        /// </summary>
        /// <param name="s_type"></param>
        /// <param name="pts"></param>
        /// <param name="len"></param>
        private void AddShape(int s_type, System.Drawing.Point[] pts, int len)
        {
            // Same three-slot cap as the other overload.
            if (arry_shape_len > 2)
                return;   //目前只能监控3个区域
            int tempX, tempY;
            SHAPE_COM tempStandShape = new SHAPE_COM();
            SHAPE_COM temp_shape_video = new SHAPE_COM();
            System.Drawing.Point[] tempPoint = new Point[len]; //将pOINTs点集转换为坐标点集
            System.Drawing.Point[] temp_video_point = new Point[len];
            int tempMaxX = 0, tempMaxY = 0, tempMinX = 0, tempMinY = 0;
            System.Drawing.Point tempMaxP;
            System.Drawing.Point tempMinP;
            // Unlike the other overload, the count comes from len, and pts must hold at least len
            // points.
            for (int i = 0; i < len; i++)
            {

                // These points are already relative to the shown image, so no centring margin is
                // removed and only scaling applies. Example: X 320 with imgShowWidth 640 and raw
                // width 256 gives 320*0.4 = 128.
                tempX = (int)(pts[i].X * ((float)irMatrixRawDataWidth / imgShowWidth));
                tempY = (int)(pts[i].Y * ((float)irMatrixRawDataHeight / imgShowHeight));
                // The clamps keep each coordinate inside the raw grid, as in the other overload.
                if (tempX < 0)
                {
                    tempX = 0;
                }
                if (tempX > (irMatrixRawDataWidth - 1))
                {
                    tempX = irMatrixRawDataWidth - 1;
                }
                if (tempY < 0)
                {
                    tempY = 0;
                }
                if (tempY > (irMatrixRawDataHeight - 1))
                {
                    tempY = irMatrixRawDataHeight - 1;
                }
                if (i == 0)
                {
                    tempMaxX = tempX;
                    tempMinX = tempX;
                    tempMaxY = tempY;
                    tempMinY = tempY;
                }
                else
                {
                    if (tempX < tempMinX)
                    {
                        tempMinX = tempX;
                    }
                    if (tempX > tempMaxX)
                    {
                        tempMaxX = tempX;
                    }
                    if (tempY < tempMinY)
                    {
                        tempMinY = tempY;
                    }
                    if (tempY > tempMaxY)
                    {
                        tempMaxY = tempY;
                    }
                }

                tempPoint[i].X = tempX;
                tempPoint[i].Y = tempY;
            }
            tempMaxP = new System.Drawing.Point(tempMaxX, tempMaxY);
            tempMinP = new System.Drawing.Point(tempMinX, tempMinY);

            // Naming and the rest of the record set-up match the other overload, with len as the
            // point count.
            if (arry_shape_len == 0)
            {
                tempStandShape.shape_name = arry_shape_len + 1;

                temp_shape_video.shape_name = arry_shape_len + 1;
            }
            else
            {
                tempStandShape.shape_name = arry_shape[arry_shape_len - 1].shape_name + 1;

                temp_shape_video.shape_name = arry_shape[arry_shape_len - 1].shape_name + 1;
            }
            tempStandShape.shape_index = arry_shape_len + 1;
            tempStandShape.shape_type = s_type;
            tempStandShape.shape_points = tempPoint;
            tempStandShape.shape_is_draw = true;    //默认新建的形状显示
            tempStandShape.shape_is_calculate = true;
            tempStandShape.points_len = len;
            tempStandShape.max_p = tempMaxP;
            tempStandShape.min_p = tempMinP;
            tempStandShape.shape_is_exact = is_exact_censor;
            tempStandShape.shape_chart_flag = -1;

            temp_shape_video.shape_index = arry_shape_len + 1;
            temp_shape_video.shape_type = s_type;
            temp_shape_video.shape_points = temp_video_point;
            temp_shape_video.shape_is_draw = true;    //默认新建的形状显示
            temp_shape_video.shape_is_calculate = true;
            temp_shape_video.points_len = len;
            temp_shape_video.max_p = tempMaxP;
            temp_shape_video.min_p = tempMinP;
            temp_shape_video.shape_is_exact = is_exact_censor;
            arry_shape_video[arry_shape_len] = temp_shape_video;
            // Same chart rules as the other overload: type 2 for Compared, type 1 for heat_3d
            // without the 3D view.
            if (m_fun_model == FUN_MODEL.Compared)
            {
                tempStandShape.shape_chart_flag = ShowComparedForm(tempStandShape.shape_name, 2);
            }
            if ((m_fun_model == FUN_MODEL.heat_3d) && !is_show_3d)
            {
                tempStandShape.shape_chart_flag = ShowComparedForm(tempStandShape.shape_name, 1);
            }
            // Stored after the chart call, and the count is raised last so VideoReductionShape
            // sees the new slot's index.
            arry_shape[arry_shape_len] = tempStandShape;
            VideoReductionShape(arry_shape_video, arry_shape, arry_shape_len);
            arry_shape_len++;
        }

        /// <summary>
        /// 处理标签
        /// </summary>
        /// <param name="label_num"></param>
        private void AddLable(int label_num)
        {
            // label_num is a 1-based label number when greater than zero; zero or less means a new
            // label is created from the editor's contents.
            int i;

            if (label_num > 0)
            {
                //修改或者删除现有的Label
                if (pureLabelEdit1.text == "")
                {
                    // With a single label the count is simply set to 0, whatever label_num is, and
                    // m_fancy_num_label is left unchanged on this path.
                    if (arry_lable_len == 1)
                    {
                        arry_lable_len = 0;
                    }
                    else
                    {
                        // Shifts later labels down one slot over the removed one. Example: with 4
                        // labels, removing number 2 copies slot 2 into 1 and slot 3 into 2, and
                        // the count becomes 3. The old last slot keeps a stale copy beyond the
                        // count.
                        for (i = label_num; i < arry_lable_len; i++)
                        {
                            arry_lable[i - 1] = arry_lable[i];
                        }
                        arry_lable_len--;
                        m_fancy_num_label = 0;
                    }
                    // After a removal no label stays selected, and the cursor returns to the
                    // default.
                    is_select_lable = false;
                    pictureBox_display.Cursor = Cursors.Default;
                }
                else
                {
                    // A non-empty editor text means an edit: font, text and colour are copied into
                    // the existing slot, which is label_num - 1.
                    arry_lable[label_num - 1].label_font = pureLabelEdit1.font;
                    arry_lable[label_num - 1].label_str = pureLabelEdit1.text;
                    arry_lable[label_num - 1].label_color = pureLabelEdit1.color;
                    // The size is measured with a temporary Graphics from the form, which is
                    // disposed straight after. Adding 1.0 before truncating rounds the size up,
                    // for example 52.3 to 53.
                    Graphics graphics = this.CreateGraphics();
                    SizeF TextSizeF = graphics.MeasureString(arry_lable[label_num - 1].label_str, arry_lable[label_num - 1].label_font);
                    graphics.Dispose();
                    arry_lable[label_num - 1].label_width = (int)(TextSizeF.Width + 1.0);
                    arry_lable[label_num - 1].label_hight = (int)(TextSizeF.Height + 1.0);
                }
                // Clears shape, label and point selection after both the edit and the removal.
                shapeCancelSelect();
                labelCancelSelect();
                PointCancelSelect();

            }
            else
            {
                // Adds only while the count is below arry_lable_total - 1, so at most
                // arry_lable_total - 1 labels are stored. When full, the editor's contents are
                // ignored.
                if (arry_lable_len < (arry_lable_total - 1))
                {
                    LABEL_COM temp_label = new LABEL_COM();
                    temp_label.is_draw = true;
                    // ShowToBit converts the editor's display position before it is saved.
                    temp_label.point_location = ShowToBit(pureLabelEdit1.label_location);
                    temp_label.label_font = pureLabelEdit1.font;
                    temp_label.label_str = pureLabelEdit1.text;
                    temp_label.label_color = pureLabelEdit1.color;
                    Graphics graphics = this.CreateGraphics();
                    SizeF TextSizeF = graphics.MeasureString(temp_label.label_str, temp_label.label_font);
                    graphics.Dispose();
                    temp_label.label_width = (int)(TextSizeF.Width + 1.0);
                    temp_label.label_hight = (int)(TextSizeF.Height + 1.0);
                    // The new label goes into the first free slot, then the count grows.
                    arry_lable[arry_lable_len] = temp_label;
                    arry_lable_len++;

                    // The flips and the turn are undone. This changes temp_label after it has
                    // already been stored in arry_lable.
                    temp_label.point_location = ReductionPoint(temp_label.point_location);
                }
            }
        }
        #endregion
        #region 趋势图

        /// <summary>
        /// 弹出趋势图窗体
        /// </summary>
        /// <param name="shape_name"></param>
        /// <param name="chart_type"></param>
        /// <returns></returns>
        private int ShowComparedForm(int shape_name, int chart_type)
        {
            // Stays 0 when chart_flag is 7, meaning every chart bit is taken.
            int chart_bit = 0;
            // chart_flag works as a set of bits 1, 2 and 4, one per trend chart in use, and this
            // switch picks the lowest bit not yet set. For example, with charts 1 and 4 open,
            // chart_flag is 5 and chart_bit becomes 2.
            switch (chart_flag)//0 1 2 3 4 5 6
            {
                case 0:
                    chart_bit = 1;
                    break;
                case 1:
                    chart_bit = 2;
                    break;
                case 2:
                    chart_bit = 1;
                    break;
                case 3:
                    chart_bit = 4;
                    break;
                case 4:
                    chart_bit = 1;
                    break;
                case 5:
                    chart_bit = 2;
                    break;
                case 6:
                    chart_bit = 1;
                    break;
            }
            // Uses the first empty form slot of three, and the matching timer is started with it.
            // If all three slots are filled no form is opened, but the flag update below still
            // runs.
            if (m_ChartForm_1 == null)
            {
                // chart_bit is handed to the form; ToMyCloseChart and the timer handler later
                // identify the form by its chart_flag.
                m_ChartForm_1 = new MyChartForm(0, 0, chart_bit, shape_name, chart_type, mainData.TempUnit, mainData.Language1);
                // Subscribes ToMyCloseChart to the form's MyCloseChart event.
                m_ChartForm_1.MyCloseChart += new CloseChart(ToMyCloseChart);
                timeLineTimer_1.Start();
                m_ChartForm_1.Show();
            }
            else if (m_ChartForm_2 == null)
            {
                m_ChartForm_2 = new MyChartForm(0, 0, chart_bit, shape_name, chart_type, mainData.TempUnit, mainData.Language1);
                m_ChartForm_2.MyCloseChart += new CloseChart(ToMyCloseChart);
                timeLineTimer_2.Start();
                m_ChartForm_2.Show();
            }
            else if (m_ChartForm_3 == null)
            {
                m_ChartForm_3 = new MyChartForm(0, 0, chart_bit, shape_name, chart_type, mainData.TempUnit, mainData.Language1);
                m_ChartForm_3.MyCloseChart += new CloseChart(ToMyCloseChart);
                timeLineTimer_3.Start();
                m_ChartForm_3.Show();
            }
            // Adding chart_bit marks that bit as taken. This gives a correct set only because
            // chart_bit was chosen as a bit not already in chart_flag. When chart_flag is 7, no
            // case matches, chart_bit stays 0 and chart_flag does not change.
            chart_flag += chart_bit;
            // AddShape stores this value as the shape's shape_chart_flag; 0 means no bit was free.
            return chart_bit;
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="code"></param>

        public void ToMyCloseChart(int code)
        {
            // All three slots are checked on their own, so every form whose chart_flag equals code
            // is released.
            if (m_ChartForm_1 != null && m_ChartForm_1.chart_flag == code)
            {
                // The slot is emptied, its timer is stopped, and ChartFromClose is called.
                m_ChartForm_1 = null;
                timeLineTimer_1.Stop();
                ChartFromClose();

            }
            if (m_ChartForm_2 != null && m_ChartForm_2.chart_flag == code)
            {
                m_ChartForm_2 = null;
                timeLineTimer_2.Stop();
                ChartFromClose();
            }
            if (m_ChartForm_3 != null && m_ChartForm_3.chart_flag == code)
            {
                m_ChartForm_3 = null;
                timeLineTimer_3.Stop();
                ChartFromClose();

            }

        }

        /// <summary>
        /// 定时器1
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void TempLineTimerOut_1(object source, ElapsedEventArgs e)
        {
            // Runs on each timer tick and sends slot 1's chart the six newest values for its
            // region set.
            if (m_ChartForm_1 != null)
            {
                try
                {


                    float atemp_l, tmax_l, ctemp_l, atemp_r, tmax_r, ctemp_r;
                    // The form's chart_flag bit picks the source fields: bit 1 reads the "one"
                    // set, bit 2 the "two" set and bit 4 the "three" set. Any other value sends
                    // nothing on that tick.
                    switch (m_ChartForm_1.chart_flag)
                    {
                        case 1:
                            // UnitConversion with mode 1 runs only when the selected unit is not
                            // 1. It converts copies, so the fields stay in °C until the next frame
                            // refreshes them, however often the timer ticks before.
                            atemp_l = chart_atemp_one_l; tmax_l = chart_tmax_one_l; ctemp_l = chart_ctemp_one_l;
                            atemp_r = chart_atemp_one_r; tmax_r = chart_tmax_one_r; ctemp_r = chart_ctemp_one_r;
                            if (mainData.TempUnit != 1)
                            {
                                atemp_l = UnitConversion(1, atemp_l);
                                tmax_l = UnitConversion(1, tmax_l);
                                ctemp_l = UnitConversion(1, ctemp_l);
                                atemp_r = UnitConversion(1, atemp_r);
                                tmax_r = UnitConversion(1, tmax_r);
                                ctemp_r = UnitConversion(1, ctemp_r);
                            }
                            m_ChartForm_1.UpdateQueueValue(atemp_l, tmax_l, ctemp_l, atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
                        // The same copy-then-convert step for the second value set.
                        case 2:
                            atemp_l = chart_atemp_two_l; tmax_l = chart_tmax_two_l; ctemp_l = chart_ctemp_two_l;
                            atemp_r = chart_atemp_two_r; tmax_r = chart_tmax_two_r; ctemp_r = chart_ctemp_two_r;
                            if (mainData.TempUnit != 1)
                            {
                                atemp_l = UnitConversion(1, atemp_l);
                                tmax_l = UnitConversion(1, tmax_l);
                                ctemp_l = UnitConversion(1, ctemp_l);
                                atemp_r = UnitConversion(1, atemp_r);
                                tmax_r = UnitConversion(1, tmax_r);
                                ctemp_r = UnitConversion(1, ctemp_r);
                            }
                            m_ChartForm_1.UpdateQueueValue(atemp_l, tmax_l, ctemp_l, atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
                        // The same copy-then-convert step for the third value set.
                        case 4:
                            atemp_l = chart_atemp_three_l; tmax_l = chart_tmax_three_l; ctemp_l = chart_ctemp_three_l;
                            atemp_r = chart_atemp_three_r; tmax_r = chart_tmax_three_r; ctemp_r = chart_ctemp_three_r;
                            if (mainData.TempUnit != 1)
                            {
                                atemp_l = UnitConversion(1, atemp_l);
                                tmax_l = UnitConversion(1, tmax_l);
                                ctemp_l = UnitConversion(1, ctemp_l);
                                atemp_r = UnitConversion(1, atemp_r);
                                tmax_r = UnitConversion(1, tmax_r);
                                ctemp_r = UnitConversion(1, ctemp_r);
                            }
                            m_ChartForm_1.UpdateQueueValue(atemp_l, tmax_l, ctemp_l, atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;

                    }
                }
                catch (Exception ex)
                {
                    // Any failure while sending data frees slot 1 as ToMyCloseChart does, then
                    // writes the exception to the console.
                    m_ChartForm_1 = null;
                    timeLineTimer_1.Stop();
                    ChartFromClose();
                    Console.WriteLine("===========" + ex.ToString());
                }

            }
            else
            {
                // A tick that finds the slot already empty stops the timer itself and calls
                // ChartFromClose again.
                timeLineTimer_1.Stop();
                ChartFromClose();
            }
        }

        #endregion
    }
}
