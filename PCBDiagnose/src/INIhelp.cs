using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PCBDiagnose
{
    /// <summary>
    /// A settings file of plain "key=value" lines. GetValue gives null for a key the file does
    /// not hold; SetValue writes the whole file at once.
    /// </summary>
    public class INIhelp
    {
        private string fileName;
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public void SetName(string filePath)
        {
            fileName = filePath;
            values.Clear();
            foreach (string line in File.ReadAllLines(filePath))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    values[line.Substring(0, i)] = line.Substring(i + 1);
                }
            }
        }

        public string GetValue(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        public void SetValue(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(fileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
