using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PCBDiagnose.Tests
{
    /// <summary>
    /// Tests that open a PCBForm run one after another: the forms share the camera stand-in.
    /// </summary>
    [CollectionDefinition("Forms", DisableParallelization = true)]
    public class FormsCollection
    {
    }

    /// <summary>
    /// Starts the form on a known scene and reaches its private members.
    /// </summary>
    public static class FormTest
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Private).GetValue(form);
        }

        public static void Set(object form, string field, object value)
        {
            form.GetType().GetField(field, Private).SetValue(form, value);
        }

        /// <summary>
        /// Calls a private method or event handler, e.g. Call(form, "panel_lut_2_Click", null, EventArgs.Empty).
        /// </summary>
        public static object Call(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, Private).Invoke(form, args);
        }

        /// <summary>
        /// Makes the camera stand-in show the scene temp(x, y) in °C, 256 by 192.
        /// </summary>
        public static void Scene(Func<int, int, float> temp)
        {
            string scene = Path.Combine(Path.GetTempPath(), "pcbdiagnose-test-scene.txt");
            File.WriteAllLines(scene, Enumerable.Range(0, 192).Select(y => string.Join(" ",
                Enumerable.Range(0, 256).Select(x => temp(x, y).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)))));
            Environment.SetEnvironmentVariable("UVC_SCENE", scene);
        }

        /// <summary>
        /// Shows a PCBForm started from the default settings and waits until it shows a frame.
        /// </summary>
        public static PCBForm Open()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            PCBForm form = new PCBForm();
            form.Show();
            Label max = Get<Label>(form, "label_max_fixed");
            WaitUntil(() => max.Text != "0.0°C" && max.Text != "");
            return form;
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds, for at most ten seconds.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); !condition(); Thread.Sleep(10))
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Lets a few frames arrive.
        /// </summary>
        public static void Frames(int count = 3)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(40 * count + 40); DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }
    }
}
