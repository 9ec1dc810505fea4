/*
 * Builds the SharpGL scene for the temperature view, refreshes it and its range labels on each
 * update, and manages the shapes, text labels and points drawn over the displayed frame.
 * InitElements puts an arc-ball effect on a root folder and on a separate axis folder, both seeded
 * from the current LookAtCamera, and hangs the grid element under the root; UpdateGL3D then
 * recomputes the alarm state and feeds that grid the raw buffer with its trim fractions. The spin
 * and flip handlers change RotateAngle, isXRoll and isYRoll and move every stored shape to match,
 * while labels and points keep their raw positions and are transformed only when hit-tested.
 * Helpers map points between the raw matrix, the picture box and the video frame, and M_isContain
 * uses them to decide what lies under the mouse, setting the cursor, cursor_code and the 1-based
 * selection indices that the CancelSelect methods clear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharpGL.SceneGraph.Cameras;
using SharpGL.SceneGraph;
using SharpGL.SceneGraph.Effects;
using SharpGL.SceneGraph.Assets;
using SharpGLWinformsApplication1;
using SharpGL.SceneGraph.Primitives;
using SharpGL;
using SharpGL.SceneGraph.Core;
using System.Drawing.Imaging;
using Accord.Video.FFMPEG;
using System.Drawing.Drawing2D;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        /// <summary>
        /// Adds two sibling folders under the scene container, each with its own ArcBallEffect, and
        /// places the grid under the root folder, whose effect is objectArcBallEffect. Both effects
        /// start from the same camera position, target and up vector, so they agree until one of
        /// them is moved.
        /// </summary>
        private void InitElements(Scene scene)
        {
            Folder root = new Folder() { Name = "Root" };
            scene.SceneContainer.AddChild(root);

            // The camera is read once to seed both arc balls; if the current camera is not a
            // LookAtCamera, the as-cast in GetCamera yields null and the property reads below
            // throw.
            var camera = GetCamera();
            // Kept in a field separate from axisArcBallEffect, so the object folder and the axis
            // folder each hold their own rotation state.
            objectArcBallEffect = new ArcBallEffect(camera.Position.X, camera.Position.Y, camera.Position.Z, camera.Target.X, camera.Target.Y, camera.Target.Z, camera.UpVector.X, camera.UpVector.Y, camera.UpVector.Z);
            root.AddEffect(objectArcBallEffect);

            Folder axis = new Folder() { Name = "axis root" };
            scene.SceneContainer.AddChild(axis);

            axisArcBallEffect = new ArcBallEffect(camera.Position.X, camera.Position.Y, camera.Position.Z, camera.Target.X, camera.Target.Y, camera.Target.Z, camera.UpVector.X, camera.UpVector.Y, camera.UpVector.Z);
            axis.AddEffect(axisArcBallEffect);

            // The grid goes under root rather than under the axis folder, so objectArcBallEffect
            // is the effect attached above it.
            InitGridElement(1.5f, 3, 0, 3f, 4f, root);
        }

        /// <summary>
        /// Used by InitElements to seed both arc balls from one camera.
        /// </summary>
        private LookAtCamera GetCamera()
        {
            return sceneControl_3d.Scene.CurrentCamera as LookAtCamera;//本程序的摄像机都是 LookAtCamera
        }

        /// <summary>
        /// Adds a Grid folder under the given parent and creates the single GridElement the form
        /// keeps in this.grid, passing it the form's raws and bgr_pixels arrays.
        /// </summary>
        private void InitGridElement(float x, float y, float z, float width, float length, SceneElement parent)
        {
            Folder gridFolder = new Folder() { Name = "Grid" };
            parent.AddChild(gridFolder);

            // UpdateGL3D does nothing while this.grid is null, so updates that arrive before
            // InitElements has run change neither the grid nor the labels.
            this.grid = new GridElement(256, 192, this.raws, this.bgr_pixels);
            this.grid.UpdateGLPar(0,0,0, 3);
            gridFolder.AddChild(this.grid);
        }

        //优化需添加
        private void UpdateGL3D()
        {
            //告警时 标记
            if (this.mainData.GbHighWarn && this.m_tempPoint.maxTemp > this.mainData.GfHighWarnTemp)
            {
                // The alarm state is rebuilt on every call: it turns on only when high warnings
                // are enabled and the frame maximum is strictly above GfHighWarnTemp, so a maximum
                // equal to the threshold turns it off.
                this.is_alarm = true;
            }
            else
            {
                is_alarm = false;
            }


            if (this.is_alarm)
            {
                MakeWarnings();
                // While the alarm holds, MakeWarnings runs on every call and frame_index counts
                // those calls; after a non-alarmed update has reset it to 0, three alarmed updates
                // in a row bring it to 3.
                frame_index++;
            }
            else
            {
                this.TryCancelWarning();
                // The first update without the alarm asks TryCancelWarning to end it and restarts
                // the count, so the next alarm counts from 0 again.
                frame_index = 0;
            }



            // Runs after the alarm step on every call, using the form's raws buffer and the
            // current maximum and minimum temperatures.
            UpdateGL3D(raws, m_tempPoint.maxTemp, m_tempPoint.minTemp);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="max_temp">数据测温的最大温度</param>
        /// <param name="min_temp">数据测温的最小温度</param>
        private void UpdateGL3D(short[] rawData, float max_temp, float min_temp)
        {
            if (grid != null)
            {
                // Span between the two raw values stored after the image data, at Datalength + 4
                // and Datalength + 7; the code below uses the first as the top of the raw range
                // and the second as the bottom.
                datalen_par = rawData[Datalength + 4] - rawData[Datalength + 7];

                // temp_width_min and temp_width_max are fractions of that span trimmed off the
                // bottom and the top, and the int cast truncates toward zero. Example: bottom 2000
                // and top 3000 give a span of 1000, and fractions 0.1 and 0.2 give 100 and 200 raw
                // units.
                raw_temp_min = (int)(datalen_par * temp_width_min);
                raw_temp_max = (int)(datalen_par * temp_width_max);

                // The trimmed limits are looked up as temperatures: with the example above, the
                // raw values 2100 and 2800 go to DevGetTempTable, and the results land in
                // lut_adjust_temp_min and lut_adjust_temp_max.
                UVCManage.DevGetTempTable(rawData[Datalength + 7] + raw_temp_min, out lut_adjust_temp_min);
                UVCManage.DevGetTempTable(rawData[Datalength + 4] - raw_temp_max, out lut_adjust_temp_max);

                // When TempUnit is 1 the values are shown as they arrive; any other TempUnit
                // converts them with UnitConversion type 1 first. The adjusted range labels get no
                // unit suffix, while the fixed maximum and minimum labels get tempUnitStr.
                if (mainData.TempUnit == 1)
                {
                    label_lut_adjust_max.Text = lut_adjust_temp_max.ToString("0.0");
                    label_lut_adjust_min.Text = lut_adjust_temp_min.ToString("0.0");
                    label_max_fixed.Text = max_temp.ToString("0.0") + tempUnitStr;
                    if (min_temp >= max_temp)
                    {
                        // Keeps the shown minimum below the shown maximum: a flat frame with max
                        // and min both at 36.5 displays 36.4 as the minimum.
                        label_min_fixed.Text = (max_temp - 0.1).ToString("0.0") + tempUnitStr;
                    }
                    else
                    {
                        label_min_fixed.Text = min_temp.ToString("0.0") + tempUnitStr;
                    }
                }
                else
                {
                    label_lut_adjust_max.Text = UnitConversion(1, lut_adjust_temp_max).ToString("0.0");
                    label_lut_adjust_min.Text = UnitConversion(1, lut_adjust_temp_min).ToString("0.0");
                    // The conversion is increasing, so comparing after conversion gives the same
                    // order as before; 36.5 becomes 97.7 here.
                    float f_max = UnitConversion(1, max_temp);
                    float f_min = UnitConversion(1, min_temp);
                    label_max_fixed.Text = f_max.ToString("0.0") + tempUnitStr;
                    if (f_min >= f_max)
                    {
                        label_min_fixed.Text = (f_max - 0.1).ToString("0.0") + tempUnitStr;
                    }
                    else
                    {
                        label_min_fixed.Text = f_min.ToString("0.0") + tempUnitStr;
                    }
                }

                // With short_temp_width set, both trim fractions are passed as zero; otherwise the
                // same fractions used for the labels are passed, max before min.
                if (short_temp_width)
                {
                    this.grid.UpdateGL(rawData, 0f, 0f, short_temp_width);
                }
                else
                {
                    this.grid.UpdateGL(rawData, temp_width_max, temp_width_min, short_temp_width);
                }
            }
        }
        /// <summary>
        /// Type 1 applies the Celsius-to-Fahrenheit formula, and every other value of type, not
        /// only -1, takes the inverse branch. Examples: (1, 100) returns 212 and (-1, 212) returns
        /// 100.
        /// </summary>
        private float UnitConversion(int type, float temp)//1摄氏度to华氏度 -1 华氏度to摄氏度
        {
            float result = 0;
            if (type == 1)
            {
                result = temp * 9f / 5f + 32f;
            }
            else
            {
                result = (temp - 32f) * 5f / 9f;
            }
            return result;
        }
        /// <summary>
        /// Turns the shown frame a quarter clockwise: the matrix sides swap, the image is fitted
        /// again and each shape turns with it. Labels and points are kept unrotated.
        /// </summary>
        private void panel_but_spin_Click(object sender, EventArgs e)
        {
            // RotateAngle cycles 0, 90, 180, 270 and back to 0. The side swap and the refit come
            // before the shape loop, so RotateShape receives the already swapped width and height.
            RotateAngle = (RotateAngle + 90) % 360;
            int width = irMatrixRawDataWidth;
            irMatrixRawDataWidth = irMatrixRawDataHeight;
            irMatrixRawDataHeight = width;
            pictureBox_display_SizeChanged(pictureBox_display, EventArgs.Empty);
            // The frame is mirrored after it is turned, so under one mirror the turn shows
            // anticlockwise on screen, and the shapes turn that way too.
            for (int i = 0; i < arry_shape_len; i++)
            {
                // Code 1 when both flips are on or neither is, code 3 when exactly one is; for
                // example, isXRoll on and isYRoll off gives 3.
                RotateShape(arry_shape[i], isXRoll == isYRoll ? 1 : 3);
            }
        }
        /// <summary>
        /// Toggles the X flip flag and applies code 4 to each stored shape; unlike the spin, the
        /// matrix sides stay as they are, so no refit is made. Labels and points are not moved here
        /// and pick up the flag when hit-tested.
        /// </summary>
        private void panel_but_roll_Click(object sender, EventArgs e)
        {
            isXRoll = !isXRoll;
            for (int i = 0; i < arry_shape_len; i++)
            {
                RotateShape(arry_shape[i], 4);
            }
        }
        /// <summary>
        /// Same as the X handler, but for the Y flip flag, applying code 5 to each shape.
        /// </summary>
        private void panel_but_roll_Y_Click(object sender, EventArgs e)
        {
            isYRoll = !isYRoll;
            for (int i = 0; i < arry_shape_len; i++)
            {
                RotateShape(arry_shape[i], 5);
            }
        }
        /// <summary>
        /// Maps one shape's corner points and its first points_len vertices through RotatePoint
        /// with the current matrix width and height, then restores the rule that min_p holds the
        /// smaller X and Y and max_p the larger. For rectangles and ellipses it rewrites vertices 0
        /// and 1 from those corners, which M_isContain relies on when it treats vertex 0 as
        /// top-left and vertex 1 as bottom-right.
        /// </summary>
        private void RotateShape(SHAPE_COM shape, int rotateType)
        {
            shape.max_p = MyMatrixVary.RotatePoint(shape.max_p, irMatrixRawDataWidth, irMatrixRawDataHeight, rotateType);
            shape.min_p = MyMatrixVary.RotatePoint(shape.min_p, irMatrixRawDataWidth, irMatrixRawDataHeight, rotateType);
            for (int iTemp = 0; iTemp < shape.points_len; iTemp++)
            {
                shape.shape_points[iTemp] = MyMatrixVary.RotatePoint(shape.shape_points[iTemp], irMatrixRawDataWidth, irMatrixRawDataHeight, rotateType);
            }
            //确保最大 最小点
            if (shape.max_p.X < shape.min_p.X)
            {
                // A transform can carry the left corner to the right: min (60,5) with max (30,20)
                // becomes min (30,5) and max (60,20). X and Y are checked separately because
                // either axis can come out reversed on its own.
                int temp = shape.min_p.X;
                shape.min_p.X = shape.max_p.X;
                shape.max_p.X = temp;
            }
            if (shape.max_p.Y < shape.min_p.Y)
            {
                int temp = shape.min_p.Y;
                shape.min_p.Y = shape.max_p.Y;
                shape.max_p.Y = temp;
            }
            // Other shape types keep their transformed vertices; only these two are rebuilt from
            // their corners.
            if (shape.shape_type == (int)SHAPE_TYPE.M_RECT || shape.shape_type == (int)SHAPE_TYPE.M_ELIPSE)
            {
                shape.shape_points[0] = shape.min_p;
                shape.shape_points[1] = shape.max_p;
            }
        }
        /// <summary>
        /// raw点到Pic上点
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private Point rawMPointToPic(Point point)
        {
            Point result = new Point();
            // The first term centers the fitted image in the picture box, taking half the unused
            // space with the shift as a halving; the second scales the raw coordinate to image
            // pixels, truncated by the int cast. Example: box 640 wide, image 512, matrix 256
            // gives an offset of 64, and raw X 100 becomes 200, so 264.
            result.X = ((pictureBox_display.Width - imgShowWidth) >> 1) + (int)((float)point.X / irMatrixRawDataWidth * imgShowWidth);
            result.Y = ((pictureBox_display.Height - imgShowHeight) >> 1) + (int)((float)point.Y / irMatrixRawDataHeight * imgShowHeight);
            return result;
        }
        /// <summary>
        /// raw点到Pic上点
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private Point[] rawToShowPic(Point[] points, int len)
        {
            // Converts only the first len points, the same way as rawMPointToPic, so len may be
            // smaller than the array but must not exceed it; the hit tests pass points_len.
            Point[] result = new Point[len];
            for (int i = 0; i < len; i++)
            {
                Point p = new Point(0, 0);
                p.X = ((pictureBox_display.Width - imgShowWidth) >> 1) + (int)((float)points[i].X / irMatrixRawDataWidth * imgShowWidth);
                p.Y = ((pictureBox_display.Height - imgShowHeight) >> 1) + (int)((float)points[i].Y / irMatrixRawDataHeight * imgShowHeight);
                result[i] = p;
            }
            return result;
        }
        /// <summary>
        /// raw点到视频上点
        /// </summary>
        /// <param name="points">raw点</param>
        /// <returns></returns>
        private Point[] rawShapeToVideo(Point[] points)
        {
            // Maps to video frame pixels using irRawDataWidth and irRawDataHeight rather than the
            // matrix sizes, with no centering offset. Example: raw width 256 and video width 1280
            // turn X 100 into 500.
            Point[] result = new Point[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                Point p = new Point();
                p.X = (int)((float)points[i].X / irRawDataWidth * videoWidth);
                p.Y = (int)((float)points[i].Y / irRawDataHeight * videoHeight);
                result[i] = p;
            }
            return result;
        }
        private Point rawShapeToVideo(Point rawPoint)
        {
            // Single-point form of the array overload above, with the same scaling.
            Point result = new Point();
            result.X = (int)((float)rawPoint.X / irRawDataWidth * videoWidth);
            result.Y = (int)((float)rawPoint.Y / irRawDataHeight * videoHeight);
            return result;
        }
        /// <summary>
        /// raw点转show点 缩放
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private Point[] rawShapeToShow(Point[] points)
        {
            // Scales to image pixels with no centering offset, so the result is relative to the
            // image's top-left corner, unlike rawToShowPic, which adds the box offset.
            Point[] result = new Point[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                Point p = new Point();
                p.X = (int)((float)points[i].X / irMatrixRawDataWidth * imgShowWidth);
                p.Y = (int)((float)points[i].Y / irMatrixRawDataHeight * imgShowHeight);
                result[i] = p;
            }
            return result;
        }
        private Point rawPointToShow(Point rawPoint)
        {
            // Single-point form of rawShapeToShow.
            Point result = new Point();
            result.X = (int)((float)rawPoint.X / irMatrixRawDataWidth * imgShowWidth);
            result.Y = (int)((float)rawPoint.Y / irMatrixRawDataHeight * imgShowHeight);
            return result;
        }
        /// <summary>
        /// show点到bit点
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private Point ShowToBit(Point point)
        {
            // Inverse of rawMPointToPic: subtract the centering offset, here computed with float
            // division, then scale back to matrix units, so in that example 264 becomes 200 and
            // then 100. No clamping is done, so clicks outside the image give negative or
            // out-of-range coordinates, and the int cast truncates toward zero, turning -0.5 into
            // 0.
            Point result = new Point();
            float tempX = (point.X - (this.pictureBox_display.Width - this.imgShowWidth) / 2f) * (this.irMatrixRawDataWidth / (float)this.imgShowWidth);//折算算出的bitx坐标
            float tempY = (point.Y - (this.pictureBox_display.Height - this.imgShowHeight) / 2f) * (this.irMatrixRawDataHeight / (float)this.imgShowHeight);
            result.X = (int)tempX;
            result.Y = (int)tempY;
            return result;
        }
        /// <summary>
        /// 计算偏移量,返回右下位置
        /// </summary>
        /// <returns></returns>
        private Point calculationPosition(Point p1, Point p2, int distance, int width)
        {
            // Returns a point beyond p2 by distance + width on each axis, in the diagonal quadrant
            // that the segment from p1 runs toward. Example: p1 (0,0), p2 (10,10), distance 5 and
            // width 8 give (23,23); p2 (10,0) from p1 (0,10) gives (23,-13).
            Point linePoint = new Point(0, 0);
            if (p2.X > p1.X && p2.Y > p1.Y)//上往下
            {
                linePoint.X = p2.X + distance + width;
                linePoint.Y = p2.Y + distance + width;
            }
            else if (p2.X > p1.X && p2.Y < p1.Y)//下往上
            {
                linePoint.X = p2.X + distance + width;
                linePoint.Y = p2.Y - distance - width;
            }
            else if (p2.X < p1.X && p2.Y < p1.Y)//下往上
            {
                linePoint.X = p2.X - distance - width;
                linePoint.Y = p2.Y - distance - width;
            }
            else//上往下
            {
                // Covers every other case, including equal coordinates: a vertical segment with p2
                // below p1 lands here and is pushed left and down.
                linePoint.X = p2.X - distance - width;
                linePoint.Y = p2.Y + distance + width;
            }
            return linePoint;
        }
        /// <summary>
        /// 判断 是否包含面碎片
        /// </summary>
        /// <param name="e"></param>
        /// <returns>包含返回true</returns>
        bool M_isContain(Point e)
        {
            // Tests in a fixed order and stops at the first hit: the selected shape's delete
            // marker and handles, then each shape's body, then the selected label's delete marker
            // and each label, then the selected point's delete marker and each point. On a hit it
            // sets the cursor, cursor_code and the matching index and returns true; when nothing
            // is hit, it returns false with the default cursor and cursor_code None.
            if (arry_shape_len > 0)//面碎片
            {
                // m_selected_num is 1-based, with 0 meaning no shape is selected, hence the -1
                // when indexing arry_shape.
                if (m_selected_num != 0)// 已选择即编辑状态
                {
                    int select_pointx;
                    int distance;
                    Point[] p;
                    Point linePoint = new Point(0, 0);
                    List<Point> listP = new List<Point>();
                    SHAPE_COM shape = arry_shape[m_selected_num - 1];
                    switch (shape.shape_type)
                    {
                        case (int)SHAPE_TYPE.M_LINE://线碎片
                            p = this.rawToShowPic(shape.shape_points, shape.points_len);
                            // The delete marker sits 13 pixels past the last point along the
                            // direction of the last segment, so the shape needs at least two
                            // points. A hit needs both offsets strictly under 6 pixels, an 11 by
                            // 11 pixel box.
                            linePoint = calculationPosition(p[p.Length - 2], p[p.Length - 1], 5, 8);//右下角为 拉伸圆游标
                            select_pointx = Math.Abs(e.X - linePoint.X);
                            if (Math.Abs(e.Y - linePoint.Y) < 6 && select_pointx < 6)
                            {
                                this.pictureBox_display.Cursor = Cursors.Hand;
                                this.cursor_code = DRAW_CODE.deleteShape;
                                return true;
                            }
                            this.pictureBox_display.Cursor = Cursors.Default;
                            this.cursor_code = DRAW_CODE.None;

                            // Each vertex is a stretch handle, and stretch_point_index records
                            // which vertex, in shape_points order, was hit. Every miss resets the
                            // cursor, so after the loop it is the default.
                            for (int i = 0; i < p.Length; i++)//拉伸
                            {
                                select_pointx = Math.Abs(e.X - p[i].X);
                                if (Math.Abs(e.Y - p[i].Y) < 6 && select_pointx < 6)
                                {
                                    this.pictureBox_display.Cursor = Cursors.NoMove2D;
                                    this.cursor_code = DRAW_CODE.stretchShape;
                                    this.stretch_point_index = i;
                                    return true;
                                }

                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                            }
                            break;
                        case (int)SHAPE_TYPE.M_ELIPSE://椭圆碎片
                            // Ellipse handles are the midpoints of the bounding box edges, in the
                            // order top, right, bottom, left, built in raw coordinates and then
                            // mapped. Example: corners (10,20) and (50,40) give half sizes 20 and
                            // 10 and handles (30,20), (50,30), (30,40), (10,30). Half sizes come
                            // from min_p and max_p but offsets from vertices 0 and 1, which
                            // RotateShape keeps equal.
                            distance = (shape.max_p.X - shape.min_p.X) >> 1;//折半
                            int disY = (shape.max_p.Y - shape.min_p.Y) >> 1;//折半
                            linePoint = new Point(shape.shape_points[0].X + distance, shape.shape_points[0].Y);
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[1].X, shape.shape_points[0].Y + disY);
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[0].X + distance, shape.shape_points[1].Y);
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[0].X, shape.shape_points[0].Y + disY);
                            listP.Add(linePoint);
                            p = this.rawToShowPic(listP.ToArray(), listP.Count);
                            for (int i = 0; i < p.Length; i++)//拉伸
                            {
                                select_pointx = Math.Abs(e.X - p[i].X);
                                if (Math.Abs(e.Y - p[i].Y) < 6 && select_pointx < 6)
                                {
                                    // Top and bottom handles get the vertical resize cursor, left
                                    // and right the horizontal one; the ellipse has no delete
                                    // marker in this branch.
                                    switch (i)
                                    {
                                        case 0:
                                        case 2:
                                            this.pictureBox_display.Cursor = Cursors.SizeNS;
                                            break;
                                        case 1:
                                        case 3:
                                            this.pictureBox_display.Cursor = Cursors.SizeWE;
                                            break;
                                    }
                                    this.cursor_code = DRAW_CODE.stretchShape;
                                    this.stretch_point_index = i;
                                    return true;
                                }

                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                            }
                            break;
                        case (int)SHAPE_TYPE.M_RECT://矩形碎片
                            p = this.rawToShowPic(shape.shape_points, shape.points_len);
                            // The delete marker sits 13 pixels right of the right edge and 3
                            // pixels below the top edge: a right edge at 200 and a top at 50 put
                            // it at (213,53).
                            linePoint = new Point(p[1].X + 5 + 8, p[0].Y - 5 + 8);//右上角为 删除碎片游标
                            select_pointx = Math.Abs(e.X - linePoint.X);
                            if (Math.Abs(e.Y - linePoint.Y) < 6 && select_pointx < 6)
                            {
                                this.pictureBox_display.Cursor = Cursors.Hand;
                                this.cursor_code = DRAW_CODE.deleteShape;
                                return true;
                            }
                            this.pictureBox_display.Cursor = Cursors.Default;
                            this.cursor_code = DRAW_CODE.None;

                            distance = (shape.max_p.X - shape.min_p.X) >> 1;//折半
                            disY = (shape.max_p.Y - shape.min_p.Y) >> 1;//折半
                            // Eight handles, clockwise from the top-left corner: 0 top-left, 1 top
                            // middle, 2 top-right, 3 right middle, 4 bottom-right, 5 bottom
                            // middle, 6 bottom-left, 7 left middle. stretch_point_index stores
                            // this handle number, not a vertex index.
                            linePoint = new Point(shape.shape_points[0].X, shape.shape_points[0].Y);//0,0
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[0].X + distance, shape.shape_points[0].Y);//0,1
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[1].X, shape.shape_points[0].Y);//1,0
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[1].X, shape.shape_points[0].Y + disY);//1,1
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[1].X, shape.shape_points[1].Y);//1,2
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[0].X + distance, shape.shape_points[1].Y);//0,2
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[0].X, shape.shape_points[1].Y);//0,2
                            listP.Add(linePoint);
                            linePoint = new Point(shape.shape_points[0].X, shape.shape_points[0].Y + disY);//0,2
                            listP.Add(linePoint);
                            p = this.rawToShowPic(listP.ToArray(), listP.Count);
                            for (int i = 0; i < p.Length; i++)//拉伸
                            {
                                select_pointx = Math.Abs(e.X - p[i].X);
                                if (Math.Abs(e.Y - p[i].Y) < 6 && select_pointx < 6)
                                {
                                    // Opposite corners share a diagonal cursor and opposite edge
                                    // midpoints share a straight one: 0 and 4 get one diagonal, 2
                                    // and 6 the other, 1 and 5 vertical, 3 and 7 horizontal.
                                    switch (i)
                                    {
                                        case 0:
                                        case 4:
                                            this.pictureBox_display.Cursor = Cursors.SizeNWSE;
                                            break;
                                        case 1:
                                        case 5:
                                            this.pictureBox_display.Cursor = Cursors.SizeNS;
                                            break;
                                        case 2:
                                        case 6:
                                            this.pictureBox_display.Cursor = Cursors.SizeNESW;
                                            break;
                                        case 3:
                                        case 7:
                                            this.pictureBox_display.Cursor = Cursors.SizeWE;
                                            break;
                                    }
                                    this.cursor_code = DRAW_CODE.stretchShape;
                                    this.stretch_point_index = i;
                                    return true;
                                }

                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                            }
                            break;
                        case (int)SHAPE_TYPE.M_POLYGON://多边形碎片
                            // Polygons use the same delete marker and vertex handles as lines.
                            p = this.rawToShowPic(shape.shape_points, shape.points_len);
                            linePoint = calculationPosition(p[p.Length - 2], p[p.Length - 1], 5, 8);//右下角为 拉伸圆游标
                            select_pointx = Math.Abs(e.X - linePoint.X);
                            if (Math.Abs(e.Y - linePoint.Y) < 6 && select_pointx < 6)
                            {
                                this.pictureBox_display.Cursor = Cursors.Hand;
                                this.cursor_code = DRAW_CODE.deleteShape;
                                return true;
                            }
                            this.pictureBox_display.Cursor = Cursors.Default;
                            this.cursor_code = DRAW_CODE.None;

                            for (int i = 0; i < p.Length; i++)//拉伸
                            {
                                select_pointx = Math.Abs(e.X - p[i].X);
                                if (Math.Abs(e.Y - p[i].Y) < 6 && select_pointx < 6)
                                {
                                    this.pictureBox_display.Cursor = Cursors.NoMove2D;
                                    this.cursor_code = DRAW_CODE.stretchShape;
                                    this.stretch_point_index = i;
                                    return true;
                                }

                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                            }
                            break;
                    }
                }
                //未选择则遍历面碎片
                for (int i = 0; i < this.arry_shape_len; i++)
                {
                    SHAPE_COM shape = this.arry_shape[i];
                    switch ((SHAPE_TYPE)shape.shape_type)
                    {
                        case SHAPE_TYPE.M_LINES:
                            Point[] p1 = this.rawToShowPic(shape.shape_points, shape.points_len);
                            for (int j = 1; j < p1.Length; j++)
                            {
                                // Each segment between consecutive points is tested with a
                                // tolerance of 2; the break leaves only the segment loop, and the
                                // check after the switch then returns.
                                if (MyShapeCompute.GetPointIsInLine(e, p1[j - 1], p1[j], 2))//如果p 是在线上
                                {
                                    this.pictureBox_display.Cursor = Cursors.SizeAll;
                                    this.m_fancy_num = shape.shape_index;
                                    this.cursor_code = DRAW_CODE.fancyShape;
                                    break;
                                }
                                else
                                {
                                    this.pictureBox_display.Cursor = Cursors.Default;
                                    this.cursor_code = DRAW_CODE.None;
                                    this.m_fancy_num = 0;
                                }
                            }
                            break;
                        case SHAPE_TYPE.M_RECT:
                            Point[] p2 = this.rawToShowPic(shape.shape_points, shape.points_len);
                            // Inclusive bounds that rely on vertex 0 being the top-left corner and
                            // vertex 1 the bottom-right, as RotateShape keeps them.
                            if (e.X >= p2[0].X && e.X <= p2[1].X && e.Y >= p2[0].Y && e.Y <= p2[1].Y)
                            {
                                this.pictureBox_display.Cursor = Cursors.SizeAll;
                                this.m_fancy_num = shape.shape_index;
                                this.cursor_code = DRAW_CODE.fancyShape;
                                break;
                            }
                            else
                            {
                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                                this.m_fancy_num = 0;
                            }
                            break;
                        case SHAPE_TYPE.M_ELIPSE:
                            p2 = this.rawToShowPic(shape.shape_points, shape.points_len);
                            // The ellipse is built in picture pixels from the two corner vertices,
                            // IsVisible tests the mouse point against its filled interior, and the
                            // path is disposed right after.
                            GraphicsPath path = new GraphicsPath();//允许任意获取椭圆上面点
                            path.Reset();
                            path.AddEllipse(p2[0].X, p2[0].Y, p2[1].X - p2[0].X, p2[1].Y - p2[0].Y);
                            path.CloseFigure();
                            bool inEllipse = path.IsVisible(e.X, e.Y);
                            path.Dispose();
                            if (inEllipse)
                            {
                                this.pictureBox_display.Cursor = Cursors.SizeAll;
                                this.m_fancy_num = shape.shape_index;
                                this.cursor_code = DRAW_CODE.fancyShape;
                            }
                            else
                            {
                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                                this.m_fancy_num = 0;
                            }
                            break;
                        case SHAPE_TYPE.M_POLYGON:
                            Point[] lp = this.rawToShowPic(shape.shape_points, shape.points_len);
                            // Even-odd test over the mapped vertices; see Contains.
                            if (this.Contains(new Point(e.X, e.Y), lp, shape.points_len))
                            {
                                this.pictureBox_display.Cursor = Cursors.SizeAll;
                                this.m_fancy_num = shape.shape_index;
                                this.cursor_code = DRAW_CODE.fancyShape;
                            }
                            else
                            {
                                this.pictureBox_display.Cursor = Cursors.Default;
                                this.cursor_code = DRAW_CODE.None;
                                this.m_fancy_num = 0;
                            }
                            break;
                    }
                    if (this.m_fancy_num != 0)
                    {
                        return true;
                    }
                }
            }

            //<text> 文字标签
            // While the label editor is open, m_fancy_num_label names the label it edits (0 for a
            // new one), so labels are not hovered.
            if (arry_lable_len > 0 && !this.is_edit_lable)
            {
                // m_fancy_num_label is 1-based, with 0 meaning no label is hovered or selected.
                // The selected label's delete marker sits 13 pixels past its right end and 3
                // pixels below its top, measured from select_label rather than from arry_lable.
                if (this.m_fancy_num_label > 0)
                {
                    Point pstemp1 = this.select_label.point_location;// 被选中对象 删除游标
                    // Stored positions are unrotated raw points. The display rotation is applied
                    // first: 90, 180 and 270 map to codes 1, 2 and 3, and any other angle leaves
                    // the point as is. Then each active flip is applied, Y (code 5) and X (code
                    // 4), as the frame is flipped.
                    switch (RotateAngle)
                    {
                        case 90:
                            pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 1);
                            break;
                        case 180:
                            pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 2);
                            break;
                        case 270:
                            pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 3);
                            break;
                    }
                    if (this.isYRoll)
                    {
                        pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 5);
                    }
                    if (this.isXRoll)
                    {
                        pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 4);
                    }
                    // After rotation and flips the point is still in matrix units, and
                    // rawMPointToPic places it in the picture box.
                    Point pstemp2 = this.rawMPointToPic(pstemp1);
                    Point pstemp3 = new Point(pstemp2.X + this.select_label.label_width + 5 + 8, pstemp2.Y - 5 + 8);
                    int tempW = Math.Abs(e.X - pstemp3.X);
                    if (Math.Abs(e.Y - pstemp3.Y) < 6 && tempW < 6)
                    {
                        this.pictureBox_display.Cursor = Cursors.Hand;
                        this.cursor_code = DRAW_CODE.deleteLabel;
                        return true;
                    }
                    this.pictureBox_display.Cursor = Cursors.Default;
                    this.cursor_code = DRAW_CODE.None;
                }
                for (int i = 0; i < arry_lable_len; i++)//遍历文字标签
                {
                    // Each label's stored position goes through the same rotation and flip steps
                    // as the selected label above before it is compared with the mouse.
                    Point templabelpoint = this.arry_lable[i].point_location;
                    switch (this.RotateAngle)
                    {
                        case 90:
                            templabelpoint = MyMatrixVary.RotatePoint(templabelpoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 1);
                            break;
                        case 180:
                            templabelpoint = MyMatrixVary.RotatePoint(templabelpoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 2);
                            break;
                        case 270:
                            templabelpoint = MyMatrixVary.RotatePoint(templabelpoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 3);
                            break;
                    }
                    if (this.isYRoll)
                    {
                        templabelpoint = MyMatrixVary.RotatePoint(templabelpoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 5);
                    }
                    if (this.isXRoll)
                    {
                        templabelpoint = MyMatrixVary.RotatePoint(templabelpoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 4);
                    }
                    templabelpoint = this.rawMPointToPic(templabelpoint);
                    // Inclusive box of label_width by label_hight pixels from the transformed
                    // top-left; where labels overlap, the earlier label in the array wins.
                    if (e.X >= templabelpoint.X && e.X <= templabelpoint.X + this.arry_lable[i].label_width
                        && e.Y >= templabelpoint.Y && e.Y <= templabelpoint.Y + this.arry_lable[i].label_hight)
                    {
                        this.pictureBox_display.Cursor = Cursors.SizeAll;
                        // The index names the selected label too, so another label under the
                        // cursor ends that selection first.
                        if (this.m_fancy_num_label != i + 1)
                        {
                            this.labelCancelSelect();
                        }
                        this.m_fancy_num_label = i + 1;
                        this.cursor_code = DRAW_CODE.fancyLabel;
                        return true;
                    }
                    else
                    {
                        this.pictureBox_display.Cursor = Cursors.Default;
                        this.cursor_code = DRAW_CODE.None;
                    }
                }
            }
            //<text>

            //<point>
            if (arry_point_len > 0)
            {
                if (this.m_fancy_num_point > 0) //遍历点
                {
                    // The selected point's delete marker sits 23 pixels right of and 12 pixels
                    // above the point on screen: a point at (100,100) puts it at (123,88).
                    Point pstemp1 = this.select_point;//点碎片 选中时 删除点游标
                    switch (RotateAngle)
                    {
                        case 90:
                            pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 1);
                            break;
                        case 180:
                            pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 2);
                            break;
                        case 270:
                            pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 3);
                            break;
                    }
                    if (this.isYRoll)
                    {
                        pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 5);
                    }
                    if (this.isXRoll)
                    {
                        pstemp1 = MyMatrixVary.RotatePoint(pstemp1, this.irMatrixRawDataWidth, irMatrixRawDataHeight, 4);
                    }
                    Point pstemp2 = this.rawMPointToPic(pstemp1);
                    Point pstemp3 = new Point(pstemp2.X + 10 + 5 + 8, pstemp2.Y - 20 + 8);
                    int tempW = Math.Abs(e.X - pstemp3.X);
                    if (Math.Abs(e.Y - pstemp3.Y) < 6 && tempW < 6)
                    {
                        this.pictureBox_display.Cursor = Cursors.Hand;
                        this.cursor_code = DRAW_CODE.deletePoint;
                        return true;
                    }
                    this.pictureBox_display.Cursor = Cursors.Default;
                    this.cursor_code = DRAW_CODE.None;
                }

                for (int i = 0; i < this.arry_point_len; i++)//遍历点 如果选中一个点
                {
                    Point tempPoint = this.arry_point[i];
                    switch (this.RotateAngle)
                    {
                        case 90:
                            tempPoint = MyMatrixVary.RotatePoint(tempPoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 1);
                            break;
                        case 180:
                            tempPoint = MyMatrixVary.RotatePoint(tempPoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 2);
                            break;
                        case 270:
                            tempPoint = MyMatrixVary.RotatePoint(tempPoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 3);
                            break;
                    }
                    if (this.isYRoll)
                    {
                        tempPoint = MyMatrixVary.RotatePoint(tempPoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 5);
                    }
                    if (this.isXRoll)
                    {
                        tempPoint = MyMatrixVary.RotatePoint(tempPoint, this.irMatrixRawDataWidth, this.irMatrixRawDataHeight, 4);
                    }
                    tempPoint = this.rawMPointToPic(tempPoint);
                    int tempWidth = Math.Abs(e.X - tempPoint.X);
                    int tempHeigth = Math.Abs(e.Y - tempPoint.Y);
                    // A point is hit when both offsets are under 5 pixels, a 9 by 9 box around it;
                    // m_fancy_num_point is 1-based, and moving to another point first ends the
                    // previous selection.
                    if (tempWidth < 5 && tempHeigth < 5)
                    {
                        this.pictureBox_display.Cursor = Cursors.SizeAll;
                        if (this.m_fancy_num_point != i + 1)
                        {
                            this.PointCancelSelect();
                        }
                        this.m_fancy_num_point = i + 1;
                        this.cursor_code = DRAW_CODE.fancyPoint;
                        return true;
                    }
                    else
                    {
                        this.pictureBox_display.Cursor = Cursors.Default;
                        this.cursor_code = DRAW_CODE.None;
                    }
                }
            }
            else
            {
                // This branch resets the cursor when there are no points to scan; with points,
                // each miss in the loop above does it.
                this.pictureBox_display.Cursor = Cursors.Default;
                this.cursor_code = DRAW_CODE.None;
            }
            //<point

            return false;
        }
        /// <summary>
        /// Even-odd crossing test: j trails i by one vertex and starts at the last, so the closing
        /// edge is included. An edge counts when it straddles the test row and crosses it to the
        /// right of the point, and each counted edge flips the result. The straddle check runs
        /// first, so the division only happens when the two Y values differ and its divisor is
        /// never zero. The arithmetic is integer, so the crossing X is truncated, and len 0 returns
        /// false.
        /// </summary>
        public bool Contains(Point test, Point[] _pointList, int len)
        {
            int i, j;
            bool result = false;
            for (i = 0, j = len - 1; i < len; j = i++)
            {
                // Example: square (0,0), (10,0), (10,10), (0,10) with test (5,5). The edges at x
                // 10 and x 0 straddle the row, but only x 10 lies right of 5, so one flip returns
                // true.
                if ((_pointList[i].Y > test.Y) != (_pointList[j].Y > test.Y) &&
                (test.X < (_pointList[j].X - _pointList[i].X) * (test.Y - _pointList[i].Y) / (_pointList[j].Y - _pointList[i].Y) + _pointList[i].X))
                {
                    result = !result;
                }
            }
            return result;
        }
        /**取消选中切片*/
        private void shapeCancelSelect()
        {
            // m_selected_num is 1-based, and a call with nothing selected does nothing. Clearing
            // sets shape_is_draw on that shape back to true, sets is_draw_select to false, and
            // zeroes the index.
            if (m_selected_num != 0) //如果已选择状态 则 m_selected_num 存储索引
            {
                is_draw_select = false;
                arry_shape[m_selected_num - 1].shape_is_draw = true;
                m_selected_num = 0;
            }
        }
        /**取消选中文字标签*/
        private void labelCancelSelect()
        {
            // Nothing changes while pureLabelEdit1 is visible, so an open editor keeps its label
            // selected; otherwise the label at the 1-based index gets is_draw back to true, and
            // both the flag and the index clear.
            if (is_select_lable && !this.pureLabelEdit1.Visible)
            {
                if (m_fancy_num_label > 0)
                {
                    arry_lable[m_fancy_num_label - 1].is_draw = true;
                }
                is_select_lable = false;
                m_fancy_num_label = 0;
            }
        }
        /**取消选中点碎片*/
        private void PointCancelSelect()
        {
            // Clears both fields only when is_select_point is set; M_isContain calls this before
            // taking a different point.
            if (is_select_point)
            {
                is_select_point = false;
                m_fancy_num_point = 0;
            }
        }

    }
}
