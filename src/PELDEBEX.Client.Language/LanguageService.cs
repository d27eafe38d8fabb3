using System;
using System.Collections.Generic;
using System.IO;

namespace PELDEBEX.Client.Language
{
    public delegate void LanguageChangedDlg(object sender, string newLanguage);

    /// <summary>
    /// The user's language: its strings come from the file &lt;language&gt;.txt of key=value lines
    /// beside the program.
    /// </summary>
    public static class LanguageService
    {
        private static Dictionary<string, string> s_strings = Load("en");

        public static event LanguageChangedDlg OnLanguageChanged;

        public static string GetString(string key)
        {
            return s_strings[key];
        }

        /// <summary>
        /// Switches to language, for example "de", and tells the subscribers.
        /// </summary>
        public static void ChangeLanguage(string language)
        {
            s_strings = Load(language);
            OnLanguageChanged?.Invoke(null, language);
        }

        private static Dictionary<string, string> Load(string language)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.Client.Language");
            Dictionary<string, string> strings = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(folder, language + ".txt")))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    strings[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
            return strings;
        }
    }
}
