using System;
using System.IO;
using System.Windows.Forms;

namespace war2_config
{

    public static class Program
    {

        /// <summary>
        /// The game's folder, where the program's own .exe sits, ending in a directory separator.
        /// </summary>
        public static string PATH = Path.GetDirectoryName(typeof(Program).Assembly.Location) + Path.DirectorySeparatorChar;

        /// <summary>
        /// The texts of translation.ini in the game's folder; empty when there is no such file.
        /// </summary>
        public static Translation Translation = new Translation(PATH + "translation.ini");

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

    }

}
