/*
 * Mouse handling for the form's image box and its 3D view. Each edit is a press, the moves made
 * while the button is held, and the release. cursor_code is the mode: MouseDown sets it, MouseMove
 * reads it to update the live preview in draw_shape, select_label or select_point, and MouseUp
 * reads it to write the result to arry_shape, arry_lable or arry_point and go back to a resting
 * mode. Three coordinate spaces meet here: picture-box pixels from the events, image pixels offset
 * by half the box's spare width and height, and raw data cells reached through ShowToBit and the
 * raw-to-show helpers. SizeChanged computes imgShowWidth and imgShowHeight, which every one of
 * those offsets depends on. The 3D handlers set up a SharpGL camera and feed two arc balls from
 * drags and the wheel.
 */
namespace PCBDiagnose
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SharpGL.SceneGraph.Cameras;

    public partial class PCBForm : Form
    {
        /// <summary>
        /// Updates the live preview for the current cursor_code while the pointer moves. Drawing
        /// modes write the cursor, in image coordinates, into the slot after the points already
        /// placed. Drag modes rebuild the preview from the stored item plus the offset from
        /// m_MouseDownPoint, so each move starts again from the stored item instead of adding to
        /// the last preview. Hover modes only call M_isContain and discard its result. Every drag
        /// reads its item at m_selected_num - 1, m_fancy_num_label - 1 or m_fancy_num_point - 1, so
        /// the MouseDown that started the drag must have set that index.
        /// </summary>
        private void pictureBox_display_MouseMove(object sender, MouseEventArgs e)
        {
            switch (this.cursor_code)
            {
                // While a line is being drawn, the slot after the placed points follows the
                // cursor.
                case DRAW_CODE.lines:
                    // Slot m_show_point_len - 1 holds the last placed point; the preview point is
                    // rewritten only when the cursor is not exactly on it.
                    if (this.is_draw && !this.draw_shape.shape_points[this.m_show_point_len - 1].Equals(e.Location))
                    {
                        // The image is centred in the box, so subtracting half the spare width and
                        // height turns box pixels into image pixels. Example: a 500-wide box
                        // showing a 400-wide image has an offset of 50, and a cursor at X 130
                        // becomes 80. The >> 1 halves the difference and rounds down.
                        this.draw_shape.shape_points[this.m_show_point_len].X = e.X - ((this.pictureBox_display.Width - this.imgShowWidth) >> 1);
                        this.draw_shape.shape_points[this.m_show_point_len].Y = e.Y - ((this.pictureBox_display.Height - this.imgShowHeight) >> 1);
                        // points_len counts the placed points plus the one under the cursor.
                        this.draw_shape.points_len = this.m_show_point_len + 1;
                    }
                    break;

                // A rectangle preview is always two ordered corners, rebuilt from the press and
                // the cursor on every move.
                case DRAW_CODE.Rect:
                    if (this.is_draw)
                    {
                        // m_show_point_len is 1 while a rectangle is drawn, so the cursor goes
                        // into slot 1 and the press point into slot 0.
                        this.draw_shape.shape_points[this.m_show_point_len].X = e.X - ((this.pictureBox_display.Width - this.imgShowWidth) >> 1);
                        this.draw_shape.shape_points[this.m_show_point_len].Y = e.Y - ((this.pictureBox_display.Height - this.imgShowHeight) >> 1);
                        // Slot 0 is rebuilt from the press on every move, because the swaps below
                        // may have moved the cursor's coordinates into it on an earlier move.
                        Point anchor = new Point(this.m_MouseDownPoint.X - ((this.pictureBox_display.Width - this.imgShowWidth) >> 1), this.m_MouseDownPoint.Y - ((this.pictureBox_display.Height - this.imgShowHeight) >> 1));
                        this.draw_shape.shape_points[0].X = anchor.X;
                        this.draw_shape.shape_points[0].Y = anchor.Y;
                        // The swaps keep slot 0 as the top-left and slot 1 as the bottom-right
                        // corner, whichever way the drag goes. Example: press at image (50,40),
                        // cursor at (20,60): the X values swap, giving (20,40) and (50,60); the Y
                        // values are already in order.
                        int swap = 0;
                        if (this.draw_shape.shape_points[0].X > this.draw_shape.shape_points[1].X)
                        {
                            swap = this.draw_shape.shape_points[0].X;
                            this.draw_shape.shape_points[0].X = this.draw_shape.shape_points[1].X;
                            this.draw_shape.shape_points[1].X = swap;
                        }
                        if (this.draw_shape.shape_points[0].Y > this.draw_shape.shape_points[1].Y)
                        {
                            swap = this.draw_shape.shape_points[0].Y;
                            this.draw_shape.shape_points[0].Y = this.draw_shape.shape_points[1].Y;
                            this.draw_shape.shape_points[1].Y = swap;
                        }
                        this.draw_shape.points_len = this.m_show_point_len + 1;
                    }
                    break;

                // An ellipse preview keeps slot 0 at the press and only moves slot 1 with the
                // cursor; the pair is put in order at release.
                case DRAW_CODE.Elipse:
                    if (this.is_draw)
                    {
                        this.draw_shape.shape_points[this.m_show_point_len].X = e.X - ((this.pictureBox_display.Width - this.imgShowWidth) >> 1);
                        this.draw_shape.shape_points[this.m_show_point_len].Y = e.Y - ((this.pictureBox_display.Height - this.imgShowHeight) >> 1);
                        this.draw_shape.points_len = this.m_show_point_len + 1;
                    }
                    break;

                // The corner under the cursor is shown after the pressed corners of the polygon.
                case DRAW_CODE.Polygon:
                    // m_show_point_len stays 0 until the first corner is pressed; checking it
                    // keeps the index m_show_point_len - 1 from being -1.
                    if ((this.is_draw && (this.m_show_point_len != 0)) && !this.draw_shape.shape_points[this.m_show_point_len - 1].Equals(e.Location))
                    {
                        this.draw_shape.shape_points[this.m_show_point_len].X = e.X - ((this.pictureBox_display.Width - this.imgShowWidth) >> 1);
                        this.draw_shape.shape_points[this.m_show_point_len].Y = e.Y - ((this.pictureBox_display.Height - this.imgShowHeight) >> 1);
                        this.draw_shape.points_len = this.m_show_point_len + 1;
                    }
                    break;

                // With no tool active, the pointer shows a readout of the raw cell under it,
                // unless it is over an item.
                case DRAW_CODE.None:
                    // is_show_point_temp is cleared while M_isContain reports the cursor over an
                    // item and set again once it does not.
                    if (this.M_isContain(e.Location))
                    {
                        this.is_show_point_temp = false;
                    }
                    else
                    {
                        this.is_show_point_temp = true;
                    }
                    // Both the main data setting and the hover state must allow the readout before
                    // it is moved.
                    if (this.mainData.IsPointTemp && this.is_show_point_temp)
                    {
                        Point location = e.Location;
                        if (this.irMatrixRawDataHeight > this.irMatrixRawDataWidth)
                        {
                            // The readout is placed 10 pixels right of and below the cursor, in
                            // image coordinates.
                            this.point_temp_location.X = (location.X + 10) - ((int)((this.pictureBox_display.Width - this.imgShowWidth) / 2f));
                            this.point_temp_location.Y = (location.Y + 10) - ((int)((this.pictureBox_display.Height - this.imgShowHeight) / 2f));
                        }
                        else
                        {
                            this.point_temp_location.X = (location.X + 10) - ((int)((this.pictureBox_display.Width - this.imgShowWidth) / 2f));
                            this.point_temp_location.Y = (location.Y + 10) - ((int)((this.pictureBox_display.Height - this.imgShowHeight) / 2f));
                        }
                        // The cell under the cursor is clamped into the raw grid, so a cursor in
                        // the margin around the image reads the nearest edge cell. With
                        // irMatrixRawDataWidth 160, a ShowToBit X of -3 becomes 0 and 170 becomes
                        // 159.
                        this.point_raw_location = this.ShowToBit(location);
                        if (this.point_raw_location.X < 0)
                        {
                            this.point_raw_location.X = 0;
                        }
                        if (this.point_raw_location.X > (this.irMatrixRawDataWidth - 1))
                        {
                            this.point_raw_location.X = this.irMatrixRawDataWidth - 1;
                        }
                        if (this.point_raw_location.Y < 0)
                        {
                            this.point_raw_location.Y = 0;
                        }
                        if (this.point_raw_location.Y > (this.irMatrixRawDataHeight - 1))
                        {
                            this.point_raw_location.Y = this.irMatrixRawDataHeight - 1;
                        }
                    }
                    break;

                // Drags the selected shape as a whole while the button is held.
                case DRAW_CODE.SelsectShape:
                    // is_move_down is set by the MouseDown that selected the shape, so the shape
                    // follows the cursor only while the button is held.
                    if (this.is_move_down)
                    {
                        // The last cursor position is saved for MouseUp, which turns the drag from
                        // m_MouseDownPoint to here into a raw offset; is_move tells it that a move
                        // took place.
                        this.m_MouseDownPoint_move = e.Location;
                        this.is_move = true;
                        SHAPE_COM shape_com = this.arry_shape[this.m_selected_num - 1];
                        // The preview is rebuilt each time from the stored raw points, converted
                        // to image coordinates.
                        Point[] points = this.rawShapeToShow(shape_com.shape_points);
                        int left = (this.pictureBox_display.Width - this.imgShowWidth) >> 1;
                        int top = (this.pictureBox_display.Height - this.imgShowHeight) >> 1;
                        int dx = e.X - this.m_MouseDownPoint.X;
                        int dy = e.Y - this.m_MouseDownPoint.Y;
                        // The shape's raw bounds, converted by rawMPointToPic, are compared with
                        // the image's edges in box pixels, from left and top to left +
                        // imgShowWidth and top + imgShowHeight, and the offset is cut so the
                        // bounds stay inside. Example: left 50, imgShowWidth 400, maxPic.X 430 and
                        // dx 30 give 460 > 450, so dx becomes 450 - 430 - 1 = 19.
                        Point maxPic = this.rawMPointToPic(this.draw_shape.max_p);
                        Point minPic = this.rawMPointToPic(this.draw_shape.min_p);
                        if ((maxPic.X + dx) > (this.imgShowWidth + left))
                        {
                            dx = ((this.imgShowWidth + left) - maxPic.X) - 1;
                        }
                        else if ((minPic.X + dx) < left)
                        {
                            dx = (left - minPic.X) + 1;
                        }
                        if ((maxPic.Y + dy) > (this.imgShowHeight + top))
                        {
                            dy = ((this.imgShowHeight + top) - maxPic.Y) - 1;
                        }
                        else if ((minPic.Y + dy) < top)
                        {
                            dy = (top - minPic.Y) + 1;
                        }
                        // points_len was copied from the stored shape when it was selected, so
                        // only that many points are shifted.
                        for (int i = 0; i < this.draw_shape.points_len; i++)
                        {
                            this.draw_shape.shape_points[i].X = points[i].X + dx;
                            this.draw_shape.shape_points[i].Y = points[i].Y + dy;
                        }
                    }
                    break;

                case DRAW_CODE.fancyShape:
                    // Over a shape body the readout is hidden; M_isContain is called only for what
                    // it updates, and its result is not used.
                    this.is_show_point_temp = false;
                    this.M_isContain(e.Location);
                    break;

                case DRAW_CODE.deleteShape:
                    this.M_isContain(e.Location);
                    break;

                // Moves one handle of the selected shape while the button is held on it.
                case DRAW_CODE.stretchShape:
                    // is_stretch_down is set when a press lands on a handle; without it, the move
                    // is only a hover test.
                    if (this.is_stretch_down)
                    {
                        // As for a whole-shape drag, the last position is kept for MouseUp and
                        // is_stretch records that the handle moved.
                        this.m_MouseDownPoint_move = e.Location;
                        this.is_stretch = true;
                        int left = (this.pictureBox_display.Width - this.imgShowWidth) >> 1;
                        int top = (this.pictureBox_display.Height - this.imgShowHeight) >> 1;
                        // The preview changes only while the cursor is inside the image rectangle,
                        // edges included; outside it, the last shape shown stays.
                        if (((e.X >= left) && (e.X <= (this.imgShowWidth + left))) && ((e.Y >= top) && (e.Y <= (this.imgShowHeight + top))))
                        {
                            int x = e.X - this.m_MouseDownPoint.X;
                            int y = e.Y - this.m_MouseDownPoint.Y;
                            SHAPE_COM shape_com = this.arry_shape[this.m_selected_num - 1];
                            Point[] points = this.rawShapeToShow(shape_com.shape_points);
                            // The handle index means something different for each shape_type.
                            // Types 1 and 4 move only the vertex at stretch_point_index. For type
                            // 2, slot 0 is the top-left and slot 1 the bottom-right corner, and
                            // handles 0 to 7 go clockwise from the top-left. Corner handles move
                            // both coordinates and edge handles only one; handle 2, for example,
                            // takes X from slot 1 and Y from slot 0, which is the top-right
                            // corner.
                            switch (shape_com.shape_type)
                            {
                                case 1:
                                    points[this.stretch_point_index].X += x;
                                    points[this.stretch_point_index].Y += y;
                                    break;

                                case 2:
                                    switch (this.stretch_point_index)
                                    {
                                        case 0:
                                            points[0].X += x;
                                            points[0].Y += y;
                                            break;

                                        case 1:
                                            points[0].Y += y;
                                            break;

                                        case 2:
                                            points[1].X += x;
                                            points[0].Y += y;
                                            break;

                                        case 3:
                                            points[1].X += x;
                                            break;

                                        case 4:
                                            points[1].X += x;
                                            points[1].Y += y;
                                            break;

                                        case 5:
                                            points[1].Y += y;
                                            break;

                                        case 6:
                                            points[0].X += x;
                                            points[1].Y += y;
                                            break;

                                        case 7:
                                            points[0].X += x;
                                            break;
                                    }
                                    break;

                                // Type 3 has four handles: top, right, bottom and left, in that
                                // order. Each moves one edge of the bounding box held in slots 0
                                // and 1.
                                case 3:
                                    switch (this.stretch_point_index)
                                    {
                                        case 0:
                                            points[0].Y += y;
                                            break;

                                        case 1:
                                            points[1].X += x;
                                            break;

                                        case 2:
                                            points[1].Y += y;
                                            break;

                                        case 3:
                                            points[0].X += x;
                                            break;
                                    }
                                    break;

                                case 4:
                                    points[this.stretch_point_index].X += x;
                                    points[this.stretch_point_index].Y += y;
                                    break;
                            }
                            // Only the first draw_shape.points_len slots are copied, the count set
                            // when the shape was selected.
                            for (int j = 0; j < this.draw_shape.points_len; j++)
                            {
                                this.draw_shape.shape_points[j] = points[j];
                            }
                        }
                    }
                    else
                    {
                        this.M_isContain(e.Location);
                    }
                    break;

                // Moves the preview of the selected label; MouseDown entered this mode and MouseUp
                // leaves it.
                case DRAW_CODE.SelsectLabel:
                    {
                        int dx = e.X - this.m_MouseDownPoint.X;
                        int dy = e.Y - this.m_MouseDownPoint.Y;
                        // The drag offset in box pixels is first mirrored for isYRoll and isXRoll
                        // and then turned for RotateAngle, before it is added to the label's
                        // stored place. Angles other than 90, 180 and 270 leave it unturned.
                        // Example: a drag of (5, 2) becomes (2, -5) at 90 and (-2, 5) at 270.
                        if (this.isYRoll)
                        {
                            dy = -dy;
                        }
                        if (this.isXRoll)
                        {
                            dx = -dx;
                        }
                        switch (this.RotateAngle)
                        {
                            case 90:
                                {
                                    int turn = dx;
                                    dx = dy;
                                    dy = -turn;
                                    break;
                                }
                            case 180:
                                dx = -dx;
                                dy = -dy;
                                break;

                            case 270:
                                {
                                    int turn = dy;
                                    dy = dx;
                                    dx = -turn;
                                    break;
                                }
                        }
                        // The stored label place is taken to box pixels, moved, and taken back to
                        // raw cells with ShowToBit. Only the preview select_label changes; MouseUp
                        // writes it back into arry_lable.
                        Point point = this.rawMPointToPic(this.arry_lable[this.m_fancy_num_label - 1].point_location);
                        point = this.ShowToBit(new Point(point.X + dx, point.Y + dy));
                        this.select_label.point_location = point;
                        break;
                    }

                // Moves the preview of the selected measurement point while the button is held.
                case DRAW_CODE.SelsectPoint:
                    // is_move_point_down comes from the press that selected the point;
                    // is_move_point tells MouseUp that the point really moved.
                    if (this.is_move_point_down)
                    {
                        this.is_move_point = true;
                        // The offset is mirrored and turned in the same way as for labels.
                        int dx = e.X - this.m_MouseDownPoint.X;
                        int dy = e.Y - this.m_MouseDownPoint.Y;
                        if (this.isYRoll)
                        {
                            dy = -dy;
                        }
                        if (this.isXRoll)
                        {
                            dx = -dx;
                        }
                        switch (this.RotateAngle)
                        {
                            case 90:
                                {
                                    int turn = dx;
                                    dx = dy;
                                    dy = -turn;
                                    break;
                                }
                            case 180:
                                dx = -dx;
                                dy = -dy;
                                break;

                            case 270:
                                {
                                    int turn = dy;
                                    dy = dx;
                                    dx = -turn;
                                    break;
                                }
                        }
                        // Starting from the stored point each time, the moved place goes into
                        // select_point; arry_point is written only at release.
                        Point pic = this.rawMPointToPic(this.arry_point[this.m_fancy_num_point - 1]);
                        Point raw = this.ShowToBit(new Point(pic.X + dx, pic.Y + dy));
                        this.select_point.X = raw.X;
                        this.select_point.Y = raw.Y;
                    }
                    else
                    {
                        // Without a press, moving in this mode only tests what is under the
                        // cursor.
                        this.M_isContain(e.Location);
                    }
                    break;

                // Hover modes over a label, a point or their delete handles only refresh what
                // M_isContain finds under the cursor.
                case DRAW_CODE.fancyLabel:
                case DRAW_CODE.deleteLabel:
                case DRAW_CODE.fancyPoint:
                case DRAW_CODE.deletePoint:
                    this.M_isContain(e.Location);
                    break;
            }
        }

        /// <summary>
        /// Finishes what the press and moves began. Drawing adds a rectangle or an ellipse through
        /// AddShape. A dragged or stretched shape has its raw points moved by the drag, scaled from
        /// image pixels to raw cells and clamped. A dragged label or point is written back from its
        /// preview. With cursor_code None nothing is done.
        /// </summary>
        private void pictureBox_display_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.cursor_code != DRAW_CODE.None)
            {
                // is_draw is tested before the drag modes, so while a shape is being drawn it
                // decides what the release does.
                if (this.is_draw)
                {
                    this.pictureBox_display.Cursor = Cursors.Default;
                    switch (this.cursor_code)
                    {
                        case DRAW_CODE.Rect:
                            {
                                UVCManage.M_POINT m_point;
                                UVCManage.M_POINT m_point2;
                                // Press and release are in box pixels and are put in order, so
                                // m_point is the top-left and m_point2 the bottom-right corner.
                                if (this.m_MouseDownPoint.X > e.X)
                                {
                                    m_point.X = e.X;
                                    m_point2.X = this.m_MouseDownPoint.X;
                                }
                                else
                                {
                                    m_point.X = this.m_MouseDownPoint.X;
                                    m_point2.X = e.X;
                                }
                                if (this.m_MouseDownPoint.Y > e.Y)
                                {
                                    m_point.Y = e.Y;
                                    m_point2.Y = this.m_MouseDownPoint.Y;
                                }
                                else
                                {
                                    m_point.Y = this.m_MouseDownPoint.Y;
                                    m_point2.Y = e.Y;
                                }
                                // A rectangle is at least 20 pixels wide and high; a smaller one
                                // is grown to the right and down. Example: press (100,100),
                                // release (110,130): 110 - 20 = 90 < 100, so the right edge
                                // becomes 120, while the height of 30 is kept.
                                if ((m_point2.X - 20) < m_point.X)
                                {
                                    m_point2.X = m_point.X + 20;
                                }
                                if ((m_point2.Y - 20) < m_point.Y)
                                {
                                    m_point2.Y = m_point.Y + 20;
                                }
                                // Both corners are passed through m_shapes_draw, and
                                // m_show_point_len is set to the two points handed over; the 2
                                // given to AddShape is the rectangle type that MouseDown also
                                // uses.
                                this.m_shapes_draw[0] = m_point;
                                this.m_shapes_draw[1] = m_point2;
                                this.m_show_point_len = 2;
                                this.AddShape(2, this.m_shapes_draw);
                                break;
                            }
                        case DRAW_CODE.Elipse:
                            {
                                // The ellipse is ordered in the same way but has no minimum size,
                                // and type 3 is passed.
                                UVCManage.M_POINT m_point;
                                UVCManage.M_POINT m_point2;
                                if (this.m_MouseDownPoint.X > e.X)
                                {
                                    m_point.X = e.X;
                                    m_point2.X = this.m_MouseDownPoint.X;
                                }
                                else
                                {
                                    m_point.X = this.m_MouseDownPoint.X;
                                    m_point2.X = e.X;
                                }
                                if (this.m_MouseDownPoint.Y > e.Y)
                                {
                                    m_point.Y = e.Y;
                                    m_point2.Y = this.m_MouseDownPoint.Y;
                                }
                                else
                                {
                                    m_point.Y = this.m_MouseDownPoint.Y;
                                    m_point2.Y = e.Y;
                                }
                                this.m_shapes_draw[0] = m_point;
                                this.m_shapes_draw[1] = m_point2;
                                this.m_show_point_len = 2;
                                this.AddShape(3, this.m_shapes_draw);
                                break;
                            }
                        // A polygon stays in drawing mode through each release; DrawEnd finishes
                        // it on a double-click or when its slots run out.
                        case DRAW_CODE.Polygon:
                            return;
                    }
                    // After the shape is added, the drawing mode ends.
                    this.cursor_code = DRAW_CODE.None;
                    this.is_draw = false;
                }
                else if (this.cursor_code == DRAW_CODE.SelsectShape)
                {
                    // Only a press followed by at least one move changes the shape; a click
                    // without a move takes the else branch and keeps the selection.
                    if (this.is_move && this.is_move_down)
                    {
                        this.is_move = false;
                        this.is_move_down = false;
                        SHAPE_COM shape_com = this.arry_shape[this.m_selected_num - 1];
                        this.cursor_code = DRAW_CODE.fancyShape;
                        // The drag, from the press to the last position MouseMove saw, is scaled
                        // from image pixels to raw cells with integer division, which truncates
                        // toward zero. Example: a 40-pixel drag with irMatrixRawDataWidth 160
                        // shown 640 wide gives 40 * 160 / 640 = 10 cells. A drag shorter than one
                        // cell gives 0, and nothing changes.
                        int dx = ((this.m_MouseDownPoint_move.X - this.m_MouseDownPoint.X) * this.irMatrixRawDataWidth) / this.imgShowWidth;
                        int dy = ((this.m_MouseDownPoint_move.Y - this.m_MouseDownPoint.Y) * this.irMatrixRawDataHeight) / this.imgShowHeight;
                        if ((dx != 0) || (dy != 0))
                        {
                            // The offset is cut so the bounds stay inside the raw grid. Example:
                            // max_p.X 150, dx 15, width 160: 165 >= 160, so dx loses 165 - 159 = 6
                            // and becomes 9, which puts max_p.X at 159.
                            if ((dx > 0) && ((shape_com.max_p.X + dx) >= irMatrixRawDataWidth))
                            {
                                dx -= (shape_com.max_p.X + dx) - (irMatrixRawDataWidth - 1);
                            }
                            else if ((shape_com.min_p.X + dx) < 0)
                            {
                                dx += 0 - (shape_com.min_p.X + dx);
                            }
                            if ((dy > 0) && ((shape_com.max_p.Y + dy) >= this.irMatrixRawDataHeight))
                            {
                                dy -= (shape_com.max_p.Y + dy) - (this.irMatrixRawDataHeight - 1);
                            }
                            else if ((shape_com.min_p.Y + dy) < 0)
                            {
                                dy += 0 - (shape_com.min_p.Y + dy);
                            }
                            // In the Compared model the shape is shown again and must also stay on
                            // one side of the middle, irRawDataWidth >> 1. RotateAngle and the
                            // isXRoll or isYRoll flag decide which side, and whether X or Y is
                            // tested. At 0 without a flip, max_p.X + dx may not pass the middle;
                            // with isXRoll, min_p.X + dx may not fall below it. A bound that would
                            // cross is placed exactly on the middle.
                            if (this.m_fun_model == FUN_MODEL.Compared)
                            {
                                shape_com.shape_is_draw = true;
                                switch (this.RotateAngle)
                                {
                                    case 90:
                                        if (this.isYRoll)
                                        {
                                            if ((shape_com.min_p.Y + dy) < (this.irRawDataWidth >> 1))
                                            {
                                                dy = (this.irRawDataWidth >> 1) - shape_com.min_p.Y;
                                            }
                                        }
                                        else if ((shape_com.max_p.Y + dy) > (this.irRawDataWidth >> 1))
                                        {
                                            dy = (this.irRawDataWidth >> 1) - shape_com.max_p.Y;
                                        }
                                        break;

                                    case 180:
                                        if (this.isXRoll)
                                        {
                                            if ((shape_com.max_p.X + dx) > (this.irRawDataWidth >> 1))
                                            {
                                                dx = (this.irRawDataWidth >> 1) - shape_com.max_p.X;
                                            }
                                        }
                                        else if ((shape_com.min_p.X + dx) < (this.irRawDataWidth >> 1))
                                        {
                                            dx = (this.irRawDataWidth >> 1) - shape_com.min_p.X;
                                        }
                                        break;

                                    case 270:
                                        if (this.isYRoll)
                                        {
                                            if ((shape_com.max_p.Y + dy) > (this.irRawDataWidth >> 1))
                                            {
                                                dy = (this.irRawDataWidth >> 1) - shape_com.max_p.Y;
                                            }
                                        }
                                        else if ((shape_com.min_p.Y + dy) < (this.irRawDataWidth >> 1))
                                        {
                                            dy = (this.irRawDataWidth >> 1) - shape_com.min_p.Y;
                                        }
                                        break;
                                }
                                // Angle 0 has no case in the switch above and is handled here.
                                if (this.RotateAngle == 0)
                                {
                                    if (this.isXRoll)
                                    {
                                        if ((shape_com.min_p.X + dx) < (this.irRawDataWidth >> 1))
                                        {
                                            dx = (this.irRawDataWidth >> 1) - shape_com.min_p.X;
                                        }
                                    }
                                    else if ((shape_com.max_p.X + dx) > (this.irRawDataWidth >> 1))
                                    {
                                        dx = (this.irRawDataWidth >> 1) - shape_com.max_p.X;
                                    }
                                }
                            }
                            else
                            {
                                // Outside the Compared model, shape_is_draw is left off after a
                                // move.
                                shape_com.shape_is_draw = false;
                            }
                            // The bounds and every point move by the same clamped offset, so min_p
                            // and max_p keep enclosing the points.
                            shape_com.shape_is_calculate = true;
                            shape_com.max_p.X += dx;
                            shape_com.max_p.Y += dy;
                            shape_com.min_p.X += dx;
                            shape_com.min_p.Y += dy;
                            for (int i = 0; i < shape_com.points_len; i++)
                            {
                                shape_com.shape_points[i].X += dx;
                                shape_com.shape_points[i].Y += dy;
                            }
                            Point[] points = this.rawShapeToShow(shape_com.shape_points);
                            for (int j = 0; j < points.Length; j++)
                            {
                                points[j].X += (this.pictureBox_display.Width - this.imgShowWidth) >> 1;
                                points[j].Y += (this.pictureBox_display.Height - this.imgShowHeight) >> 1;
                            }
                            // The preview is refreshed from the moved shape, in image coordinates,
                            // before the selections are ended.
                            this.draw_shape.points_len = shape_com.points_len;
                            this.draw_shape.max_p = shape_com.max_p;
                            this.draw_shape.min_p = shape_com.min_p;
                            this.draw_shape.shape_type = shape_com.shape_type;
                            this.draw_shape.shape_is_exact = shape_com.shape_is_exact;
                            this.draw_shape.shape_points = this.rawShapeToShow(shape_com.shape_points);
                            // VideoReductionShape is given both shape arrays and the 0-based index
                            // of the moved shape.
                            this.VideoReductionShape(this.arry_shape_video, this.arry_shape, this.m_selected_num - 1);
                            this.shapeCancelSelect();
                            this.labelCancelSelect();
                            this.PointCancelSelect();
                        }
                    }
                    else
                    {
                        // With no move, the flags are cleared and the mode goes back to fancyShape
                        // with the shape still selected.
                        this.is_move = false;
                        this.is_move_down = false;
                        this.cursor_code = DRAW_CODE.fancyShape;
                    }
                }
                else if (this.cursor_code == DRAW_CODE.stretchShape)
                {
                    // As for a move, only a press on a handle followed by a move counts, and the
                    // drag is scaled to raw cells in the same way.
                    if (this.is_stretch && this.is_stretch_down)
                    {
                        this.is_stretch = false;
                        this.is_stretch_down = false;
                        this.cursor_code = DRAW_CODE.fancyShape;
                        SHAPE_COM shape_com = this.arry_shape[this.m_selected_num - 1];
                        int dx = ((this.m_MouseDownPoint_move.X - this.m_MouseDownPoint.X) * this.irMatrixRawDataWidth) / this.imgShowWidth;
                        int dy = ((this.m_MouseDownPoint_move.Y - this.m_MouseDownPoint.Y) * this.irMatrixRawDataHeight) / this.imgShowHeight;
                        if ((dx != 0) || (dy != 0))
                        {
                            // width is the right-hand X limit the clamps below use. In the
                            // Compared model it is halved, so with a lower limit of 0 handles stay
                            // in the left half.
                            int width = this.irMatrixRawDataWidth;
                            if (this.m_fun_model == FUN_MODEL.Compared)
                            {
                                width = this.irMatrixRawDataWidth >> 1;
                            }
                            // Types other than the rectangle and the ellipse clamp the grabbed
                            // vertex into 0 to width - 1 across and 0 to irMatrixRawDataHeight - 1
                            // down; those two types clamp per handle below.
                            if ((shape_com.shape_type != 3) && (shape_com.shape_type != 2))
                            {
                                Point point = shape_com.shape_points[this.stretch_point_index];
                                if ((dx > 0) && ((point.X + dx) >= width))
                                {
                                    dx -= (point.X + dx) - (width - 1);
                                }
                                else if ((point.X + dx) < 0)
                                {
                                    dx += 0 - (point.X + dx);
                                }
                                if ((dy > 0) && ((point.Y + dy) >= this.irMatrixRawDataHeight))
                                {
                                    dy -= (point.Y + dy) - (this.irMatrixRawDataHeight - 1);
                                }
                                else if ((point.Y + dy) < 0)
                                {
                                    dy += 0 - (point.Y + dy);
                                }
                            }
                            switch (shape_com.shape_type)
                            {
                                // Each rectangle handle moves only its own edges. Each moved edge
                                // is kept inside the grid and at least 5 cells from the opposite
                                // edge. Example for handle 0: min_p (10,10), max_p (40,30), dx 28:
                                // 10 + 28 = 38 >= 35, so dx loses 3 and min_p.X ends at 35. The
                                // right edge is limited by width and the bottom edge by HIGHT.
                                case 2:
                                    {
                                        switch (this.stretch_point_index)
                                        {
                                            case 0:
                                                {
                                                    Point corner = shape_com.min_p;
                                                    if ((corner.X + dx) >= (shape_com.max_p.X - 5))
                                                    {
                                                        dx -= (corner.X + dx) - (shape_com.max_p.X - 5);
                                                    }
                                                    else if ((corner.X + dx) < 0)
                                                    {
                                                        dx += 0 - (corner.X + dx);
                                                    }
                                                    if ((corner.Y + dy) >= (shape_com.max_p.Y - 5))
                                                    {
                                                        dy -= (corner.Y + dy) - (shape_com.max_p.Y - 5);
                                                    }
                                                    else if ((corner.Y + dy) < 0)
                                                    {
                                                        dy += 0 - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[0].X += dx;
                                                    shape_com.shape_points[0].Y += dy;
                                                    shape_com.min_p.X += dx;
                                                    shape_com.min_p.Y += dy;
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    Point corner = shape_com.min_p;
                                                    if ((corner.Y + dy) >= (shape_com.max_p.Y - 5))
                                                    {
                                                        dy -= (corner.Y + dy) - (shape_com.max_p.Y - 5);
                                                    }
                                                    else if ((corner.Y + dy) < 0)
                                                    {
                                                        dy += 0 - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[0].Y += dy;
                                                    shape_com.min_p.Y += dy;
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    Point corner = new Point(shape_com.max_p.X, shape_com.min_p.Y);
                                                    if ((corner.X + dx) >= width)
                                                    {
                                                        dx -= (corner.X + dx) - (width - 1);
                                                    }
                                                    else if ((corner.X + dx) < (shape_com.min_p.X + 5))
                                                    {
                                                        dx += (shape_com.min_p.X + 5) - (corner.X + dx);
                                                    }
                                                    if ((corner.Y + dy) >= (shape_com.max_p.Y - 5))
                                                    {
                                                        dy -= (corner.Y + dy) - (shape_com.max_p.Y - 5);
                                                    }
                                                    else if ((corner.Y + dy) < 0)
                                                    {
                                                        dy += 0 - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[1].X += dx;
                                                    shape_com.shape_points[0].Y += dy;
                                                    shape_com.max_p.X += dx;
                                                    shape_com.min_p.Y += dy;
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    Point corner = shape_com.max_p;
                                                    if ((corner.X + dx) >= width)
                                                    {
                                                        dx -= (corner.X + dx) - (width - 1);
                                                    }
                                                    else if ((corner.X + dx) < (shape_com.min_p.X + 5))
                                                    {
                                                        dx += (shape_com.min_p.X + 5) - (corner.X + dx);
                                                    }
                                                    shape_com.shape_points[1].X += dx;
                                                    shape_com.max_p.X += dx;
                                                    break;
                                                }
                                            case 4:
                                                {
                                                    Point corner = shape_com.max_p;
                                                    if ((corner.X + dx) >= width)
                                                    {
                                                        dx -= (corner.X + dx) - (width - 1);
                                                    }
                                                    else if ((corner.X + dx) < (shape_com.min_p.X + 5))
                                                    {
                                                        dx += (shape_com.min_p.X + 5) - (corner.X + dx);
                                                    }
                                                    if ((corner.Y + dy) >= this.HIGHT)
                                                    {
                                                        dy -= (corner.Y + dy) - (this.HIGHT - 1);
                                                    }
                                                    else if ((corner.Y + dy) < (shape_com.min_p.Y + 5))
                                                    {
                                                        dy += (shape_com.min_p.Y + 5) - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[1].X += dx;
                                                    shape_com.shape_points[1].Y += dy;
                                                    shape_com.max_p.X += dx;
                                                    shape_com.max_p.Y += dy;
                                                    break;
                                                }
                                            case 5:
                                                {
                                                    Point corner = shape_com.max_p;
                                                    if ((dy > 0) && ((corner.Y + dy) >= this.HIGHT))
                                                    {
                                                        dy -= (corner.Y + dy) - (this.HIGHT - 1);
                                                    }
                                                    else if ((corner.Y + dy) < (shape_com.min_p.Y + 5))
                                                    {
                                                        dy += (shape_com.min_p.Y + 5) - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[1].Y += dy;
                                                    shape_com.max_p.Y += dy;
                                                    break;
                                                }
                                            case 6:
                                                {
                                                    Point corner = new Point(shape_com.min_p.X, shape_com.max_p.Y);
                                                    if ((dx > 0) && ((corner.X + dx) >= (shape_com.max_p.X - 5)))
                                                    {
                                                        dx -= (corner.X + dx) - (shape_com.max_p.X - 5);
                                                    }
                                                    else if ((corner.X + dx) < 0)
                                                    {
                                                        dx += 0 - (corner.X + dx);
                                                    }
                                                    if ((dy > 0) && ((corner.Y + dy) >= this.HIGHT))
                                                    {
                                                        dy -= (corner.Y + dy) - (this.HIGHT - 1);
                                                    }
                                                    else if ((corner.Y + dy) < (shape_com.min_p.Y + 5))
                                                    {
                                                        dy += (shape_com.min_p.Y + 5) - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[0].X += dx;
                                                    shape_com.shape_points[1].Y += dy;
                                                    shape_com.min_p.X += dx;
                                                    shape_com.max_p.Y += dy;
                                                    break;
                                                }
                                            case 7:
                                                {
                                                    Point corner = shape_com.min_p;
                                                    if ((dx > 0) && ((corner.X + dx) >= (shape_com.max_p.X - 5)))
                                                    {
                                                        dx -= (corner.X + dx) - (shape_com.max_p.X - 5);
                                                    }
                                                    else if ((corner.X + dx) < 0)
                                                    {
                                                        dx += 0 - (corner.X + dx);
                                                    }
                                                    shape_com.shape_points[0].X += dx;
                                                    shape_com.min_p.X += dx;
                                                    break;
                                                }
                                        }
                                        // After a rectangle or ellipse stretch the method returns
                                        // without refreshing draw_shape or ending the selections;
                                        // the mode is already fancyShape.
                                        this.VideoReductionShape(this.arry_shape_video, this.arry_shape, this.m_selected_num - 1);
                                        return;
                                    }
                                // The four ellipse handles move the top, right, bottom and left
                                // edges, with the same 5-cell gap and grid limits.
                                case 3:
                                    {
                                        switch (this.stretch_point_index)
                                        {
                                            case 0:
                                                {
                                                    Point corner = shape_com.min_p;
                                                    if ((corner.Y + dy) >= (shape_com.max_p.Y - 5))
                                                    {
                                                        dy -= (corner.Y + dy) - (shape_com.max_p.Y - 5);
                                                    }
                                                    else if ((corner.Y + dy) < 0)
                                                    {
                                                        dy += 0 - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[0].Y += dy;
                                                    shape_com.min_p.Y += dy;
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    Point corner = shape_com.max_p;
                                                    if ((dx > 0) && ((corner.X + dx) >= width))
                                                    {
                                                        dx -= (corner.X + dx) - (width - 1);
                                                    }
                                                    else if ((corner.X + dx) < (shape_com.min_p.X + 5))
                                                    {
                                                        dx += (shape_com.min_p.X + 5) - (corner.X + dx);
                                                    }
                                                    shape_com.shape_points[1].X += dx;
                                                    shape_com.max_p.X += dx;
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    Point corner = new Point(shape_com.min_p.X, shape_com.max_p.Y);
                                                    if ((dy > 0) && ((corner.Y + dy) >= this.HIGHT))
                                                    {
                                                        dy -= (corner.Y + dy) - (this.HIGHT - 1);
                                                    }
                                                    else if ((corner.Y + dy) < (shape_com.min_p.Y + 5))
                                                    {
                                                        dy += (shape_com.min_p.Y + 5) - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[1].Y += dy;
                                                    shape_com.max_p.Y += dy;
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    Point corner = new Point(shape_com.min_p.X, shape_com.max_p.Y);
                                                    if ((dx > 0) && ((corner.X + dx) >= (shape_com.max_p.X - 5)))
                                                    {
                                                        dx -= (corner.X + dx) - (shape_com.max_p.X - 5);
                                                    }
                                                    else if ((corner.X + dx) < 0)
                                                    {
                                                        dx += 0 - (corner.X + dx);
                                                    }
                                                    if ((dy > 0) && ((corner.Y + dy) >= shape_com.max_p.Y))
                                                    {
                                                        dy -= (corner.Y + dy) - (shape_com.max_p.Y - 5);
                                                    }
                                                    else if ((corner.Y + dy) < 0)
                                                    {
                                                        dy += 0 - (corner.Y + dy);
                                                    }
                                                    shape_com.shape_points[0].X += dx;
                                                    shape_com.min_p.X += dx;
                                                    break;
                                                }
                                        }
                                        this.VideoReductionShape(this.arry_shape_video, this.arry_shape, this.m_selected_num - 1);
                                        return;
                                    }
                                // A vertex of type 1 or 4 takes the clamped offset, and the bounds
                                // are only widened to take it in; they are not worked out again
                                // from the other vertices.
                                case 1:
                                case 4:
                                    shape_com.shape_points[this.stretch_point_index].X += dx;
                                    shape_com.shape_points[this.stretch_point_index].Y += dy;
                                    if (shape_com.shape_points[this.stretch_point_index].X > shape_com.max_p.X)
                                    {
                                        shape_com.max_p.X = shape_com.shape_points[this.stretch_point_index].X;
                                    }
                                    if (shape_com.shape_points[this.stretch_point_index].X < shape_com.min_p.X)
                                    {
                                        shape_com.min_p.X = shape_com.shape_points[this.stretch_point_index].X;
                                    }
                                    if (shape_com.shape_points[this.stretch_point_index].Y > shape_com.max_p.Y)
                                    {
                                        shape_com.max_p.Y = shape_com.shape_points[this.stretch_point_index].Y;
                                    }
                                    if (shape_com.shape_points[this.stretch_point_index].Y < shape_com.min_p.Y)
                                    {
                                        shape_com.min_p.Y = shape_com.shape_points[this.stretch_point_index].Y;
                                    }
                                    this.VideoReductionShape(this.arry_shape_video, this.arry_shape, this.m_selected_num - 1);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A press on a handle with no move only resets the flags and the mode.
                        this.is_stretch = false;
                        this.is_stretch_down = false;
                        this.cursor_code = DRAW_CODE.fancyShape;
                    }
                }
                else if (this.cursor_code == DRAW_CODE.SelsectLabel)
                {
                    // The dragged preview is written back into the stored label, and the mode ends
                    // in None.
                    this.arry_lable[this.m_fancy_num_label - 1].point_location = this.select_label.point_location;
                    this.pictureBox_display.Cursor = Cursors.Default;
                    this.cursor_code = DRAW_CODE.None;
                }
                else if (this.cursor_code == DRAW_CODE.SelsectPoint)
                {
                    // Only a real move writes select_point into arry_point; either way, the point
                    // mode ends in None with the normal cursor.
                    if (this.is_move_point && this.is_move_point_down)
                    {
                        this.is_move_point = false;
                        this.is_move_point_down = false;
                        this.arry_point[this.m_fancy_num_point - 1].X = this.select_point.X;
                        this.arry_point[this.m_fancy_num_point - 1].Y = this.select_point.Y;
                        this.pictureBox_display.Cursor = Cursors.Default;
                        this.cursor_code = DRAW_CODE.None;
                    }
                    else
                    {
                        this.pictureBox_display.Cursor = Cursors.Default;
                        this.cursor_code = DRAW_CODE.None;
                        this.is_move_point = false;
                        this.is_move_point_down = false;
                    }
                }
            }
        }

        /// <summary>
        /// Starts what a press does according to cursor_code: a rectangle or a polygon corner, a
        /// measurement point or a new label where it is pressed; the hovered shape, label or
        /// point is selected for a drag, a handle starts a stretch, a delete handle deletes. A
        /// press on nothing cancels the selections.
        /// </summary>
        private void pictureBox_display_MouseDown(object sender, MouseEventArgs e)
        {
            // Saved in box pixels; MouseMove and MouseUp measure every drag from it.
            this.m_MouseDownPoint = e.Location;
            // The press is tested like a move, so the second press of a double-click finds again
            // what the first one selected.
            if (this.cursor_code == DRAW_CODE.None)
            {
                this.M_isContain(e.Location);
            }
            // The press relative to the image's top-left, as draw_shape holds its points.
            Point point = new Point(e.X - ((this.pictureBox_display.Width - this.imgShowWidth) >> 1), e.Y - ((this.pictureBox_display.Height - this.imgShowHeight) >> 1));
            switch (this.cursor_code)
            {
                case DRAW_CODE.Rect:
                case DRAW_CODE.Elipse:
                    // Both corner slots start at the press, so the preview is a single point until
                    // the first move; m_show_point_len 1 makes MouseMove write the cursor into
                    // slot 1.
                    this.is_draw = true;
                    this.m_show_point_len = 1;
                    // Types 2 and 3 are the same codes that MouseUp later passes to AddShape.
                    this.draw_shape.shape_type = (this.cursor_code == DRAW_CODE.Rect) ? 2 : 3;
                    this.draw_shape.shape_points = new Point[10];
                    this.draw_shape.shape_points[0] = point;
                    this.draw_shape.shape_points[1] = point;
                    this.draw_shape.points_len = 1;
                    break;

                case DRAW_CODE.Polygon:
                    if (!this.is_draw)
                    {
                        this.is_draw = true;
                        // A new polygon gets ten slots, and m_show_point_len counts the corners
                        // pressed so far.
                        this.m_show_point_len = 0;
                        this.draw_shape.shape_type = 4;
                        this.draw_shape.shape_points = new Point[10];
                    }
                    else if (this.draw_shape.shape_points[this.m_show_point_len - 1] == point)
                    {
                        // A second press on the last corner (a double-click) adds no corner.
                        break;
                    }
                    this.draw_shape.shape_points[this.m_show_point_len] = point;
                    this.m_show_point_len++;
                    this.draw_shape.points_len = this.m_show_point_len;
                    // The last slot is kept for the corner under the cursor that MouseMove
                    // shows, so the polygon is finished when only that slot is left.
                    if (this.m_show_point_len == this.draw_shape.shape_points.Length - 1)
                    {
                        // With ten slots, the ninth corner ends the polygon through DrawEnd.
                        this.DrawEnd();
                    }
                    break;

                case DRAW_CODE.fancyShape:
                    {
                        // The shape under the cursor is read at m_fancy_num - 1; pressing the
                        // shape that is already selected keeps its selection rather than ending
                        // it.
                        if (this.m_selected_num != this.m_fancy_num)
                        {
                            this.shapeCancelSelect();
                        }
                        this.labelCancelSelect();
                        this.PointCancelSelect();
                        // The stored shape is hidden while draw_shape, its copy in image
                        // coordinates, is shown with its handles and dragged.
                        this.m_selected_num = this.m_fancy_num;
                        this.is_draw_select = true;
                        SHAPE_COM shape_com = this.arry_shape[this.m_selected_num - 1];
                        shape_com.shape_is_draw = false;
                        this.draw_shape.points_len = shape_com.points_len;
                        this.draw_shape.max_p = shape_com.max_p;
                        this.draw_shape.min_p = shape_com.min_p;
                        this.draw_shape.shape_type = shape_com.shape_type;
                        this.draw_shape.shape_is_exact = shape_com.shape_is_exact;
                        this.draw_shape.shape_points = this.rawShapeToShow(shape_com.shape_points);
                        this.cursor_code = DRAW_CODE.SelsectShape;
                        // is_move_down lets the following moves drag the shape at once, with no
                        // second press.
                        this.is_move_down = true;
                        break;
                    }
                case DRAW_CODE.stretchShape:
                    // MouseMove and MouseUp then move the handle at stretch_point_index.
                    this.is_stretch_down = true;
                    break;

                case DRAW_CODE.deleteShape:
                    this.DeleteSelectShape();
                    break;

                // M_isContain has already ended the selection of another label or point under
                // the cursor. select_label is the copy that is dragged; the stored label is
                // hidden meanwhile.
                case DRAW_CODE.fancyLabel:
                    this.shapeCancelSelect();
                    this.PointCancelSelect();
                    this.is_select_lable = true;
                    this.select_label.point_location = this.arry_lable[this.m_fancy_num_label - 1].point_location;
                    this.select_label.label_width = this.arry_lable[this.m_fancy_num_label - 1].label_width;
                    this.arry_lable[this.m_fancy_num_label - 1].is_draw = false;
                    this.cursor_code = DRAW_CODE.SelsectLabel;
                    break;
                case DRAW_CODE.deleteLabel:
                    this.DeleteSelectLabel();
                    break;

                case DRAW_CODE.fancyPoint:
                    this.shapeCancelSelect();
                    this.labelCancelSelect();
                    this.is_select_point = true;
                    // select_point starts as the stored point; MouseMove moves it and MouseUp
                    // writes it back.
                    this.select_point = this.arry_point[this.m_fancy_num_point - 1];
                    this.is_move_point_down = true;
                    this.cursor_code = DRAW_CODE.SelsectPoint;
                    break;
                case DRAW_CODE.deletePoint:
                    this.DeleteSelectPoint();
                    break;

                case DRAW_CODE.Point:
                    // Points are kept unrotated, inside the frame, at most arry_point_total.
                    if (this.arry_point_len < this.arry_point_total)
                    {
                        Point raw = this.ShowToBit(e.Location);
                        // Example: on a 160 by 120 grid, a press left of the image that maps to X
                        // -4 is stored at X 0.
                        raw.X = Math.Max(0, Math.Min(raw.X, this.irMatrixRawDataWidth - 1));
                        raw.Y = Math.Max(0, Math.Min(raw.Y, this.irMatrixRawDataHeight - 1));
                        this.arry_point[this.arry_point_len] = this.ReductionPoint(raw);
                        this.arry_point_len++;
                    }
                    // Each pick of the point tool places one point, or none when the list is full,
                    // and then returns to None.
                    this.pictureBox_display.Cursor = Cursors.Default;
                    this.cursor_code = DRAW_CODE.None;
                    break;

                case DRAW_CODE.Label:
                    // A new label: AddLable places it at label_location when it is confirmed.
                    this.m_fancy_num_label = 0;
                    // The editor opens at the press, moved inside the box by ShowLabelEdit.
                    this.pureLabelEdit1.label_location = e.Location;
                    this.ShowLabelEdit(e.Location);
                    this.pictureBox_display.Cursor = Cursors.Default;
                    this.cursor_code = DRAW_CODE.None;
                    break;

                // The switch reads cursor_code after M_isContain has run, so this case follows
                // whatever hover state that call left.
                case DRAW_CODE.None:
                    this.shapeCancelSelect();
                    this.labelCancelSelect();
                    this.PointCancelSelect();
                    break;
            }
        }

        /// <summary>
        /// A double-click finishes the polygon being drawn, or opens the label editor on the
        /// selected label with its text.
        /// </summary>
        private void pictureBox_display_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.cursor_code == DRAW_CODE.Polygon)
            {
                this.DrawEnd();
            }
            else if (this.is_select_lable && (this.m_fancy_num_label > 0))
            {
                // m_fancy_num_label counts from 1, so 0 means no label; the editor is filled with
                // the label's text before it opens.
                this.pureLabelEdit1.setText(this.arry_lable[this.m_fancy_num_label - 1].label_str);
                this.ShowLabelEdit(e.Location);
            }
        }

        /// <summary>
        /// Shows the label editor at a place in the picture box, kept inside it, and sends the
        /// keys to it.
        /// </summary>
        private void ShowLabelEdit(Point location)
        {
            // Example: in a 300-pixel-wide box with a 120-wide editor, a press at X 250 is moved
            // to 180, so the editor's right side meets the box's. A press nearer the left or top
            // is used as it is.
            int x = Math.Min(location.X, this.pictureBox_display.Width - this.pureLabelEdit1.Width);
            int y = Math.Min(location.Y, this.pictureBox_display.Height - this.pureLabelEdit1.Height);
            // The box's own Left and Top are added to the place found inside the box.
            this.pureLabelEdit1.Location = new Point(this.pictureBox_display.Left + x, this.pictureBox_display.Top + y);
            this.pureLabelEdit1.Show();
            this.pureLabelEdit1.BringToFront();
            // is_edit_lable records that the editor is open.
            this.is_edit_lable = true;
        }

        /// <summary>
        /// Fits the raw grid's aspect ratio into the box with the whole grid visible. The side that
        /// limits the fit is filled and the other is shrunk, leaving margins that every handler
        /// removes with (box size - imgShow size) &gt;&gt; 1.
        /// </summary>
        private void pictureBox_display_SizeChanged(object sender, EventArgs e)
        {
            // A box with a zero side is skipped, and the last sizes are kept.
            if ((this.pictureBox_display.Height != 0) && (this.pictureBox_display.Width != 0))
            {
                float rawHeight = this.irMatrixRawDataHeight;
                float boxHeight = this.pictureBox_display.Height;
                float boxWidth = this.pictureBox_display.Width;
                // Example: a 160 by 120 grid (ratio 0.75) in a 400 by 400 box: 1 >= 0.75, so the
                // image is 400 by 300 with 50-pixel bands above and below. In an 800 by 400 box,
                // 0.5 < 0.75, so it is 533 by 400 with 133 pixels on each side; the cast truncates
                // 533.3.
                if ((boxHeight / boxWidth) >= (rawHeight / this.irMatrixRawDataWidth))
                {
                    this.imgShowWidth = this.pictureBox_display.Width;
                    this.imgShowHeight = (int)(this.pictureBox_display.Width * (rawHeight / this.irMatrixRawDataWidth));
                }
                else
                {
                    this.imgShowWidth = (int)(this.pictureBox_display.Height / (rawHeight / this.irMatrixRawDataWidth));
                    this.imgShowHeight = this.pictureBox_display.Height;
                }
            }
        }

        /// <summary>
        /// Adds the Location of c and of each parent except the topmost one, which has no parent,
        /// and then the form's own Location. Example: a control at (10,20) in a panel at (5,5) on a
        /// form at (100,50) gives (115,75).
        /// </summary>
        private Point LocationOnClient(Control c)
        {
            Point point = new Point(0, 0);
            while (c.Parent != null)
            {
                point.Offset(c.Location);
                c = c.Parent;
            }
            Point location = base.Location;
            return new Point(point.X + location.X, point.Y + location.Y);
        }

        /// <summary>
        /// Adds the Location of c and of every parent up to and including the topmost, each scaled
        /// and rounded up with Math.Ceiling, and adds no form position. Example: a Location of
        /// (10,5) at scale 1.25 counts as (13,7).
        /// </summary>
        private Point LocationOnClient(Control c, float scaleX, float scaleY)
        {
            Point point = new Point(0, 0);
            do
            {
                Point p = new Point((int)Math.Ceiling(c.Location.X * scaleX), (int)Math.Ceiling(c.Location.Y * scaleY));
                point.Offset(p);
                c = c.Parent;
            }
            while (c != null);
            return point;
        }

        /// <summary>
        /// Sets up the 3D view once its OpenGL context is ready. The scene is emptied and bounding
        /// volumes are not drawn. The camera from GetCamera uses the near and far fields and looks
        /// from (0,200,-200) at the origin with the up direction along -Z. InitElements is then
        /// given the emptied scene.
        /// </summary>
        private void sceneControl_3d_OpenGLInitialized(object sender, EventArgs e)
        {
            LookAtCamera camera;
            SharpGL.SceneGraph.Scene scene = this.sceneControl_3d.Scene;
            scene.SceneContainer.Children.Clear();
            scene.RenderBoundingVolumes = false;
            (camera = this.GetCamera()).Near = near;
            camera.Far = far;
            camera.Position = new SharpGL.SceneGraph.Vertex(0f, 200f, -200f);
            camera.Target = new SharpGL.SceneGraph.Vertex(0f, 0f, 0f);
            camera.UpVector = new SharpGL.SceneGraph.Vertex(0f, 0f, -10f);
            this.InitElements(scene);
        }

        private void sceneControl_3d_MouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch, a Delta of 120, changes Scale by 0.12, and rolling forward lowers
            // it; no bound is applied here.
            this.objectArcBallEffect.ArcBall.Scale -= e.Delta * 0.001f;
        }

        private void sceneControl_3d_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDownFlag = true;
            // Both arc balls get the full control size, but the coordinates are divided by 5 with
            // integer division, so a press at X 503 is passed as 100. The object and the axes get
            // the same input and turn together.
            this.objectArcBallEffect.ArcBall.SetBounds(this.sceneControl_3d.Width, this.sceneControl_3d.Height);
            this.objectArcBallEffect.ArcBall.MouseDown(e.X / 5, e.Y / 5);
            this.axisArcBallEffect.ArcBall.SetBounds(this.sceneControl_3d.Width, this.sceneControl_3d.Height);
            this.axisArcBallEffect.ArcBall.MouseDown(e.X / 5, e.Y / 5);
        }

        private void sceneControl_3d_MouseMove(object sender, MouseEventArgs e)
        {
            // Only moves made while mouseDownFlag is set reach the arc balls; the press above sets
            // it and the release clears it.
            if (this.mouseDownFlag)
            {
                this.objectArcBallEffect.ArcBall.MouseMove(e.X / 5, e.Y / 5);
                this.axisArcBallEffect.ArcBall.MouseMove(e.X / 5, e.Y / 5);
            }
        }

        private void sceneControl_3d_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDownFlag = false;
        }

        private void sceneControl_3d_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
