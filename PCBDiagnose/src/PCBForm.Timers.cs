/*
 * Timer callbacks and helpers for the PCB view's charts, recording, device watchdog and
 * drawn-shape lists. The chart timers read six shared temperature fields, chosen by each chart
 * form's chart_flag, and queue them into that form. ChartFromClose drops a shape once its chart
 * form is gone, and it rebuilds chart_flag from the open forms. ReductionPoint maps display points
 * back to the raw matrix grid for VideoReductionShape(List). The Delete and Reset methods shift
 * entries down in parallel arrays and shrink their counts, and OverallTimerOut drives the
 * recording clock, the shutter counter and the watchdog that hands reconnecting over to
 * open_dev_timer.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Accord.Video;

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        #region 私有属性
        /// <summary>
        /// Timer callback for the second chart form: it picks the left and right average, maximum
        /// and centre fields matching the form's chart_flag (1, 2 or 4) and queues them; any other
        /// flag queues nothing. If the form is gone or queuing throws, the timer stops and
        /// ChartFromClose removes the uncharted shape.
        /// </summary>
        private void TempLineTimerOut_2(object source, ElapsedEventArgs e)
        {
            
            if (m_ChartForm_2 != null)
            {
                try
                {
                    float atemp_l, tmax_l, ctemp_l, atemp_r, tmax_r, ctemp_r;
                    switch (m_ChartForm_2.chart_flag)
                    {
                        case 1:
                            // Any TempUnit other than 1 converts copies of all six values before
                            // they are queued; the fields stay in °C.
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
                            // The values are already in the chosen unit, and TempUnit goes along
                            // so the form knows which unit they are in.
                            m_ChartForm_2.UpdateQueueValue(atemp_l, tmax_l, ctemp_l
                                , atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
                        // Same as case 1, but it reads the second set of fields.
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
                            m_ChartForm_2.UpdateQueueValue(atemp_l, tmax_l, ctemp_l
                                , atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
                        // Flag 4, not 3, selects the third set; the flags 1, 2 and 4 add up to a
                        // distinct chart_flag total in ChartFromClose.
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
                            m_ChartForm_2.UpdateQueueValue(atemp_l, tmax_l, ctemp_l,
                                atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
                    }
                }
                catch (Exception e1)
                {
                    // The field is cleared before ChartFromClose so that this form no longer
                    // counts as open: its shape gets removed and its flag is left out of the new
                    // chart_flag total.
                    m_ChartForm_2 = null;
                    timeLineTimer_2.Stop();
                    ChartFromClose();
                    System.Console.WriteLine("==========="+e1.ToString());
                }
            }
            else
            {
                // A form already set to null leads to the same stop and cleanup, so a closed chart
                // ends its own timer on the next tick.
                timeLineTimer_2.Stop();
                ChartFromClose();
            }
        }
        /// <summary>
        /// This works the same as TempLineTimerOut_2, for the third chart form and timeLineTimer_3.
        /// </summary>
        private void TempLineTimerOut_3(object source, ElapsedEventArgs e)
        {
            if (m_ChartForm_3 != null)
            {
                try
                {
                    float atemp_l, tmax_l, ctemp_l, atemp_r, tmax_r, ctemp_r;
                    switch (m_ChartForm_3.chart_flag)
                    {
                        case 1:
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
                            m_ChartForm_3.UpdateQueueValue(atemp_l, tmax_l, ctemp_l
                                , atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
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
                            m_ChartForm_3.UpdateQueueValue(atemp_l, tmax_l, ctemp_l
                                , atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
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
                            m_ChartForm_3.UpdateQueueValue(atemp_l, tmax_l, ctemp_l,
                                atemp_r, tmax_r, ctemp_r, mainData.TempUnit);
                            break;
                    }
                }
                catch (Exception e1)
                {
                    m_ChartForm_3 = null;
                    timeLineTimer_3.Stop();
                    ChartFromClose();
                    System.Console.WriteLine("===========" + e1.ToString());
                }
            }
            else
            {
                timeLineTimer_3.Stop();
                ChartFromClose();
            }
        }

        //视频流
        private void doWorkVideo()
        {
            screenShot.FrameInterval = 40; //帧间隔,单位：ms .默认值 40（25帧/秒）
            // Each captured frame is written to videoFile as it arrives, so videoFile must be
            // ready to accept frames before Start is called.
            screenShot.NewFrame += new NewFrameEventHandler((object s, NewFrameEventArgs e1) =>
            {
                videoFile.WriteVideoFrame(e1.Frame);
            });
            screenShot.Start();
        }

        #region 矢量图形方法
        /**
         * 缩小相应坐标
         */
        private Point ReductionPoint(Point point)
        {
            // Maps a point from the displayed (turned and flipped) frame back to raw matrix
            // coordinates; any RotateAngle other than 90, 180 or 270 leaves the turn step out.
            Point pont_reduction = point;
            if (isYRoll)
            {
                pont_reduction = MyMatrixVary.RotatePoint(point, irMatrixRawDataWidth, irMatrixRawDataHeight, 5);
            }
            if (isXRoll)
            {
                pont_reduction = MyMatrixVary.RotatePoint(pont_reduction, irMatrixRawDataWidth, irMatrixRawDataHeight, 4);
            }
            // The flips are undone first, Y then X, and then the turn; for 90 and 270 width and
            // height are passed swapped because a quarter turn swaps the axes.
            switch (RotateAngle)
            {
                case 90:
                    pont_reduction = MyMatrixVary.RotatePoint(pont_reduction, irMatrixRawDataHeight, irMatrixRawDataWidth, 3);
                    break;
                case 180:
                    pont_reduction = MyMatrixVary.RotatePoint(pont_reduction, irMatrixRawDataWidth, irMatrixRawDataHeight, 2);
                    break;
                case 270:
                    pont_reduction = MyMatrixVary.RotatePoint(pont_reduction, irMatrixRawDataHeight, irMatrixRawDataWidth, 1);
                    break;
            }
            return pont_reduction;
        }
        /**
         * 缩小矢量数组坐标
         */
        private void UpdateLeakageShape(SHAPE_COM shape, Point[] points, int points_len)
        {
            for (int i = 0; i < points_len; i++)
            {
                // The shown frame is turned, then flipped; ReductionPoint undoes both.
                shape.shape_points[i] = ReductionPoint(points[i]);
            }
            // After mapping, a rectangle's two corners can swap roles (a 180 turn moves top-left
            // to bottom-right), so they are reordered; for example (10,5) and (3,8) become (3,5)
            // and (10,8). Only the first two points are used, and max_p and min_p are not set for
            // rectangles.
            if (shape.shape_type == (int)SHAPE_TYPE.M_RECT) {
                if (shape.shape_points[0].X > shape.shape_points[1].X)
                {
                    int x_temp = shape.shape_points[0].X;
                    shape.shape_points[0].X = shape.shape_points[1].X;
                    shape.shape_points[1].X = x_temp;
                }
                if (shape.shape_points[0].Y > shape.shape_points[1].Y)
                {
                    int y_temp = shape.shape_points[0].Y;
                    shape.shape_points[0].Y = shape.shape_points[1].Y;
                    shape.shape_points[1].Y = y_temp;
                }
                return;
            }
            // For lines and polygons, the bounding box of the first points_len mapped points is
            // stored; with points_len 0 both corners stay at (0,0).
            int max_x = 0, max_y = 0, min_x = 0, min_y = 0;
            int x_tmp = 0, y_tmp = 0;
            // The first point seeds all four bounds, so negative coordinates are handled without
            // sentinel values.
            for (int i = 0; i < points_len; i++)
            {
                x_tmp = shape.shape_points[i].X;
                y_tmp = shape.shape_points[i].Y;
                if (i == 0)
                {
                    max_x = x_tmp;
                    min_x = x_tmp;
                    max_y = y_tmp;
                    min_y = y_tmp;
                }
                else
                {
                    if (x_tmp < min_x)
                    {
                        min_x = x_tmp;
                    }
                    if (x_tmp > max_x)
                    {
                        max_x = x_tmp;
                    }
                    if (y_tmp < min_y)
                    {
                        min_y = y_tmp;
                    }
                    if (y_tmp > max_y)
                    {
                        max_y = y_tmp;
                    }
                }
            }
            shape.max_p = new Point(max_x, max_y);
            shape.min_p = new Point(min_x, min_y);
        }
        /**
         * 还原相应的矢量图集合为原始
         */
        private int VideoReductionShapeList(SHAPE_COM[] shape_videos, SHAPE_COM[] shapes, int shape_len)
        {
            for (int i = 0; i < shape_len; i++)
            {
                UpdateLeakageShape(shape_videos[i], shapes[i].shape_points, shapes[i].points_len);
            }
            return 0;
        }

        /**
         * 还原指定的矢量图集合为原始
         */
        private int VideoReductionShape(SHAPE_COM[] shape_videos, SHAPE_COM[] shapes, int shape_index)
        {
            // Does the same for a single index only, for when one shape changes; it also always
            // returns 0.
            UpdateLeakageShape(shape_videos[shape_index], shapes[shape_index].shape_points, shapes[shape_index].points_len);
            return 0;
        }
        #endregion

        

        #region 工具方法
        /// <summary>
        /// Finds the first listed shape whose shape_name matches none of the three open chart
        /// forms, removes it by moving the later entries down, and then recomputes chart_flag. Only
        /// one shape is removed per call.
        /// </summary>
        private void ChartFromClose() {
            bool is_null = true;
            // Example: three shapes named A, B and C with charts open for A and C. A and C are
            // skipped, B clears is_null, then C moves into slot 1 with shape_index 2, and the
            // count becomes 2.
            for (int i = 0; i < arry_shape_len; i++) {
                if (is_null) {
                    int shape_name = arry_shape[i].shape_name;
                    if (m_ChartForm_1 != null && m_ChartForm_1.shape_name == shape_name) {
                        continue;
                    }
                    if (m_ChartForm_2 != null && m_ChartForm_2.shape_name == shape_name)
                    {
                        continue;
                    }
                    if (m_ChartForm_3 != null && m_ChartForm_3.shape_name == shape_name)
                    {
                        continue;
                    }
                    is_null = false;
                }
                else {
                    arry_shape[i - 1] = arry_shape[i];
                    // Slot i-1 receives shape_index i, which keeps each index equal to its slot
                    // plus one.
                    arry_shape[i - 1].shape_index = i;
                    // arry_shape_video moves in step, so the raw-grid copies stay paired with
                    // their display shapes.
                    arry_shape_video[i - 1] = arry_shape_video[i];
                }
            }
            // Only a removed entry shortens the list; with every shape still charted none is.
            if (!is_null)
            {
                arry_shape_len--;
            }
            // Adds up the open forms' flags; for example, forms with flags 1 and 4 give chart_flag
            // 5.
            chart_flag = 0;
            if (m_ChartForm_1 != null)
            {
                chart_flag += m_ChartForm_1.chart_flag;
            }
            if (m_ChartForm_2 != null)
            {
                chart_flag += m_ChartForm_2.chart_flag;
            }
            if (m_ChartForm_3 != null)
            {
                chart_flag += m_ChartForm_3.chart_flag;
            }

        }
        /// <summary>
        /// Blinks the four 3D border panels while an alarm is active: red when the tick count is a
        /// multiple of 3, black at remainder 1, and unchanged at remainder 2, so each cycle shows
        /// one red tick and two black ones.
        /// </summary>
        private void Alert3DTimerOut(object source, ElapsedEventArgs e)
        {
            // The counter advances even while the 3D view is hidden, so the blink phase keeps
            // going.
            index_alare++;
            if (is_show_3d)
            {
                if (is_alarm)
                {
                    if (index_alare % 3 == 0)
                    {
                        is_update_3d_border = true;
                        panel_3d_top.BackColor = System.Drawing.Color.Red;
                        panel_3d_right.BackColor = System.Drawing.Color.Red;
                        panel_3d_bottom.BackColor = System.Drawing.Color.Red;
                        panel_3d_left.BackColor = System.Drawing.Color.Red;
                    }
                    else if (index_alare % 3 == 1)
                    {
                        is_update_3d_border = false;
                        panel_3d_top.BackColor = System.Drawing.Color.Black;
                        panel_3d_right.BackColor = System.Drawing.Color.Black;
                        panel_3d_bottom.BackColor = System.Drawing.Color.Black;
                        panel_3d_left.BackColor = System.Drawing.Color.Black;
                    }
                }
                else if (is_update_3d_border)
                {
                    is_update_3d_border = false;
                    panel_3d_top.BackColor = System.Drawing.Color.Black;
                    panel_3d_right.BackColor = System.Drawing.Color.Black;
                    panel_3d_bottom.BackColor = System.Drawing.Color.Black;
                    panel_3d_left.BackColor = System.Drawing.Color.Black;
                }
            }
            // Wraps the counter so it stays bounded; after a wrap the next tick is 1, which gives
            // black.
            if (index_alare > 10000)
            {
                index_alare = 0;
            }
        }

        /// <summary>
        /// Runs the periodic device work while the device is open. If the device is closed, or the
        /// watchdog flag was not set again since the last tick, it shows the disconnected state,
        /// starts open_dev_timer and stops itself.
        /// </summary>
        private void OverallTimerOut(object source, ElapsedEventArgs e) {
            if (is_open)
            {
                //录像时间
                if (is_record)
                {
                    // The post-increment shows the count as it was before this tick, so the first
                    // tick reads 00：00：00; a count of 3725 displays as 01：02：05.
                    TimeSpan ts = new TimeSpan(0, 0, seconds++);
                    // The label is updated through Invoke so the change runs on the form's thread,
                    // not the timer's.
                    this.Invoke(new Action(() =>
                    {
                        label_video_time.Text = ts.Hours.ToString("00") + "：" + ts.Minutes.ToString("00") + "：" + ts.Seconds.ToString("00");
                    }));
                }
                //更新相关测量
                if (fixedLen == 0) {
                    // fixedLen 0 marks the fixed range as not yet converted: the minimum
                    // temperature and the span are turned into start and end raw values, and their
                    // difference is kept. If that difference is 0, it is converted again on the
                    // next tick.
                    UVCManage.DevGetTempToRaw(mainData.Fixed_temp_min, out fixedStartRaw, out fixedEndRaw, (mainData.Fixed_temp_max - mainData.Fixed_temp_min));
                    fixedLen = fixedEndRaw - fixedStartRaw;
                    this.fixed_raw_sub = fixedLen;
                }
                // On every 61st tick the counter passes 60, SetUVC is sent with these arguments,
                // and counting starts over.
                shutter_counter++;
                if (shutter_counter > 60) { 
                    UVCManage.SetUVC(0x8000, 0);
                    shutter_counter = 0;
                }
                //看门狗检测
                if (!watchdog)
                {
                    // The device is stopped before the UI update, and is_open is cleared inside
                    // the invoked action.
                    UVCManage.StopDev();
                    this.Invoke(new Action(() =>
                    {
                        is_open = false;
                        label_status.Text = resourceManager.GetString("DevDisconnect");
                        label_dev_color.Image = Properties.Resources.status_red;
                    }));
                    open_dev_timer.Start();
                    overallTimer.Stop();
                }
                // Cleared on every tick, so code elsewhere has to set watchdog to true before the
                // next tick, or the device is treated as disconnected.
                watchdog = false;//复位
            }
            else
            {
                // Same disconnect handling as the watchdog path, but without StopDev, since the
                // device is already marked closed.
                this.Invoke(new Action(() =>
                {
                    is_open = false;
                    label_status.Text = resourceManager.GetString("DevDisconnect");
                    label_dev_color.Image = Properties.Resources.status_red;
                }));
                open_dev_timer.Start();
                overallTimer.Stop();
            }
        }


        /// <summary>
        /// Key timer callback: a pending is_3d_qh request starts a window drag on the form's
        /// thread, once. Ticks are counted: the first tick calls keyTimer.Start again, and the
        /// second resets the count, clears the short-temp-width state if both of its flags are set,
        /// and skips Start.
        /// </summary>
        private void KeyTimerOut(object source, ElapsedEventArgs e)
        {
            if (is_3d_qh)
            {
                this.Invoke(new Action(() =>
                {
                    WinUtils.FormUtils.DragWindow(this.Handle);
                }));
                is_3d_qh = false;
            }
            update_lut_sum++;
            if (update_lut_sum > 1)
            {
                // The state is cleared only when both flags are true; clearing them removes the
                // button's background image.
                if (short_temp_width_key && short_temp_width)
                {
                    short_temp_width = false;
                    short_temp_width_key = false;
                    panel_but_update_t_p.BackgroundImage = null;
                }
                update_lut_sum = 0;
                return;
            }
            keyTimer.Start();
        }

        /// <summary>
        /// Removes the selected shape. A shape with a chart goes through its chart's close,
        /// which removes the shape (ToMyCloseChart, ChartFromClose).
        /// </summary>
        private void DeleteSelectShape()
        {
            // m_selected_num is one-based (0 means nothing is selected), so the slot is one less
            // and the method needs a selection of at least 1.
            int index = m_selected_num - 1;
            // The chart flag is read before the selection state is reset, since that state is
            // cleared right away.
            int flag = arry_shape[index].shape_chart_flag;
            m_selected_num = 0;
            is_draw_select = false;
            pictureBox_display.Cursor = Cursors.Default;
            cursor_code = DRAW_CODE.None;
            foreach (MyChartForm chart in new MyChartForm[] { m_ChartForm_1, m_ChartForm_2, m_ChartForm_3 })
            {
                // A shape whose flag matches an open chart is handed to that chart's Close; the
                // early return keeps the shape from being removed a second time below.
                if (chart != null && flag > 0 && chart.chart_flag == flag)
                {
                    chart.Close();
                    return;
                }
            }
            // Later shapes move down one slot and keep shape_index equal to slot + 1.
            for (int i = index + 1; i < arry_shape_len; i++)
            {
                arry_shape[i - 1] = arry_shape[i];
                arry_shape[i - 1].shape_index = i;
                arry_shape_video[i - 1] = arry_shape_video[i];
            }
            // Without a chart, the shape is removed directly and the count drops by one.
            arry_shape_len--;
        }
        /// <summary>
        /// m_fancy_num_label is one-based: starting at that value copies each later label down one
        /// slot, overwriting the selected one. For example, with 4 labels and label 2 selected,
        /// slots 2 and 3 move to 1 and 2 and the count becomes 3. A value of 0 would write slot -1.
        /// </summary>
        private void DeleteSelectLabel()
        {
            for (int i = m_fancy_num_label; i < arry_lable_len; i++)
            {
                arry_lable[i - 1] = arry_lable[i];
            }
            arry_lable_len--;
            m_fancy_num_label = 0;
            is_select_lable = false;
            pictureBox_display.Cursor = Cursors.Default;
            cursor_code = DRAW_CODE.None;
        }
        /// <summary>
        /// Works like DeleteSelectLabel on the point list, with the one-based m_fancy_num_point; it
        /// also needs a selection of at least 1.
        /// </summary>
        private void DeleteSelectPoint()
        {
            for (int i = m_fancy_num_point; i < arry_point_len; i++)
            {
                arry_point[i - 1] = arry_point[i];
            }
            arry_point_len--;
            m_fancy_num_point = 0;
            is_select_point = false;
            pictureBox_display.Cursor = Cursors.Default;
            cursor_code = DRAW_CODE.None;
        }
        /// <summary>
        /// Clears the drawing: ends any drawing or label edit, cancels the selections and removes
        /// every shape (closing its chart), label and point.
        /// </summary>
        private void ResetView()
        {
            // Cancelling the label editor first ends any edit in progress before the lists are
            // cleared.
            pureLabelEdit1_AfterCancel(this, EventArgs.Empty);
            cursor_code = DRAW_CODE.None;
            is_draw = false;
            m_show_point_len = 0;
            pictureBox_display.Cursor = Cursors.Default;
            shapeCancelSelect();
            labelCancelSelect();
            PointCancelSelect();
            // Each open chart is closed, and its close path removes the shape it charts.
            foreach (MyChartForm chart in new MyChartForm[] { m_ChartForm_1, m_ChartForm_2, m_ChartForm_3 })
            {
                if (chart != null)
                {
                    chart.Close();
                }
            }
            // The counts are zeroed after the charts close, so shapes without a chart go too; only
            // the counts are reset, and the array slots keep their old contents.
            arry_shape_len = 0;
            arry_lable_len = 0;
            arry_point_len = 0;
        }

        /**
         * 画完结束
         */
        private void DrawEnd()
        {
            // Ends a multi-click drawing: a line needs at least 2 points and a polygon at least 3,
            // and with fewer the points are dropped without adding a shape.
            if (cursor_code == DRAW_CODE.None)
            {
                return;
            }
            switch (cursor_code)
            {
                case DRAW_CODE.lines:
                    if (m_show_point_len >= 2)
                    {
                        AddShape(draw_shape.shape_type, draw_shape.shape_points, m_show_point_len);
                    }
                    break;
                case DRAW_CODE.Polygon:
                    if (m_show_point_len >= 3)
                    {
                        AddShape(draw_shape.shape_type, draw_shape.shape_points, m_show_point_len);
                    }
                    break;
                default:
                    break;
            }
            // The drawing state is reset whether or not a shape was added, so the next click
            // starts a new drawing.
            cursor_code = DRAW_CODE.None;
            m_show_point_len = 0;
            is_draw = false;
        }
        #endregion
        #endregion
    }
}
