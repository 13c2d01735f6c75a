// Stand-in for I2 Localization (Inter Illusion): no translation tables; a term translates to itself and the settings are held.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get(string Term) { return Term; }
    }

    public static class LocalizationManager
    {
        public static readonly List<string> Languages = new List<string> { "English", "Chinese" };
        public static string CurrentLanguage { get; set; } = "English";

        public static List<string> GetAllLanguages() { return new List<string>(Languages); }
    }

    public class EventCallback
    {
        public MonoBehaviour Target;
        public string MethodName = string.Empty;
    }

    public class Localize : MonoBehaviour
    {
        // The translation being applied, which a LocalizeCallBack may rewrite.
        public static string MainTranslation;

        public string Term { get; set; }
        public string SecondaryTerm { get; set; }
        public EventCallback LocalizeCallBack = new EventCallback();

        public void SetTerm(string primary) { Term = primary; }
    }
}
