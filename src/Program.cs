using System;
using System.IO;
using System.Windows.Forms;

namespace QuestionManager
{
    public static class Program
    {
        /// <summary>
        /// The per-user data folder that holds questions.json, column_settings.json and
        /// question_sets.json. It is created if missing.
        /// </summary>
        public static string ApplicationDataPath { get; set; } = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuestionManager")).FullName;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
