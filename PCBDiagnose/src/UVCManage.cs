/*
 * Declares the native calls and data layouts of the UVCController camera library. These cover
 * device enumeration, open, start, stop and close, display and text callbacks, sensor readings,
 * temperature-correction parameters and a stored user serial. Each struct is laid out sequentially
 * with ANSI text, so its field order and sizes must match the native definitions exactly. Data
 * reaches managed code through the registered display callback rather than through a polling call.
 * FindDevs takes an array of raw pointers, so each slot must point to caller-owned memory the size
 * of DEVICE, which can be read back with Marshal.PtrToStructure.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDiagnose
{
    /// <summary>
    /// Every member is a static extern or an interop type, so the class needs no instance. The
    /// correction calls pass distance as an Int16 in whole metres, so a fractional distance such as
    /// 0.5 cast to Int16 becomes 0. SaveTempPar takes the same values in another order, with
    /// correction first and distance last, so float arguments passed by position can be swapped
    /// without a compile error. GetUserSN takes two raw pointers, so the caller owns both buffers.
    /// </summary>
    public class UVCManage
    {
        /// <summary>
        /// Each DllImport resolves this name on its first call, with the platform's extension
        /// added, such as .dll on Windows. If the library is missing, that first call throws
        /// DllNotFoundException.
        /// </summary>
        public const string Detection = "UVCController";//uvc使用动态库名称

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DEVICE
        {
            /// <summary>
            /// This is an inline ANSI buffer of 120 chars that includes the terminating null, so
            /// names longer than 119 characters are truncated. The struct totals 120 + 6 × 2 = 132
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]
            public string name;
            public Int16 Numbering;
            public Int16 arg1;
            public Int16 arg2;
            public Int16 arg3;
            public Int16 arg4;
            public Int16 arg5;
        };
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct M_POINT
        {
            /// <summary>
            /// X and Y are 4-byte ints, 8 bytes in all, so the Int16 coordinates of TEMP_MAX_MIN
            /// widen into them without loss.
            /// </summary>
            public Int32 X;
            public Int32 Y;
        }
        /// <summary>
        /// Three 4-byte floats followed by four 2-byte coordinates give a 20-byte layout with no
        /// padding. It is passed by value to each display callback, so every call gets its own
        /// copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TEMP_MAX_MIN
        {
            public float maxTemp; //0.05度
            public float minTemp; //0.05度
            public float centerTemp;
            public Int16 max_X;
            public Int16 max_Y;
            public Int16 min_X;
            public Int16 min_Y;
        }

        /// <summary>
        /// There is no StructLayout attribute, but C# structs default to sequential layout, so the
        /// bytes sit in b, g, r order at 3 bytes per pixel with no padding.
        /// </summary>
        public struct BGR_PIXEL
        {
            public byte b; //0-255
            public byte g; //0-255
            public byte r; //0-255
        }

        /// <summary>
        /// 枚举所有可用设备，调整摄一前进行枚举，以后可以不用
        /// </summary>
        /// <param name="devs">设备信息</param>
        /// <param name="length">大小</param>
        /// <returns>int</returns>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindDevs(IntPtr[] devs, int length, out int Nums);

        /// <summary>
        /// The StdCall here must match the way the native library invokes the callback, independent
        /// of the Cdecl used by the imports. The instance passed to set_display_callback must stay
        /// referenced, for example in a field, for as long as native code may call it. The garbage
        /// collector cannot see the native copy, and a collected delegate crashes on its next
        /// invocation.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public delegate Int32 _displayCallback(IntPtr data, IntPtr temp, TEMP_MAX_MIN tempPoint, Int32 type);

        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 set_display_callback(_displayCallback displayCall);

        /// <summary>
        /// 打开设备
        /// </summary>
        /// <param name="width">输出视频宽度</param>
        /// <param name="height">输出视频高度</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 OpenDev(DEVICE dev, out int width, out int height);

        /// <summary>
        /// Each call copies the native ANSI text into a new managed string. The instance passed to
        /// printf_callback falls under the same keep-alive rule as the display callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public delegate Int32 _printfCallback(string str);

        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 printf_callback(_printfCallback printfCall);

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="address">命令地址</param>
        /// <param name="par">命令参数</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 SetUVC(int address, int par);

        /// <summary>
        /// 开启设备
        /// </summary>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 StartDev();

        /// <summary>
        /// 停止设备
        /// </summary>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 StopDev();

        /// <summary>
        /// 关闭设备
        /// </summary>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 DevClose();

        /// <summary>
        /// 获取温度
        /// </summary>
        /// <param name="fpatmp">fpa temp</param>
        /// <param name="coretmp">core temp</param>
        /// <param name="fpaavg">fpa平均值</param>
        /// <param name="orgavg">原始平均值</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void DevGetSensorData(out float fpatmp, out float coretmp, out int fpaavg, out int orgavg);

        //--------------------------------------------------------------------------------------
        //------  U V C     F I X     P A R A M       A P I  ---------------------------------

        /// <summary>
        /// 更新测温参数
        /// </summary>
        /// <param name="Emiss">物体发射率</param>
        /// <param name="refltmp">物体所处环境反射温度</param>
        /// <param name="airtmp">设置修正后的环境温度</param>
        /// <param name="Humi">设置修正后的环境湿度</param>
        /// <param name="Distance">设置修正后的传感器到物体的距离,单位:米</param>
        /// <param name="Fix">温度补偿值</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void DevUpdateFixParam(float Emiss, float refltmp, float airtmp, float Humi, Int16 Distance, float Fix);

        /// <summary>
        /// 获取测温参数
        /// </summary>
        /// <param name="Emiss">物体发射率</param>
        /// <param name="refltmp">物体所处环境反射温度</param>
        /// <param name="airtmp"> 设置修正后的环境温度</param>
        /// <param name="Humi"> 设置修正后的环境湿度</param>
        /// <param name="Distance">设置修正后的传感器到物体的距离,单位:米</param>
        /// <param name="Fix">温度补偿值</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void DevGetFixParam(out float Emiss, out float refltmp, out float airtmp, out float Humi, out Int16 Distance, out float Fix);

        /// <summary>
        /// 获取DevGetTempTable
        /// </summary>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void DevGetTempTable(int table_index, out float tempf);

        /// <summary> 
        /// DevGetTempToRaw
        /// </summary>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void DevGetTempToRaw(float temp, out Int32 startRaw, out Int32 endRaw, float distance);

        /// <summary>
        /// 保存为默认参数
        /// </summary>
        /// <param name="correction">矫正参数</param>
        /// <param name="reflection">反射温度</param>
        /// <param name="amb">环境温度</param>
        /// <param name="humidity">环境湿度</param>
        /// <param name="emiss">辐射率</param>
        /// <param name="distance">测温距离</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 SaveTempPar
            (
            float correction,
            float reflection,
            float amb,
            float humidity,
            float emiss,
            Int16 distance
            );

        /// <summary>
        /// 设置用户MAC代码
        /// </summary>
        /// <param name="position">保存位置0或1</param>
        /// <param name="SN">需要保存的MAC地址</param>
        /// <param name="SNLength">MAC地址长度必须小于等于13个字符</param>
        /// <returns>0:保存成功，</returns>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 SetUserSN(int position, string SN, Int32 SNLength);

        /// <summary>
        /// 获取用户代码
        /// </summary>
        /// <param name="position">0或1</param>
        /// <param name="SN">通过传值获得此指针上的数据</param>
        /// <param name="ir_sn">最大长度目前为13</param>
        /// <param name="SNLength">目前为13</param>
        [DllImport(Detection, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Int32 GetUserSN(int position, IntPtr SN, IntPtr ir_sn, Int32 SNLength);

    }
}
