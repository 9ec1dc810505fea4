using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// The trend chart of one shape. chart_flag is its bit (1, 2 or 4) in PCBForm.chart_flag;
    /// MyCloseChart is raised with it once the window closes.
    /// </summary>
    public class MyChartForm : Form
    {
        public int chart_flag;
        public int shape_name;
        public event CloseChart MyCloseChart;

        public MyChartForm(int x, int y, int chartFlag, int shapeName, int chartType, int tempUnit, string language)
        {
            chart_flag = chartFlag;
            shape_name = shapeName;
        }

        /// <summary>
        /// Takes one sample of the shape's (L) and its counterpart's (R) average, maximum and
        /// centre temperature.
        /// </summary>
        public void UpdateQueueValue(float atempL, float tmaxL, float ctempL, float atempR, float tmaxR, float ctempR, int tempUnit)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            MyCloseChart?.Invoke(chart_flag);
        }
    }
}
