/*
 * Holds the user's settings in one mutable object. These cover measurement mode, unit, chart
 * refresh, alarm, capture folders, device correction values, and the 3D, isotherm and fixed-range
 * display options. Every property is a plain get/set over a private field with no checks, so any
 * value a caller assigns is stored and returned unchanged, including negative, out-of-range or
 * null values. Fields without an initializer start at their type default, so a new instance has
 * zero correction, reflected and ambient temperatures and zero line bounds.
 */
namespace PCBDiagnose
{
   public class SettingObject
    {
        private bool isPointTemp = false;
        //开机测温默认模式:false-手势测温,true-点测温

        private int tempUnit = 1;
        //单位:0-摄氏度(℃);1-华氏度(℉)

        private float chartUpdateTime = 0.2F;
        //图表更新时间

        private float gdSoundIntervalSeconds = 5F;
        //温度报警间隔时间

        private string gsWarningSoundName = "";
        //报警设置声音名称

        private float gfHighWarnTemp = 70.0F;
        //高温报警温度
        private string picPath = "";
        //设置拍照存放地址

        private string videoPath = "";
        //设置录像存放地址

        private float devEmissivity = 0.95F;
        //红外等温图表设置面板
        //设备吸收率

        private float devDistance = 0.5F;
        //设备距离

        private float devHumidity = 0.45F;
        //设备环境湿度

        private float devRegulate;
        //设备矫正参数

        private float devReflectedTemp;
        //设备反射温度

        private float devAmbientTemp;
        //设备环境温度

        private bool gbHighWarn = false;
        //高温报警设定

        private bool isShowHeightTemp = false;
        //显示最高温度值

        private int smoothGrade3D = 3;
        //红外三维图-平滑度

        private int tempWidthType3D = 0;
        //红外三维图-波宽大小类型

        private float isotherm = 70;
        //红外等温图-设置的要显示的温度值

        private int temp_line_start;
        /// <summary>
        /// Both line bounds are ints starting at 0, unlike the float fixed range below.
        /// </summary>
        private int temp_line_end;

        //固定温度范围

        private float fixed_temp_min;
        //固定最低温度范围

        private float fixed_temp_max = 80.0F;
        //固定最高温度范围

        private string Language = "";

        public bool IsPointTemp
        {
            get { return isPointTemp; }
            set { isPointTemp = value; }
        }
        /// <summary>
        /// 1 means Celsius and 2 means Fahrenheit. The default is 1, so a new instance reports
        /// Celsius; any other number is stored as given.
        /// </summary>
        public int TempUnit
        {
            get { return tempUnit; }
            set { tempUnit = value; }
        }
        public float ChartUpdateTime
        {
            get { return chartUpdateTime; }
            set { chartUpdateTime = value; }
        }
        public float GdSoundIntervalSeconds
        {
            get { return gdSoundIntervalSeconds; }
            set { gdSoundIntervalSeconds = value; }
        }
        public string GsWarningSoundName
        {
            get { return gsWarningSoundName; }
            set { gsWarningSoundName = value; }
        }

        public string PicPath
        {
            get { return picPath; }
            set { picPath = value; }
        }

        public string VideoPath
        {
            get { return videoPath; }
            set { videoPath = value; }
        }

        public float DevEmissivity
        {
            get { return devEmissivity; }
            set { devEmissivity = value; }
        }

        public float DevDistance
        {
            get { return devDistance; }
            set { devDistance = value; }
        }

        public float DevHumidity
        {
            get { return devHumidity; }
            set { devHumidity = value; }
        }

        public float DevRegulate
        {
            get { return devRegulate; }
            set { devRegulate = value; }
        }

        public float DevReflectedTemp
        {
            get { return devReflectedTemp; }
            set { devReflectedTemp = value; }
        }

        public float DevAmbientTemp
        {
            get { return devAmbientTemp; }
            set { devAmbientTemp = value; }
        }

        public bool GbHighWarn
        {
            get { return gbHighWarn; }
            set { gbHighWarn = value; }
        }

        public bool IsShowHeightTemp
        {
            get { return isShowHeightTemp; }
            set { isShowHeightTemp = value; }
        }

        /// <summary>
        /// Holds only the threshold. Whether alarming is on is the separate GbHighWarn flag, which
        /// starts false, so a new instance has a threshold of 70 with the alarm off.
        /// </summary>
        public float GfHighWarnTemp
        {
            get { return gfHighWarnTemp; }
            set { gfHighWarnTemp = value; }
        }

        public int SmoothGrade3D
        {
            get { return smoothGrade3D; }
            set { smoothGrade3D = value; }
        }

        /// <summary>
        /// The property name drops the 3D suffix but reads and writes tempWidthType3D, which starts
        /// at 0.
        /// </summary>
        public int TempWidthType
        {
            get { return tempWidthType3D; }
            set { tempWidthType3D = value; }
        }

        /// <summary>
        /// Starts at 70, the same number as gfHighWarnTemp, but the two are independent fields, so
        /// changing one leaves the other as it was.
        /// </summary>
        public float Isotherm
        {
            get { return isotherm; }
            set { isotherm = value; }
        }

        public int Temp_line_start
        {
            get { return temp_line_start; }
            set { temp_line_start = value; }
        }

        public int Temp_line_end
        {
            get { return temp_line_end; }
            set { temp_line_end = value; }
        }

        /// <summary>
        /// Nothing compares this with Fixed_temp_max, so a minimum above the maximum is stored as
        /// given; by default the range runs from 0 to 80.
        /// </summary>
        public float Fixed_temp_min
        {
            get { return fixed_temp_min; }
            set { fixed_temp_min = value; }
        }

        public float Fixed_temp_max
        {
            get { return fixed_temp_max; }
            set { fixed_temp_max = value; }
        }
        /// <summary>
        /// Wraps the field named Language. The property needs a different name because C# does not
        /// allow two members of one class to share a name.
        /// </summary>
        public string Language1
        {
            get { return Language; }
            set { Language = value; }
        }
    }
}
