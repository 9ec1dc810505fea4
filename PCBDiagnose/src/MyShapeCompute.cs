/*
 * Tests whether a point lies near a line segment and gathers statistics over rectangle, polyline,
 * ellipse and polygon regions of a row-major float grid img_w wide. Each region method writes the
 * mean to atemp and the largest and smallest values, with their positions, to the other ref
 * arguments, then returns true unconditionally. The rectangle, ellipse and polygon methods clip a
 * bounding box and scan it row by row, keeping the pixels that pass a shape test. Only strictly
 * larger or smaller values replace an extreme, so ties keep the first pixel met.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PCBDiagnose
{
    public class MyShapeCompute
    {
        /// <summary>
        /// dotValue divided by the squared length is the fraction along the segment. A projection
        /// on or beyond either end is rejected, and a zero-length segment gives dotValue 0, so it
        /// is rejected before any division. Example: p1 (0,0), p2 (10,0), pf (5,3) gives rate 0.5,
        /// foot (5,0) and distance 3, which passes for range 3.
        /// </summary>
        public static bool GetPointIsInLine(PointF pf, PointF p1, PointF p2, double range)
        {
            double dotValue = (p2.X - p1.X) * (pf.X - p1.X) + (p2.Y - p1.Y) * (pf.Y - p1.Y);
            if (dotValue <= 0)
            {
                return false;
            }
            double pointToToPointDistance = (p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y);
            if (dotValue >= pointToToPointDistance)
            {
                return false;
            }
            double rate = dotValue / pointToToPointDistance;
            double x = p1.X + (p2.X - p1.X) * rate;
            double y = p1.Y + (p2.Y - p1.Y) * rate;
            double lineDistance = Math.Sqrt((pf.X - x) * (pf.X - x) + (y - pf.Y) * (y - pf.Y)); ;
            return lineDistance <= range ? true : false;
        }
        /// <summary>
        /// The rectangle spans w by h pixels from p, clipped to the image. Example: p (-2,1), w 5,
        /// h 2 on a 4-wide image scans columns 0 to 2 of rows 1 and 2, six pixels. If clipping
        /// leaves no pixel, count stays 0 and atemp is NaN from the float 0/0. ctemp is only reset
        /// to 0.
        /// </summary>
        public static bool getRectTemp(float[] src_float, int img_w, int img_h, Point p, int w, int h,
            ref float atemp, ref Point pmax, ref float tmax, ref Point pmin, ref float tmin,ref float ctemp)
        {
            int top = p.Y;
            int bottom = p.Y + h - 1;
            int left = p.X;
            int right = p.X + w - 1;

            if (top < 0) top = 0;
            if (top >= img_h) top = img_h - 1;
            if (bottom >= img_h) bottom = img_h - 1;
            if (left < 0) left = 0;
            if (right >= img_w) right = img_w - 1;

            ctemp = 0;
            tmax = tmin = src_float[left + top * img_w];
            pmax = pmin = new Point(left, top);

            float sum_temp = 0f;
            int count = 0;
            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    float temp = src_float[j + i * img_w];
                    sum_temp += temp;
                    count++;
                    if (temp > tmax)
                    {
                        tmax = temp;
                        pmax.X = j;
                        pmax.Y = i;
                    }
                    if (temp < tmin)
                    {
                        tmin = temp;
                        pmin.X = j;
                        pmin.Y = i;
                    }
                }
            }
            atemp = sum_temp / count;
            return true;
        }

        /// <summary>
        /// Samples the first len points as a polyline, one pixel per column along each segment,
        /// from its smaller X to its larger. An inner vertex ends one segment and starts the next,
        /// so it is sampled twice and weighs double in the mean. With fewer than two points, the
        /// extremes are left as passed in and atemp is NaN.
        /// </summary>
        public static bool getLineTemp(float[] src_float, int img_w, Point[] points, int len,
             ref float atemp, ref Point pmax, ref float tmax, ref Point pmin, ref float tmin)
        {
            Point p_lower, p_upper;
            float sum_temp = 0f;
            int count = 0;
            for (int k = 1; k < len; k++)
            {
                if (points[k - 1].X > points[k].X)
                {
                    p_upper = points[k - 1];
                    p_lower = points[k];
                }
                else
                {
                    p_lower = points[k - 1];
                    p_upper = points[k];
                }
                int top, bottom;
                // top and bottom are the segment's larger and smaller Y; they keep each rounded
                // sample within the segment's vertical span.
                if (p_lower.Y > p_upper.Y) { top = p_lower.Y; bottom = p_upper.Y; }
                else { bottom = p_lower.Y; top = p_upper.Y; }
                double k_line = (p_lower.Y - p_upper.Y) / (double)(p_lower.X - p_upper.X);
                for (int j = p_lower.X; j <= p_upper.X; j++)
                {
                    // Example: the segment (0,0) to (4,2) has slope 0.5 and samples y 0, 1, 1, 2,
                    // 2.
                    // The first column is sampled at p_lower itself. That also gives a vertical
                    // segment, whose slope is not finite, its one sample.
                    int pos_y = (j == p_lower.X) ? p_lower.Y : (int)(k_line * (j - p_lower.X) + p_lower.Y + 0.5);
                    if (pos_y >= bottom && pos_y <= top)
                    {
                        float temp = src_float[j + pos_y * img_w];
                        // The first column of the first segment always passes the range check, so
                        // it resets the sum and seeds both extremes, overwriting whatever the
                        // caller passed.
                        if ((k == 1) && (j == p_lower.X))
                        {
                            sum_temp = temp;
                            pmax.X = j; pmax.Y = pos_y; tmax = temp;
                            pmin.X = j; pmin.Y = pos_y; tmin = temp;
                        }
                        else
                        {
                            if (temp > tmax)
                            {
                                pmax.X = j; pmax.Y = pos_y;
                                tmax = temp;
                            }
                            if (temp < tmin)
                            {
                                pmin.X = j; pmin.Y = pos_y;
                                tmin = temp;
                            }
                            sum_temp += temp;
                        }
                        count++;

                    }
                }
            }
            atemp = sum_temp / count;
            return true;
        }

        /// <summary>
        /// A pixel counts when GraphicsPath.IsVisible puts its integer coordinate inside the
        /// ellipse fitted to the w by h box. If none qualifies, the extremes keep the caller's
        /// values and atemp is NaN.
        /// </summary>
        public static bool getEllipseTemp(float[] src_float, int img_w, int img_h,
            Point p, int w, int h,
            ref float atemp, ref Point pmax, ref float tmax, ref Point pmin, ref float tmin)
        {
            float rw = w / 2f;
            float rh = h / 2f;
            PointF center = new PointF(p.X + rw, p.Y + rh);

            int top = p.Y;
            int bottom = p.Y + h - 1;
            int left = p.X;
            int right = p.X + w - 1;

            if (top < 0) top = 0;
            if (bottom >= img_h) bottom = img_h - 1;
            if (left < 0) left = 0;
            if (right >= img_w) right = img_w - 1;

            int count = 0;
            atemp = 0;
            float sum_temp = 0f;
            int first = 0;

            GraphicsPath gp = new GraphicsPath();
            gp.Reset();
            gp.AddEllipse(p.X, p.Y, w, h);
            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    if (gp.IsVisible(j, i))
                    {
                        float temp = 0f;
                        temp = src_float[j + i * img_w];
                        if (first == 0)
                        {
                            tmax = temp;
                            pmax.X = j;
                            pmax.Y = i;

                            tmin = temp;
                            pmin.X = j;
                            pmin.Y = i;
                            first = 1;
                        }
                        sum_temp += temp;
                        count++;
                        if (temp > tmax)
                        {
                            tmax = temp;
                            pmax.X = j;
                            pmax.Y = i;
                        }
                        if (temp < tmin)
                        {
                            tmin = temp;
                            pmin.X = j;
                            pmin.Y = i;
                        }
                    }

                }
            }
            gp.Dispose();
            atemp = sum_temp / count;
            return true;
        }

        /// <summary>
        /// Rows run from po_left.Y to po_right.Y-1 and columns from po_left.X to po_right.X-1.
        /// Example: po_left (2,3) and po_right (6,5) scan columns 2 to 5 of rows 3 and 4. If no
        /// pixel lies inside, atemp is NaN.
        /// </summary>
        public static bool getPolygonTemp(float[] src_float, int img_w, int img_h,
            Point[] points, Point po_left, Point po_right,
    ref float atemp, ref Point pmax, ref float tmax, ref Point pmin, ref float tmin)
        {
            int yspan, xspan;

            xspan = po_right.X - po_left.X;
            yspan = po_right.Y - po_left.Y;
            int top = po_left.Y;
            int bottom = po_left.Y + yspan - 1;
            int left = po_left.X;
            int right = po_left.X + xspan - 1;

            if (top < 0) top = 0;
            if (bottom >= img_h) bottom = img_h - 1;
            if (left < 0) left = 0;
            if (right >= img_w) right = img_w - 1;

            int first = 0;
            atemp = 0f;
            float sum_temp = 0f;
            int count = 0;
            List<int> vertx_x = new List<int>();
            List<int> vert_y = new List<int>();
            for (int i = 0; i < points.Length; i++)
            {
                vertx_x.Add(points[i].X);
                vert_y.Add(points[i].Y);
            }
            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    if (MyShapeCompute.PositionPnpoly(points.Length, vertx_x, vert_y, j, i))
                    {
                        float temp = 0f;
                        temp = src_float[j + i * img_w];
                        if (first == 0)
                        {
                            tmax = temp;
                            pmax.X = j;
                            pmax.Y = i;
                            tmin = temp;
                            pmin.X = j;
                            pmin.Y = i;
                            first = 1;
                        }
                        sum_temp += temp;
                        count++;
                        if (temp > tmax)
                        {
                            tmax = temp;
                            pmax.X = j;
                            pmax.Y = i;
                        }
                        if (temp < tmin)
                        {
                            tmin = temp;
                            pmin.X = j;
                            pmin.Y = i;
                        }

                    }
                }
            }
            atemp = sum_temp / count;
            return true;
        }

        /// <summary>
        /// A ray-casting test that counts the polygon edges crossed by a ray running right from the
        /// test point; an odd count means inside. j trails i, so the edge from the last vertex back
        /// to the first is included.
        /// </summary>
        public static bool PositionPnpoly(int nvert, List<int> vertx, List<int> verty, int testx, int testy)
        {
            int i, j;
            int c = 0;

            for (i = 0, j = nvert - 1; i < nvert; j = i++)
            {
                // Because && short-circuits, the division only runs once the edge's ends are known
                // to lie on opposite sides of testy, so their Y values differ. The crossing X uses
                // integer division, which truncates toward zero. Example: the square (0,0), (4,0),
                // (4,4), (0,4) and the point (2,2) give one crossing at X 4, so the point is
                // inside.
                if (((verty[i] > testy) != (verty[j] > testy)) &&
                 (testx < (vertx[j] - vertx[i]) * (testy - verty[i]) / (verty[j] - verty[i]) + vertx[i]))
                {
                    c = 1 + c;
                }
            }
            if (c % 2 == 0)
            {
                return false;
            }
            return true;
        }
    }
}
