/*
 * Keyboard shortcuts, the palette range bar, the borderless window's buttons and resize strips,
 * and the form's start and shutdown are handled here. The range bar beside the image is driven by
 * panel heights: panel_lut_bottom and panel_lut_top grow from the base heights of panel_lut_min
 * and panel_lut_max to cut off the bottom and top of the range. Each change also sets
 * raw_temp_min, raw_temp_max and datalen_par_adjust, or temp_width_min and temp_width_max,
 * depending on is_fixed_temp_w: in fixed mode the bar spans fixedStartRaw to fixedEndRaw,
 * otherwise the current frame's minimum to maximum. At load the cameras are listed first, because
 * the settings file is named after the first one; ReadInitFile then fills mainData and settData,
 * and OpenDevTimerOut opens the camera at once or keeps retrying every second. On closing the
 * settings are written back before the timers and the device are stopped.
 */
using Accord.Video.FFMPEG;
using FTPClient;
using SharpGL;
using SharpGL.SceneGraph;
using SharpGL.SceneGraph.Assets;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

// 检漏模块中负责程序的主窗体展示、事件响应、业务协调及与底层设备（UVC摄像头、PCB板）交互的核心模块，实现温度数据的实时监测、异常预警和数据可视化。

namespace PCBDiagnose
{
    public partial class PCBForm : Form
    {
        /// <summary>
        /// Returning true marks a key as handled, so nothing else sees it. Before the camera is
        /// open every key returns false, so no shortcut works and base processing is skipped as
        /// well. While a label is being typed, keys go straight to base so the editor gets them,
        /// Delete and the arrows included.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!is_open)
            {
                return false;
            }
            if (is_edit_lable)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // Delete removes whatever kind of item is selected, checked in this order: labels,
            // then points, then drawn shapes. With the matching count at zero it returns false and
            // nothing is removed. After a deletion, or when nothing is selected at all, the key
            // still goes on to base processing.
            if (keyData == Keys.Delete)
            {
                if (is_select_lable)
                {
                    if (m_fancy_num_label == 0)
                    {
                        return false;
                    }
                    DeleteSelectLabel();
                }
                else if (is_select_point)
                {
                    if (m_fancy_num_point == 0)
                    {
                        return false;
                    }
                    DeleteSelectPoint();
                }
                else if (is_draw_select)
                {
                    if (m_selected_num == 0)
                    {
                        return false;
                    }
                    DeleteSelectShape();
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // Space widens the palette to the whole frame, as the full-range button does. The
            // first press starts keyTimer and raises both flags. Each repeat the keyboard sends
            // while the key is held sets Enabled to false and back to true, which starts a
            // System.Timers.Timer over and puts its countdown back to the full interval.
            if (keyData == Keys.Space)
            {
                if (!short_temp_width && !short_temp_width_key)
                {
                    keyTimer.Start();
                    short_temp_width = true;
                    short_temp_width_key = true;
                    panel_but_update_t_p.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_but;
                }
                if (keyTimer.Enabled)
                {
                    keyTimer.Enabled = false;
                    keyTimer.Enabled = true;
                }
                return true;
            }
            if (keyData == Keys.D)
            {
                ResetView();
                return true;
            }
            // A flips mainData.GbHighWarn and keeps panel_select_but_Alert visible exactly when
            // the alarm is on, so flag and indicator match after every press; the flag is saved as
            // HighWarn on closing.
            if (keyData == Keys.A)
            {
                if (mainData.GbHighWarn)
                {
                    mainData.GbHighWarn = false;
                    panel_select_but_Alert.Visible = false;
                }
                else
                {
                    mainData.GbHighWarn = true;
                    panel_select_but_Alert.Visible = true;
                }
                return true;
            }
            // M switches between the fixed range and the frame's own range, but only in the
            // Leakage function mode; in other modes the key is still swallowed. Passing the
            // current is_fixed_temp_w makes Update_fixed_temp leave fixed mode when it is on and
            // enter it when it is off.
            if (keyData == Keys.M)
            {
                if (m_fun_model == FUN_MODEL.Leakage)
                {
                    Update_fixed_temp(is_fixed_temp_w);
                }
                return true;
            }
            // Up raises the lower bound of the shown range by 0.2 degrees and leaves the upper
            // bound alone. The lower bar's height marks where that bound sits: the part of the
            // full span below it, scaled to panel_temp_show_height, plus the base height of
            // panel_lut_min.
            if (keyData == Keys.Up)
            {
                int scroll_min_height = panel_lut_min.Height;
                if (is_fixed_temp_w)
                {
                    // DevGetTempTable turns the current raw bounds into degrees. DevGetTempToRaw,
                    // called with a temperature and a span, gives the raw value at that
                    // temperature in its first out and at temperature plus span in its second, as
                    // Update_fixed_temp uses it. Here the second out of min_temp with span 0.2
                    // becomes the raw value of the new lower bound.
                    float max_temp = 0f;
                    UVCManage.DevGetTempTable(raw_temp_max, out max_temp);
                    float min_temp = 0f;
                    UVCManage.DevGetTempTable(raw_temp_min, out min_temp);
                    UVCManage.DevGetTempToRaw(max_temp, out int _, out int _, 0.2f);
                    int min_raw_value;
                    UVCManage.DevGetTempToRaw(min_temp, out int _, out min_raw_value, 0.2f);
                    // The step is refused when it would lift the lower bound above the upper one:
                    // with min 35.9 and max 36.0 nothing changes, since 36.1 is above 36.0.
                    if (min_temp + 0.2f > max_temp)
                    {
                        return true;
                    }
                    min_temp += 0.2f;
                    raw_temp_min = min_raw_value;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    // TempUnit 1 shows the stored °C value as it is; otherwise UnitConversion(1,
                    // …) turns the °C value into the display unit, the same conversion
                    // ReadInitFile uses for the alarm value.
                    if (mainData.TempUnit == 1)
                    {
                        label_lut_adjust_min.Text = min_temp.ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_min.Text = UnitConversion(1, min_temp).ToString("0.0");
                    }
                    // Worked example: fixedStartRaw 1000, fixedLen 2000, a new raw minimum of 1500
                    // and a show height of 400 give (1500 - 1000) / 2000 * 400 = 100 pixels above
                    // the base height.
                    panel_lut_bottom.Height = (int)((float)(min_raw_value - fixedStartRaw) / fixedLen * panel_temp_show_height.Height) + scroll_min_height;
                }
                else
                {
                    // In the frame-range mode temp_width_min and temp_width_max are the fractions
                    // of the frame's span cut off at the bottom and the top. A 0.2-degree step is
                    // 0.2 divided by that span: a frame from 20 to 40 gives a gap of 0.01, one
                    // percent of the bar. If the frame's maximum equals its minimum the gap is
                    // infinite, the check below is true and the key does nothing; the same holds
                    // in the other three arrow cases.
                    float gap = 0.2f / (m_tempPoint.maxTemp - m_tempPoint.minTemp);
                    // The two cut-offs may not overlap: with 0.3 cut at the top, the bottom
                    // cut-off stops before 0.7.
                    if (temp_width_min + gap > 1f - temp_width_max)
                    {
                        return true;
                    }
                    temp_width_min += gap;
                    panel_lut_bottom.Height = (int)(temp_width_min * panel_temp_show_height.Height) + scroll_min_height;
                    // In 3D mode grid.UpdateGLPar is called again with mainData's range settings
                    // after each change.
                    if (m_fun_model == FUN_MODEL.heat_3d)
                    {
                        grid.UpdateGLPar(mainData.TempWidthType, mainData.Temp_line_start, mainData.Temp_line_end, mainData.SmoothGrade3D);
                    }
                }
                // Both the bar and the palette picture are repainted so the new bound shows at
                // once.
                panel_lut_bottom.Refresh();
                pictureBox_lut.Refresh();
                return true;
            }
            // Down lowers the lower bound by 0.2 degrees. When panel_lut_bottom already sits at
            // its base height the bound is at the bottom of the range, and the key does nothing.
            if (keyData == Keys.Down)
            {
                int scroll_min_height = panel_lut_min.Height;
                if (panel_lut_bottom.Height == scroll_min_height)
                {
                    return true;
                }
                int scroll_down_height = 0;
                if (is_fixed_temp_w)
                {
                    float min_temp = 0f;
                    UVCManage.DevGetTempTable(raw_temp_min, out min_temp);
                    int min_raw_value;
                    int max_raw_value;
                    // The first out of min_temp - 0.2 is the raw value of the new lower bound.
                    // This mode has no guard of its own; the clamp after the branch stops the bar
                    // at the bottom.
                    UVCManage.DevGetTempToRaw(min_temp - 0.2f, out min_raw_value, out max_raw_value, 0.2f);
                    min_temp -= 0.2f;
                    raw_temp_min = min_raw_value;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    if (mainData.TempUnit == 1)
                    {
                        label_lut_adjust_min.Text = min_temp.ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_min.Text = UnitConversion(1, min_temp).ToString("0.0");
                    }
                    scroll_down_height = (int)((float)(min_raw_value - fixedStartRaw) / fixedLen * panel_temp_show_height.Height) + scroll_min_height;
                }
                else
                {
                    float gap = 0.2f / (m_tempPoint.maxTemp - m_tempPoint.minTemp);
                    // Here the guard keeps the bottom cut-off from going negative: 0.005 left with
                    // a gap of 0.01 is refused.
                    if (temp_width_min - gap < 0f)
                    {
                        return true;
                    }
                    temp_width_min -= gap;
                    scroll_down_height = (int)(temp_width_min * panel_temp_show_height.Height) + scroll_min_height;
                    if (m_fun_model == FUN_MODEL.heat_3d)
                    {
                        grid.UpdateGLPar(mainData.TempWidthType, mainData.Temp_line_start, mainData.Temp_line_end, mainData.SmoothGrade3D);
                    }
                }
                // The clamp runs after either mode. Once the new height reaches the base, the
                // lower bound is pinned to the fixed range's bottom: raw_temp_min becomes
                // fixedStartRaw and the label shows Fixed_temp_min. For example, a computed height
                // 2 pixels below the base ends at exactly the base.
                if (scroll_down_height <= scroll_min_height)
                {
                    if (mainData.TempUnit == 1)
                    {
                        label_lut_adjust_min.Text = mainData.Fixed_temp_min.ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_min.Text = UnitConversion(1, mainData.Fixed_temp_min).ToString("0.0");
                    }
                    raw_temp_min = fixedStartRaw;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    panel_lut_bottom.Height = scroll_min_height;
                }
                else
                {
                    panel_lut_bottom.Height = scroll_down_height;
                }
                panel_lut_bottom.Refresh();
                pictureBox_lut.Refresh();
                return true;
            }
            // Ctrl+Up moves the whole shown range up by 0.2 degrees, raising both the upper and
            // the lower bound.
            if (keyData == (Keys.Control | Keys.Up))
            {
                // When panel_lut_top is at its base height the upper bound is already at the top,
                // so the range cannot move up.
                if (panel_lut_top.Height == panel_lut_max.Height)
                {
                    return true;
                }
                int scroll_up_height = 0;
                int scroll_max_height = panel_lut_max.Height;
                int scroll_min_height = panel_lut_min.Height;
                if (is_fixed_temp_w)
                {
                    float max_temp = 0f;
                    // Both bounds are stepped by taking the second out of DevGetTempToRaw with
                    // span 0.2, which is the raw value 0.2 degrees above each current bound.
                    // Unlike Up there is no check here; the upper bar's height decides below
                    // whether the top has been reached.
                    UVCManage.DevGetTempTable(raw_temp_max, out max_temp);
                    float min_temp = 0f;
                    UVCManage.DevGetTempTable(raw_temp_min, out min_temp);
                    int max_raw_value;
                    UVCManage.DevGetTempToRaw(max_temp, out int _, out max_raw_value, 0.2f);
                    int min_raw_value;
                    UVCManage.DevGetTempToRaw(min_temp, out int _, out min_raw_value, 0.2f);
                    max_temp += 0.2f;
                    min_temp += 0.2f;
                    raw_temp_max = max_raw_value;
                    raw_temp_min = min_raw_value;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    if (mainData.TempUnit == 1)
                    {
                        label_lut_adjust_max.Text = max_temp.ToString("0.0");
                        label_lut_adjust_min.Text = min_temp.ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_max.Text = UnitConversion(1, max_temp).ToString("0.0");
                        label_lut_adjust_min.Text = UnitConversion(1, min_temp).ToString("0.0");
                    }
                    // The upper bar measures from the top: the part of the full span above the new
                    // raw maximum, scaled the same way and added to the base height of
                    // panel_lut_max. With fixedEndRaw 3000, fixedLen 2000, a new maximum of 2900
                    // and 400 pixels, that is 20 pixels over the base.
                    scroll_up_height = (int)((float)(fixedEndRaw - max_raw_value) / fixedLen * panel_temp_show_height.Height) + scroll_max_height;
                    panel_lut_bottom.Height = (int)((float)(min_raw_value - fixedStartRaw) / fixedLen * panel_temp_show_height.Height) + scroll_min_height;
                }
                else
                {
                    // Moving up shrinks the top cut-off and grows the bottom one by the same gap,
                    // so the width of the range stays the same. The guard stops the move when the
                    // top cut-off would go below zero.
                    float gap = 0.2f / (m_tempPoint.maxTemp - m_tempPoint.minTemp);
                    if (temp_width_max - gap < 0f)
                    {
                        return true;
                    }
                    temp_width_max -= gap;
                    temp_width_min += gap;
                    scroll_up_height = (int)(temp_width_max * panel_temp_show_height.Height) + scroll_max_height;
                    panel_lut_bottom.Height = (int)(temp_width_min * panel_temp_show_height.Height) + scroll_min_height;
                    if (m_fun_model == FUN_MODEL.heat_3d)
                    {
                        grid.UpdateGLPar(mainData.TempWidthType, mainData.Temp_line_start, mainData.Temp_line_end, mainData.SmoothGrade3D);
                    }
                }
                // Once the upper bar reaches its base, the upper bound is pinned: raw_temp_max
                // becomes fixedEndRaw, and the label shows the fixed maximum in fixed mode or the
                // frame's maximum otherwise.
                if (scroll_up_height <= scroll_max_height)
                {
                    if (mainData.TempUnit == 1)
                    {
                        if (is_fixed_temp_w)
                        {
                            label_lut_adjust_max.Text = mainData.Fixed_temp_max.ToString("0.0");
                        }
                        else
                        {
                            label_lut_adjust_max.Text = m_tempPoint.maxTemp.ToString("0.0");
                        }
                    }
                    else if (is_fixed_temp_w)
                    {
                        label_lut_adjust_max.Text = UnitConversion(1, mainData.Fixed_temp_max).ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_max.Text = UnitConversion(1, m_tempPoint.maxTemp).ToString("0.0");
                    }
                    raw_temp_max = fixedEndRaw;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    panel_lut_top.Height = scroll_max_height;
                }
                else
                {
                    panel_lut_top.Height = scroll_up_height;
                }
                return true;
            }
            // Ctrl+Down moves the whole shown range down by 0.2 degrees, lowering both bounds.
            if (keyData == (Keys.Control | Keys.Down))
            {
                if (pictureBox_lut.Height == panel_temp_width.Height - panel_lut_max.Height - panel_lut_min.Height)
                {
                    return true;
                }
                int scroll_down_height = 0;
                int scroll_max_height = panel_lut_max.Height;
                int scroll_min_height = panel_lut_min.Height;
                if (is_fixed_temp_w)
                {
                    float max_temp = 0f;
                    UVCManage.DevGetTempTable(raw_temp_max, out max_temp);
                    float min_temp = 0f;
                    UVCManage.DevGetTempTable(raw_temp_min, out min_temp);
                    int max_raw_value;
                    // The first out of each bound minus 0.2 is its new raw value. The step is
                    // refused when the lower bound would drop below Fixed_temp_min; the upper
                    // bound is not checked.
                    UVCManage.DevGetTempToRaw(max_temp - 0.2f, out max_raw_value, out int _, 0.2f);
                    int min_raw_value;
                    UVCManage.DevGetTempToRaw(min_temp - 0.2f, out min_raw_value, out int _, 0.2f);
                    if (min_temp - 0.2f < mainData.Fixed_temp_min)
                    {
                        return true;
                    }
                    max_temp -= 0.2f;
                    min_temp -= 0.2f;
                    raw_temp_max = max_raw_value;
                    raw_temp_min = min_raw_value;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    if (mainData.TempUnit == 1)
                    {
                        label_lut_adjust_max.Text = max_temp.ToString("0.0");
                        label_lut_adjust_min.Text = min_temp.ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_max.Text = UnitConversion(1, max_temp).ToString("0.0");
                        label_lut_adjust_min.Text = UnitConversion(1, min_temp).ToString("0.0");
                    }
                    panel_lut_top.Height = (int)((float)(fixedEndRaw - max_raw_value) / fixedLen * panel_temp_show_height.Height) + scroll_max_height;
                    scroll_down_height = (int)((float)(min_raw_value - fixedStartRaw) / fixedLen * panel_temp_show_height.Height) + scroll_min_height;
                }
                else
                {
                    // Moving down grows the top cut-off and shrinks the bottom one. It is refused
                    // when the bottom cut-off would go negative, so 0.004 left with a 0.01 gap
                    // leaves the range where it is.
                    float gap = 0.2f / (m_tempPoint.maxTemp - m_tempPoint.minTemp);
                    if (temp_width_min - gap < 0f)
                    {
                        return true;
                    }
                    temp_width_max += gap;
                    temp_width_min -= gap;
                    panel_lut_top.Height = (int)(temp_width_max * panel_temp_show_height.Height) + scroll_max_height;
                    scroll_down_height = (int)(temp_width_min * panel_temp_show_height.Height) + scroll_min_height;
                    if (m_fun_model == FUN_MODEL.heat_3d)
                    {
                        grid.UpdateGLPar(mainData.TempWidthType, mainData.Temp_line_start, mainData.Temp_line_end, mainData.SmoothGrade3D);
                    }
                }
                // As with Down, a lower bar at or under its base pins the lower bound to the fixed
                // range's bottom and to fixedStartRaw.
                if (scroll_down_height <= scroll_min_height)
                {
                    if (mainData.TempUnit == 1)
                    {
                        label_lut_adjust_min.Text = mainData.Fixed_temp_min.ToString("0.0");
                    }
                    else
                    {
                        label_lut_adjust_min.Text = UnitConversion(1, mainData.Fixed_temp_min).ToString("0.0");
                    }
                    raw_temp_min = fixedStartRaw;
                    datalen_par_adjust = raw_temp_max - raw_temp_min;
                    panel_lut_bottom.Height = scroll_min_height;
                }
                else
                {
                    panel_lut_bottom.Height = scroll_down_height;
                }
                return true;
            }
            // Escape during line or polygon drawing ends the shape through DrawEnd; any other
            // drawing tool is dropped and the cursor goes back to normal.
            if (keyData == Keys.Escape)
            {
                if (cursor_code == DRAW_CODE.lines || cursor_code == DRAW_CODE.Polygon)
                {
                    DrawEnd();
                }
                else
                {
                    cursor_code = DRAW_CODE.None;
                    pictureBox_display.Cursor = Cursors.Default;
                }
                return true;
            }
            // Left and Right are swallowed with no action, so they do not reach the form's
            // controls.
            if (keyData == Keys.Left)
            {
                return true;
            }
            if (keyData == Keys.Right)
            {
                return true;
            }
            // Every other key, including Ctrl combinations other than Up and Down, gets the normal
            // WinForms handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Toggles the fixed range; the argument is the state being left. Leaving it hides the
        /// fixed-range panels, puts both bars back to their base heights and zeroes both cut-offs,
        /// so the palette spans the whole frame again, and pictureBox_temp_top is collapsed to zero
        /// height.
        /// </summary>
        private void Update_fixed_temp(bool is_fixed)
        {
            if (is_fixed)
            {
                is_fixed_temp_w = false;
                panel_select_fast.Visible = false;
                panel_min_actual_temp.Visible = false;
                panel_max_actual_temp.Visible = false;
                pictureBox_temp_top.Height = 0;
                panel_lut_bottom.Height = panel_lut_min.Height;
                panel_lut_top.Height = panel_lut_max.Height;
                temp_width_min = 0f;
                temp_width_max = 0f;
                return;
            }
            // Entering fixed mode first sets the raw range to the full fixed span. The code below
            // then narrows it to a 4-degree window under the frame's maximum.
            raw_temp_max = fixedEndRaw;
            raw_temp_min = fixedStartRaw;
            datalen_par_adjust = fixedLen;
            is_fixed_temp_w = true;
            panel_select_fast.Visible = true;
            panel_min_actual_temp.Visible = true;
            panel_max_actual_temp.Visible = true;
            float max_temp;
            float min_temp;
            if (mainData.TempUnit == 1)
            {
                // label_max_fixed and label_min_fixed show the fixed range's ends with the unit
                // sign, using the float's default text rather than the one-decimal format of the
                // adjust labels.
                label_max_fixed.Text = mainData.Fixed_temp_max + tempUnitStr;
                label_min_fixed.Text = mainData.Fixed_temp_min + tempUnitStr;
                // The upper bound is the frame's maximum plus 1 degree, but no more than
                // Fixed_temp_max, and the lower bound lies 4 degrees under it. A frame maximum of
                // 35.2 with a fixed maximum of 80 gives 36.2 and 32.2; a frame maximum of 79.5
                // gives 80 and 76. The lower bound is not raised to Fixed_temp_min.
                if (m_tempPoint.maxTemp + 1f > mainData.Fixed_temp_max)
                {
                    max_temp = mainData.Fixed_temp_max;
                }
                else
                {
                    max_temp = m_tempPoint.maxTemp + 1f;
                }
                min_temp = max_temp - 4f;
                label_lut_adjust_max.Text = max_temp.ToString("0.0");
                label_lut_adjust_min.Text = min_temp.ToString("0.0");
            }
            else
            {
                label_max_fixed.Text = UnitConversion(1, mainData.Fixed_temp_max) + tempUnitStr;
                label_min_fixed.Text = UnitConversion(1, mainData.Fixed_temp_min) + tempUnitStr;
                if (m_tempPoint.maxTemp + 1f > mainData.Fixed_temp_max)
                {
                    max_temp = mainData.Fixed_temp_max;
                }
                else
                {
                    max_temp = m_tempPoint.maxTemp + 1f;
                }
                min_temp = max_temp - 4f;
                label_lut_adjust_max.Text = UnitConversion(1, max_temp).ToString("0.0");
                label_lut_adjust_min.Text = UnitConversion(1, min_temp).ToString("0.0");
            }
            // With a nonzero DevRegulate the bars are placed at the chosen degrees, while the raw
            // range is taken DevRegulate lower. With DevRegulate 1.5 and bounds 32.2 to 36.2,
            // labels and bars show 32.2 to 36.2, and the raw range starts at 30.7 and spans 4
            // degrees.
            if (mainData.DevRegulate != 0)
            {
                float temp_down = min_temp - mainData.DevRegulate;
                float temp_up = max_temp - mainData.DevRegulate;

                UVCManage.DevGetTempToRaw(min_temp, out int min_raw_value, out int max_raw_value, max_temp - min_temp);
                // Bar heights come from where the two raw values fall in the fixed raw span,
                // computed the same way as in ProcessCmdKey.
                int temp_down_height = (int)((float)(min_raw_value - fixedStartRaw) / fixedLen * panel_temp_show_height.Height);
                int temp_up_height = (int)((float)(fixedEndRaw - max_raw_value) / fixedLen * panel_temp_show_height.Height);

                UVCManage.DevGetTempToRaw(temp_down, out min_raw_value, out max_raw_value, temp_up - temp_down);
                raw_temp_max = max_raw_value;
                raw_temp_min = min_raw_value;
                datalen_par_adjust = raw_temp_max - raw_temp_min;
                // The lower bar is capped at the show height and the upper bar is kept from going
                // negative, so a window that reaches past the fixed range still draws inside the
                // bar.
                if (temp_down_height > panel_temp_show_height.Height)
                {
                    temp_down_height = panel_temp_show_height.Height;
                }
                if (temp_up_height < 0)
                {
                    temp_up_height = 0;
                }
                panel_lut_bottom.Height = panel_lut_min.Height + temp_down_height;
                panel_lut_top.Height = panel_lut_max.Height + 2 + temp_up_height;
            }
            else
            {
                // Without DevRegulate the same raw values both place the bars and set the range.
                UVCManage.DevGetTempToRaw(min_temp, out int min_raw_value, out int max_raw_value, max_temp - min_temp);
                int temp_down_height = (int)((float)(min_raw_value - fixedStartRaw) / fixedLen * panel_temp_show_height.Height);
                int temp_up_height = (int)((float)(fixedEndRaw - max_raw_value) / fixedLen * panel_temp_show_height.Height);
                raw_temp_max = max_raw_value;
                raw_temp_min = min_raw_value;
                datalen_par_adjust = raw_temp_max - raw_temp_min;
                if (temp_down_height > panel_temp_show_height.Height)
                {
                    temp_down_height = panel_temp_show_height.Height;
                }
                if (temp_up_height < 0)
                {
                    temp_up_height = 0;
                }
                panel_lut_bottom.Height = panel_lut_min.Height + temp_down_height;
                panel_lut_top.Height = panel_lut_max.Height + 2 + temp_up_height;
            }
        }
        /// <summary>
        /// The full-range button (and its caption label11) does what holding Space does: the
        /// palette spans the whole frame while it is pressed, and the narrowed range comes back
        /// when it is released.
        /// </summary>
        private void panel_but_update_t_p_MouseDown(object sender, MouseEventArgs e)
        {
            short_temp_width = true;
            panel_but_update_t_p.BackgroundImage = global::PCBDiagnose.Properties.Resources.select_but;
        }
        /// <summary>
        /// Releasing the button clears short_temp_width only; short_temp_width_key, which Space
        /// also sets, is left as it is.
        /// </summary>
        private void panel_but_update_t_p_MouseUp(object sender, MouseEventArgs e)
        {
            short_temp_width = false;
            panel_but_update_t_p.BackgroundImage = null;
        }
        /// <summary>
        /// Enter makes the box's value the alarm threshold. The box shows the unit in use, and the
        /// threshold is kept in °C. Text that is not a number is refused: the box shows the old
        /// value again.
        /// </summary>
        private void num_alarm_val_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter)
            {
                return;
            }
            // Marking the key handled stops the Enter character from going on to the box.
            e.Handled = true;
            // float.TryParse reads the text in the current culture. gfHighWarnTempChange keeps the
            // typed value in the display unit, so a rejected entry can be put back.
            // UnitConversion(-1, …) is the inverse of the (1, …) conversion used when showing the
            // value.
            if (float.TryParse(num_alarm_val.Text, out float value))
            {
                gfHighWarnTempChange = value;
                mainData.GfHighWarnTemp = mainData.TempUnit == 2 ? UnitConversion(-1, value) : value;
            }
            else
            {
                num_alarm_val.Text = gfHighWarnTempChange.ToString();
            }
        }
        /// <summary>
        /// Only sets is_pictures, and only while the camera is open; the picture itself is not
        /// taken in this handler.
        /// </summary>
        private void label_but_pic_Click(object sender, EventArgs e)
        {
            if (!is_open)
            {
                return;
            }
            is_pictures = true;
        }
        /// <summary>
        /// Confirming adds the label through AddLable unless the text is blank and
        /// m_fancy_num_label is 0, in which case nothing is added. Either way the editor is emptied
        /// and hidden, and is_edit_lable is cleared so ProcessCmdKey handles shortcuts again;
        /// unlike Cancel, confirming also drops the label selection.
        /// </summary>
        private void pureLabelEdit1_AfterOK(object sender, EventArgs e)
        {
            if (pureLabelEdit1.text.Trim() != "" || m_fancy_num_label != 0)
            {
                AddLable(m_fancy_num_label);
            }
            pureLabelEdit1.setText("");
            pureLabelEdit1.Hide();
            is_edit_lable = false;
            labelCancelSelect();
        }
        private void pureLabelEdit1_AfterCancel(object sender, EventArgs e)
        {
            pureLabelEdit1.setText("");
            pureLabelEdit1.Hide();
            is_edit_lable = false;
        }
        /// <summary>
        /// is_show_point_temp is true only while the cursor is over the image.
        /// </summary>
        private void pictureBox_display_MouseLeave(object sender, EventArgs e)
        {
            is_show_point_temp = false;
        }
        private void pictureBox_display_MouseEnter(object sender, EventArgs e)
        {
            is_show_point_temp = true;
        }
        /// <summary>
        /// The image is picked from the window's current maximized state, with one pair of images
        /// for hover and another for leave.
        /// </summary>
        private void panel_but_max_MouseEnter(object sender, EventArgs e)
        {
            if (WinUtils.FormUtils.IsMaximized(Handle))
            {
                panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_max;
            }
            else
            {
                panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.form_Max;
            }
        }
        private void panel_but_max_MouseLeave(object sender, EventArgs e)
        {
            if (WinUtils.FormUtils.IsMaximized(Handle))
            {
                panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_max_e;
            }
            else
            {
                panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.form_Max_e;
            }
        }
        private void panel_but_min_MouseEnter(object sender, EventArgs e)
        {
            panel_but_min.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_min;
        }
        private void panel_but_min_MouseLeave(object sender, EventArgs e)
        {
            panel_but_min.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_min_e;
        }
        /// <summary>
        /// Clicking flips the maximized state through WinUtils and sets the leave image that
        /// matches the new state.
        /// </summary>
        private void panel_but_max_Click(object sender, EventArgs e)
        {
            if (WinUtils.FormUtils.IsMaximized(Handle))
            {
                WinUtils.FormUtils.MaximizeWindow(Handle, false);
                panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.form_Max_e;
            }
            else
            {
                WinUtils.FormUtils.MaximizeWindow(Handle, true);
                panel_but_max.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_max_e;
            }
        }
        private void panel_but_min_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Close raises FormClosing, where the settings are saved and the device is shut down.
        /// </summary>
        private void but_close_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void panel_but_close_MouseEnter(object sender, EventArgs e)
        {
            panel_but_close.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_close;
        }
        private void panel_but_close_MouseLeave(object sender, EventArgs e)
        {
            panel_but_close.BackgroundImage = global::PCBDiagnose.Properties.Resources.from_close_e;
        }
        // The form has no border: its right and bottom strips resize it.
        private void panel_fill_two_right_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a resize; WinUtils drags the right edge here and the
            // bottom edge in the handler below.
            if (e.Button == MouseButtons.Left)
            {
                WinUtils.FormUtils.DragWindow(Handle, AnchorStyles.Right);
            }
        }
        private void panel_fill_two_right_MouseEnter(object sender, EventArgs e)
        {
            panel_fill_two_right.Cursor = Cursors.SizeWE;
        }
        private void panel_fill_two_right_MouseLeave(object sender, EventArgs e)
        {
            panel_fill_two_right.Cursor = Cursors.Default;
        }
        private void panel_fill_three_bottom_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WinUtils.FormUtils.DragWindow(Handle, AnchorStyles.Bottom);
            }
        }
        private void panel_fill_three_bottom_MouseEnter(object sender, EventArgs e)
        {
            panel_fill_three_bottom.Cursor = Cursors.SizeNS;
        }
        private void panel_fill_three_bottom_MouseLeave(object sender, EventArgs e)
        {
            panel_fill_three_bottom.Cursor = Cursors.Default;
        }
        private void panel_fill_three_Paint(object sender, PaintEventArgs e)
        {
        }
        private void panel_right_bottom_Click(object sender, EventArgs e)
        {
        }
        private void panel_temp_line_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// SelectedIndex is -1 when nothing is chosen; that case is skipped, so UpdateLut only gets
        /// an index of 0 or more.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBox1.SelectedIndex;
            if (index >= 0)
            {
                UpdateLut(index);
            }
        }
        private void panel_top_Click(object sender, EventArgs e)
        {
            Console.WriteLine("panel_top_Click111111111111111");
        }
        // panel_top is the title bar of the borderless form: dragging it moves the window.
        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WinUtils.FormUtils.DragWindow(Handle);
            }
        }
        private void panel_top_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// mainData and settData must exist before ReadInitFile fills them. exe_path must also be
        /// set before that call, since ReadInitFile falls back to the Picture and Video folders
        /// under it.
        /// </summary>
        private void PCBForm_Load(object sender, EventArgs e)
        {
            mainData = new SettingObject();
            settData = new SettingObject();
            // Pictures and videos go into these folders beside the program's files unless the
            // settings name others; the settings are in its Data folder.
            exe_path = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(exe_path, "Picture"));
            Directory.CreateDirectory(Path.Combine(exe_path, "Video"));
            // The settings are kept per camera, in Data/<camera name>.dat.
            MyFindDevs();
            // With no camera found the settings come from Data/PCBDiagnose.dat. The language is
            // applied only after the settings have been read.
            ReadInitFile(devs_list.Count > 0 ? devs_list[0].name : "PCBDiagnose");
            SetLang(mainData.Language1, this);
            ShowLangState();
            label_status.Text = resourceManager.GetString("DevDisconnect");
            // The frame buffers displayCallback copies into: 256x192 pixels, and for raws the
            // trailer behind them.
            raws = new short[256 * 192 + 12];
            temps = new float[256 * 192];
            mLastThermImage_video = new float[256 * 192];
            displayBuffer = new byte[256 * 192 * 3];
            displayBuffer_video = new byte[256 * 192 * 3];
            dst_rgb = new byte[256 * 192 * 3];
            // The five palette panels are listed before UpdateLut runs with the palette index read
            // from the settings.
            lut_panel_list.AddRange(new Panel[] { panel_box_lut_1, panel_box_lut_2, panel_box_lut_3, panel_box_lut_4, panel_box_lut_5 });
            UpdateLut(gLut);
            timeLineTimer_1.Elapsed += TempLineTimerOut_1;
            timeLineTimer_2.Elapsed += TempLineTimerOut_2;
            timeLineTimer_3.Elapsed += TempLineTimerOut_3;
            overallTimer.Elapsed += OverallTimerOut;
            alert3DTimer.Elapsed += Alert3DTimerOut;
            // KeyTimerOut starts the timer again itself while Space is held.
            keyTimer.AutoReset = false;
            keyTimer.Elapsed += KeyTimerOut;
            // OverallTimerOut starts this timer when the camera is gone; it tries to open it
            // again every second, on the UI thread.
            open_dev_timer = new System.Timers.Timer(1000);
            open_dev_timer.SynchronizingObject = this;
            open_dev_timer.Elapsed += OpenDevTimerOut;
            // Calling the handler directly tries the camera once at start, so a camera that is
            // already attached opens without a one-second wait; the timer only starts when that
            // attempt failed.
            OpenDevTimerOut(this, null);
            if (!is_open)
            {
                open_dev_timer.Start();
            }
            button_img_Click(this, EventArgs.Empty);
            panel_list_view.SizeChanged += panel_list_view_SizeChanged;
        }
        private void PCBForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WriteIniFile();
            if (is_record)
            {
                // A running recording is ended through the record button's own handler, just as a
                // click would end it.
                panel_video_but_Click(this, EventArgs.Empty);
            }
            // All timers are stopped before the device is stopped and closed.
            open_dev_timer.Stop();
            overallTimer.Stop();
            alert3DTimer.Stop();
            keyTimer.Stop();
            timeLineTimer_1.Stop();
            timeLineTimer_2.Stop();
            timeLineTimer_3.Stop();
            // A warning that still loops is stopped, as when the alarm ends.
            if (gbSoundWarningPlaying)
            {
                gbSoundWarningPlaying = false;
                gWarningSound.Stop();
            }
            // Frames that still come find the device closed and are not handed on.
            is_open = false;
            UVCManage.StopDev();
            UVCManage.DevClose();
        }
        private void PCBForm_Activated(object sender, EventArgs e)
        {
        }
        private void PCBForm_Move(object sender, EventArgs e)
        {
        }
        private void PCBForm_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fills devs_list with the cameras FindDevs reports: it writes one DEVICE into each of the
        /// first Nums blocks it is given.
        /// </summary>
        private void MyFindDevs()
        {
            // Four blocks of unmanaged memory, each the size of one DEVICE, are handed to
            // FindDevs, so at most four cameras are listed. Each found DEVICE is copied into a
            // managed struct with PtrToStructure before the blocks are freed, so devs_list keeps
            // its copies afterwards.
            IntPtr[] devs = new IntPtr[4];
            for (int i = 0; i < devs.Length; i++)
            {
                devs[i] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UVCManage.DEVICE)));
            }
            UVCManage.FindDevs(devs, devs.Length, out int nums);
            // The old list is cleared only after the search, so it ends up holding exactly what
            // this search found, and an empty list when nothing was found.
            devs_list.Clear();
            for (int i = 0; i < nums; i++)
            {
                devs_list.Add((UVCManage.DEVICE)Marshal.PtrToStructure(devs[i], typeof(UVCManage.DEVICE)));
            }
            foreach (IntPtr dev in devs)
            {
                Marshal.FreeHGlobal(dev);
            }
        }
        /// <summary>
        /// Opens and starts the first camera, if there is one, and shows it connected; then
        /// overallTimer watches it and this timer stops.
        /// </summary>
        private void OpenDevTimerOut(object source, System.Timers.ElapsedEventArgs e)
        {
            // Runs on the UI thread, because SynchronizingObject is the form, so it can set labels
            // directly. The search is repeated on every tick, so a camera plugged in later is
            // found.
            MyFindDevs();
            label_dev_sum.Text = devs_list.Count.ToString();
            // The && chain stops at the first failure: StartDev runs only once OpenDev has worked,
            // and 0 means success for both. If opening works but starting does not, nothing shows
            // as connected and the next tick searches and opens again.
            if (devs_list.Count > 0 && MyOpenDev(0) && UVCManage.StartDev() == 0)
            {
                is_open = true;
                watchdog = true;
                label_status.Text = resourceManager.GetString("DevConnection");
                label_dev_color.Image = Properties.Resources.status_green;
                open_dev_timer.Stop();
                overallTimer.Start();
            }
        }
        private bool MyOpenDev(int index)
        {
            // OpenDev reports the frame size; every width and height field is set from it, and
            // mLastThermImage_replace is sized to match.
            if (UVCManage.OpenDev(devs_list[index], out WIDTH, out HIGHT) == 0)
            {
                Datalength = (WIDTH * HIGHT);
                irRawDataWidth = WIDTH;
                irRawDataHeight = HIGHT;
                irMatrixRawDataWidth = WIDTH;
                irMatrixRawDataHeight = HIGHT;
                mLastThermImage_replace = new float[irRawDataWidth * irRawDataHeight];
                // The image is fitted into pictureBox_display keeping its aspect ratio, and w is
                // the width it would take at the box's full height. A 256x192 frame in a 640x400
                // box gives w = 533, so the height stays 400 and the width is 533. In a 500x400
                // box w exceeds 500, so the width is 500 and the height is 192 * 500 / 256 = 375.
                int w = (int)((float)(irRawDataWidth * pictureBox_display.Height) / irRawDataHeight);
                if (pictureBox_display.Width == w)
                {
                    imgShowWidth = pictureBox_display.Width;
                    imgShowHeight = pictureBox_display.Height;
                }
                else if (pictureBox_display.Width < w)
                {
                    imgShowWidth = pictureBox_display.Width;
                    imgShowHeight = (int)((float)(irRawDataHeight * imgShowWidth) / irRawDataWidth);
                }
                else
                {
                    imgShowHeight = pictureBox_display.Height;
                    imgShowWidth = (int)((float)(irRawDataWidth * imgShowHeight) / irRawDataHeight);
                }
                // The delegate is kept in a field so the garbage collector does not reclaim it
                // while native code still calls it; a delegate passed only as a temporary could be
                // collected.
                MyDisplayCallback = displayCallback;
                UVCManage.set_display_callback(MyDisplayCallback);
                // DevGetFixParam fills the six fields named in the call from the device.
                UVCManage.DevGetFixParam(out emiss, out refltmp, out airtmp, out Humi, out Distance, out Fix);
                return true;
            }
            return false;
        }
        private System.Media.SoundPlayer loadWarningSound(string soundname)
        {
            // A file named soundname in m_SoundPath is used when it exists. Otherwise the embedded
            // 03-Falling.wav is read from the assembly's Resources, found under the assembly name
            // plus ".Resources." plus the file name. Any exception gives null, so gWarningSound
            // can be null after ReadInitFile.
            Assembly _Assembly = Assembly.GetExecutingAssembly();
            string _ResourceDictionaryName = _Assembly.GetName().Name.ToString();
            System.Media.SoundPlayer _Sound;
            try
            {
                string fullFilePath = m_SoundPath + "/" + soundname;
                if (!File.Exists(fullFilePath))
                {
                    soundname = "03-Falling.wav";
                    _Sound = new System.Media.SoundPlayer(_Assembly.GetManifestResourceStream(_ResourceDictionaryName + ".Resources." + soundname));
                }
                else
                {
                    _Sound = new System.Media.SoundPlayer(fullFilePath);
                }
            }
            catch (Exception er1)
            {
                Console.WriteLine("loadWarningSound===========" + er1.ToString());
                return null;
            }
            return _Sound;
        }
        /// <summary>
        /// The settings file is created empty when it is missing, so INIhelp always has a file to
        /// read. Each key is read in its own try block, so a missing or unreadable value falls back
        /// to its own default without affecting the others. A null from GetValue counts as missing,
        /// and most keys treat an empty string the same way.
        /// </summary>
        private void ReadInitFile(string devicenum)
        {
            string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            string iniFileName = directory + "/" + devicenum + ".dat";
            if (!Directory.Exists(directory))//文件夹不存在，创建一个
            {
                Directory.CreateDirectory(directory);
            }
            if (!File.Exists(iniFileName))
            {
                File.Create(iniFileName).Close();
            }
            m_config = new INIhelp();
            m_config.SetName(iniFileName);
            string value;
            try
            {
                value = m_config.GetValue("Address");
                if (value == null)
                {
                    ftp_address = "";
                }
                else
                {
                    ftp_address = value;
                }
            }
            catch (Exception er8)
            {
                Console.WriteLine("ReadInitFile===========" + er8.ToString());
                ftp_address = "";
            }
            try
            {
                value = m_config.GetValue("Port");
                if (value == null)
                {
                    ftp_port = 21;
                }
                else
                {
                    // int.Parse throws on text that is not a number, and the catch then sets the
                    // default 21.
                    ftp_port = int.Parse(value);
                }
            }
            catch (Exception er7)
            {
                Console.WriteLine("ReadInitFile===========" + er7.ToString());
                ftp_port = 21;
            }
            // **** 新增修改界面温度最大值和最小值的记忆功能（上电后记忆  2021.06.12 ****
            try
            {
                value = m_config.GetValue("FixedTempMin");
                if (value == null)
                {
                    mainData.Fixed_temp_min = 0;
                }
                else
                {
                    // float.Parse here and ToString in WriteIniFile both use the current culture.
                    // Without a stored value the fixed range is 0 to 80.
                    mainData.Fixed_temp_min = float.Parse(value);
                }
            }
            catch (Exception er8)
            {
                Console.WriteLine("ReadInitFile===========" + er8.ToString());
                mainData.Fixed_temp_min = 0;
            }
            try
            {
                value = m_config.GetValue("FixedTempMax");
                if (value == null)
                {
                    mainData.Fixed_temp_max = 80;
                }
                else
                {
                    mainData.Fixed_temp_max = float.Parse(value);
                }
            }
            catch (Exception er7)
            {
                Console.WriteLine("ReadInitFile===========" + er7.ToString());
                mainData.Fixed_temp_max = 80;
            }
            // settData gets its own copy of the fixed range, unit, sound, interval, point setting
            // and paths, so both objects start out equal.
            settData.Fixed_temp_min = mainData.Fixed_temp_min;
            settData.Fixed_temp_max = mainData.Fixed_temp_max;
            try
            {
                value = m_config.GetValue("LanguageCode");
                if (value == null)
                {
                    mainData.Language1 = "";
                }
                else
                {
                    mainData.Language1 = value;
                }
            }
            catch (Exception er6)
            {
                Console.WriteLine("ReadInitFile===========" + er6.ToString());
                mainData.Language1 = "";
            }
            try
            {
                value = m_config.GetValue("Lut");
                if (value == null)
                {
                    gLut = 0;
                }
                else if (value != "")
                {
                    gLut = int.Parse(value);
                }
                else
                {
                    gLut = 0;
                }
            }
            catch (Exception er5)
            {
                Console.WriteLine("ReadInitFile===========" + er5.ToString());
                gLut = 0;
            }
            try
            {
                value = m_config.GetValue("HighWarn");
                if (value == null)
                {
                    mainData.GbHighWarn = false;
                }
                else if (value != "")
                {
                    mainData.GbHighWarn = bool.Parse(value);
                }
                else
                {
                    mainData.GbHighWarn = false;
                }
            }
            catch (Exception er4)
            {
                Console.WriteLine("ReadInitFile===========" + er4.ToString());
                mainData.GbHighWarn = false;
            }
            //温度单位
            try
            {
                value = m_config.GetValue("TempUnit");
                if (value == null)
                {
                    mainData.TempUnit = 1;
                }
                else if (value != "")
                {
                    mainData.TempUnit = int.Parse(value);
                }
                else
                {
                    mainData.TempUnit = 1;
                }
            }
            catch (Exception er4)
            {
                Console.WriteLine("ReadInitFile===========" + er4.ToString());
                mainData.TempUnit = 1;
            }
            settData.TempUnit = mainData.TempUnit;
            // tempUnitStr is °F for unit 2 and °C for any other value.
            if (mainData.TempUnit == 2)
            {
                tempUnitStr = "°F";
            }
            else
            {
                tempUnitStr = "°C";
            }
            try
            {
                value = m_config.GetValue("HighWarnTemp");
                if (value == null)
                {
                    mainData.GfHighWarnTemp = 0f;
                }
                else if (value != "")
                {
                    mainData.GfHighWarnTemp = float.Parse(value);
                }
                else
                {
                    mainData.GfHighWarnTemp = 0f;
                }
            }
            catch (Exception er3)
            {
                Console.WriteLine("ReadInitFile===========" + er3.ToString());
                mainData.GfHighWarnTemp = 0f;
            }
            // The alarm value is stored in °C and shown in the display unit; gfHighWarnTempChange
            // is what the box shows and what it returns to after a bad entry.
            if (mainData.TempUnit == 2)
            {
                gfHighWarnTempChange = UnitConversion(1, mainData.GfHighWarnTemp);
            }
            else
            {
                gfHighWarnTempChange = mainData.GfHighWarnTemp;
            }
            num_alarm_val.Text = gfHighWarnTempChange.ToString();
            try
            {
                value = m_config.GetValue("WarningSoundName");
                if (value == null)
                {
                    mainData.GsWarningSoundName = "03-Falling.wav";
                }
                else if (value != "")
                {
                    mainData.GsWarningSoundName = value;
                }
                else
                {
                    mainData.GsWarningSoundName = "03-Falling.wav";
                }
            }
            catch (Exception er2)
            {
                Console.WriteLine("ReadInitFile===========" + er2.ToString());
                mainData.GsWarningSoundName = "03-Falling.wav";
            }
            // The sound is loaded as soon as its name is known.
            gWarningSound = loadWarningSound(mainData.GsWarningSoundName);
            settData.GsWarningSoundName = mainData.GsWarningSoundName;
            try
            {
                value = m_config.GetValue("SoundIntervalSeconds");
                if (value == null)
                {
                    mainData.GdSoundIntervalSeconds = 5f;
                }
                else if (value != "")
                {
                    mainData.GdSoundIntervalSeconds = float.Parse(value);
                }
                else
                {
                    mainData.GdSoundIntervalSeconds = 5f;
                }
            }
            catch (Exception er1)
            {
                Console.WriteLine("ReadInitFile===========" + er1.ToString());
                mainData.GdSoundIntervalSeconds = 5f;
            }
            // An interval of zero or less becomes 1 second, while a missing or unparsable value
            // gives 5.
            if (mainData.GdSoundIntervalSeconds <= 0f)
            {
                mainData.GdSoundIntervalSeconds = 1f;
            }
            settData.GdSoundIntervalSeconds = mainData.GdSoundIntervalSeconds;
            try
            {
                value = m_config.GetValue("ShowHeightTemp");
                if (value == null)
                {
                    is_show_height_temp = false;
                }
                else if (value != "")
                {
                    is_show_height_temp = bool.Parse(value);
                }
                else
                {
                    is_show_height_temp = false;
                }
            }
            catch (Exception er)
            {
                Console.WriteLine("ReadInitFile===========" + er.ToString());
                is_show_height_temp = false;
            }
            // The panel is only made visible here when the setting is true; a false value leaves
            // it as the designer set it.
            if (is_show_height_temp)
            {
                panel_select_height_temp.Visible = true;
            }
            try
            {
                value = m_config.GetValue("ShowPointTemp");
                if (value == null)
                {
                    mainData.IsPointTemp = false;
                }
                else if (value != "")
                {
                    mainData.IsPointTemp = bool.Parse(value);
                }
                else
                {
                    mainData.IsPointTemp = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ReadInitFile===========" + ex.ToString());
                mainData.IsPointTemp = false;
            }
            settData.IsPointTemp = mainData.IsPointTemp;
            try
            {
                value = m_config.GetValue("ImagePath");
                if (value == null)
                {
                    mainData.PicPath = "";
                }
                else if (value != "")
                {
                    mainData.PicPath = value;
                }
                else
                {
                    mainData.PicPath = "";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ReadInitFile===========" + ex.ToString());
                mainData.PicPath = "";
            }
            // A path that does not exist, an empty one included, falls back to the Picture folder
            // beside the program, which Load has already created.
            if (!Directory.Exists(mainData.PicPath))
            {
                mainData.PicPath = exe_path + "/Picture";
            }
            settData.PicPath = mainData.PicPath;
            try
            {
                value = m_config.GetValue("VideoPath");
                if (value == null)
                {
                    mainData.VideoPath = "";
                }
                else if (value != "")
                {
                    mainData.VideoPath = value;
                }
                else
                {
                    mainData.VideoPath = "";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ReadInitFile===========" + ex.ToString());
                mainData.VideoPath = "";
            }
            // The video path falls back the same way, to the Video folder that Load created.
            if (!Directory.Exists(mainData.VideoPath))
            {
                mainData.VideoPath = exe_path + "/Video";
            }
            settData.VideoPath = mainData.VideoPath;
        }
        /// <summary>
        /// m_config is null when ReadInitFile never ran, and then nothing is saved.
        /// </summary>
        private void WriteIniFile()
        {
            if (m_config == null)
            {
                return;
            }
            m_config.SetValue("LanguageCode", mainData.Language1);
            m_config.SetValue("Lut", gLut.ToString());
            m_config.SetValue("HighWarn", mainData.GbHighWarn.ToString());
            // HighWarnTemp is saved with one decimal and SoundIntervalSeconds as a whole number,
            // so an interval of 2.4 reads back as 2 at the next start.
            m_config.SetValue("HighWarnTemp", mainData.GfHighWarnTemp.ToString("0.0"));
            m_config.SetValue("SoundIntervalSeconds", mainData.GdSoundIntervalSeconds.ToString("0"));
            m_config.SetValue("WarningSoundName", mainData.GsWarningSoundName);
            m_config.SetValue("TempUnit", mainData.TempUnit.ToString());
            m_config.SetValue("ShowHeightTemp", is_show_height_temp.ToString());
            m_config.SetValue("ShowPointTemp", mainData.IsPointTemp.ToString());
            m_config.SetValue("ImagePath", mainData.PicPath);
            m_config.SetValue("VideoPath", mainData.VideoPath);
            m_config.SetValue("FixedTempMax", mainData.Fixed_temp_max.ToString());
            m_config.SetValue("FixedTempMin", mainData.Fixed_temp_min.ToString());
            // The FTP address and port are set to fixed values before saving, so the file always
            // receives these rather than what ReadInitFile read, and the fields keep them
            // afterwards.
            ftp_address = "ftp.vendor.example";
            ftp_port = 21;
            m_config.SetValue("Address", ftp_address);
            m_config.SetValue("Port", ftp_port.ToString());
            m_config.SetValue("Version", softwareVersion.ToString());
        }
    }
}
