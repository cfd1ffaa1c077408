/*
 * Translates the window's texts from an INI file. Its [Translation] section has the English text,
 * as the code holds it, as each key and its translation as the value; a line break is written as
 * \n on both sides. A text that the file lacks stays as it is.
 */
using System.Windows.Forms;
using Nyerguds.Ini;

namespace war2_config
{

    public class Translation
    {

        private readonly IniFile Texts;

        public Translation(string path)
        {
            Texts = new IniFile(path, BooleanMode.TRUE_FALSE);
        }

        /// <summary>
        /// Translates the form's title and the text and tooltip of each control on it.
        /// </summary>
        public void ApplyTo(Form form, ToolTip toolTip)
        {
            string text = form.Text;
            ApplyTo(ref text);
            form.Text = text;

            foreach (Control control in form.Controls)
            {
                text = control.Text;
                ApplyTo(ref text);
                control.Text = text;
                text = toolTip.GetToolTip(control);
                ApplyTo(ref text);
                toolTip.SetToolTip(control, text);
            }
        }

        public void ApplyTo(ref string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            string key = text.Replace("\r\n", "\\n").Replace("\n", "\\n");
            string translated = Texts.GetStringValue("Translation", key, null);

            if (translated != null)
            {
                text = translated.Replace("\\n", "\r\n");
            }
        }

    }

}
