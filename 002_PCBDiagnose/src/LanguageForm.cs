using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// The language dialog, opened below the language panel. languageCode is "zh", "en" or "es"
    /// when it closes with OK.
    /// </summary>
    public class LanguageForm : Form
    {
        public string languageCode = "";

        public LanguageForm()
        {
            StartPosition = FormStartPosition.Manual;
        }
    }
}
