using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace PCBDiagnose
{
    /// <summary>
    /// The trend chart of one shape. chart_flag is its bit (1, 2 or 4) in PCBForm.chart_flag;
    /// MyCloseChart is raised with it once the window closes. A comparison chart (type 2) plots
    /// the average, maximum and centre temperature of the shape (left) and of its counterpart
    /// (right); a type 1 chart plots the shape's three alone.
    /// </summary>
    public class MyChartForm : Form
    {
        public int chart_flag;
        public int shape_name;
        public event CloseChart MyCloseChart;

        /// <summary>
        /// The chart keeps the last 300 samples, one minute at the 200 ms the timers send them.
        /// </summary>
        private const int SampleCount = 300;
        private static readonly Color[] curveColors = { Color.Red, Color.Orange, Color.Gold, Color.Blue, Color.DeepSkyBlue, Color.Green };

        private ZedGraphControl zedGraph = new ZedGraphControl();
        private RollingPointPairList[] curves;
        // UpdateQueueValue runs on a timer thread; the samples wait here until the form's own
        // timer draws them on the UI thread.
        private Queue<float[]> queue = new Queue<float[]>();
        private Timer drawTimer = new Timer();
        private DateTime start = DateTime.Now;

        public MyChartForm(int x, int y, int chartFlag, int shapeName, int chartType, int tempUnit, string language)
        {
            chart_flag = chartFlag;
            shape_name = shapeName;
            // Title, time axis, temperature axis, then the six curves: left average, maximum,
            // centre, right average, maximum, centre. "" is Chinese, as in SetLang.
            string[] texts;
            if ("en".Equals(language))
            {
                texts = new string[] { "Temperature trend", "Time (s)", "Temperature", "Average", "Max", "Centre", "Compared average", "Compared max", "Compared centre" };
            }
            else if ("es".Equals(language))
            {
                texts = new string[] { "Tendencia de temperatura", "Tiempo (s)", "Temperatura", "Media", "Máx.", "Centro", "Media comparada", "Máx. comparada", "Centro comparado" };
            }
            else
            {
                texts = new string[] { "温度趋势", "时间 (s)", "温度", "平均", "最高", "中心", "对比平均", "对比最高", "对比中心" };
            }
            // The values come converted to °F whenever the unit is not 1.
            string unit = tempUnit == 1 ? "°C" : "°F";
            Text = "#" + shapeName + " " + texts[0];
            Size = new Size(640, 400);
            GraphPane pane = zedGraph.GraphPane;
            pane.Title.Text = Text;
            pane.XAxis.Title.Text = texts[1];
            pane.YAxis.Title.Text = texts[2] + " (" + unit + ")";
            curves = new RollingPointPairList[chartType == 2 ? 6 : 3];
            for (int i = 0; i < curves.Length; i++)
            {
                curves[i] = new RollingPointPairList(SampleCount);
                pane.AddCurve(texts[3 + i], curves[i], curveColors[i], SymbolType.None);
            }
            zedGraph.Dock = DockStyle.Fill;
            Controls.Add(zedGraph);
            drawTimer.Interval = 200;
            drawTimer.Tick += DrawQueue;
            drawTimer.Start();
        }

        /// <summary>
        /// Takes one sample of the shape's (L) and its counterpart's (R) average, maximum and
        /// centre temperature, from any thread.
        /// </summary>
        public void UpdateQueueValue(float atempL, float tmaxL, float ctempL, float atempR, float tmaxR, float ctempR, int tempUnit)
        {
            float[] sample = { (float)(DateTime.Now - start).TotalSeconds, atempL, tmaxL, ctempL, atempR, tmaxR, ctempR };
            lock (queue)
            {
                queue.Enqueue(sample);
            }
        }

        private void DrawQueue(object sender, EventArgs e)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                {
                    return;
                }
                while (queue.Count > 0)
                {
                    float[] sample = queue.Dequeue();
                    for (int i = 0; i < curves.Length; i++)
                    {
                        curves[i].Add(sample[0], sample[1 + i]);
                    }
                }
            }
            zedGraph.AxisChange();
            zedGraph.Invalidate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            drawTimer.Stop();
            base.OnFormClosed(e);
            MyCloseChart?.Invoke(chart_flag);
        }
    }
}
