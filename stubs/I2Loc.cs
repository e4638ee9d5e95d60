// Stand-in for the I2 Localization plug-in's LocalizationManager: reads the game's language table
// Resources/I2Languages.csv (Key column, then one column a language) from the program's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static string[] languages;
        static Dictionary<string, string[]> terms;
        static string current;

        static void Load()
        {
            if (terms != null) return;
            string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv"));
            languages = rows[0].Split(',').Skip(1).ToArray();
            terms = rows.Skip(1).Where(r => r.Length > 0).Select(r => r.Split(',')).ToDictionary(r => r[0], r => r.Skip(1).ToArray());
            current = languages[0];
        }

        public static string CurrentLanguage
        {
            get { Load(); return current; }
            set { Load(); current = value; }
        }

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true)
        {
            Load();
            return languages.Contains(Language);
        }

        /// <summary>The term in the current language; null for an unknown term or language.</summary>
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0)
        {
            Load();
            int column = Array.IndexOf(languages, current);
            return column >= 0 && terms.TryGetValue(Term, out string[] row) && column < row.Length ? row[column] : null;
        }
    }
}
