/*
 * Static helpers that turn a localization term into its translation. The shorter overloads default
 * FixForRTL to false and maxLineLengthForRTL to 0, then forward to the three-argument form.
 */
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get (string Term)
        {
            return Get(Term, false);
        }

        public static string Get(string Term, bool FixForRTL)
        {
            return Get(Term, FixForRTL, 0);
        }

        public static string Get(string Term, bool FixForRTL, int maxLineLengthForRTL)
        {
            return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL);
        }
    }
}
