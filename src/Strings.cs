using System.Globalization;

namespace DrareTro.Launcher
{
    /// <summary>The texts of one language: the player's choice, else the one Windows speaks.</summary>
    public sealed class Strings
    {
        public Strings(string language)
        {
            Language = LauncherText.Resolve(language, CultureInfo.CurrentUICulture);
        }

        public string Language { get; }

        public string this[string key] => LauncherText.Get(Language, key);

        public string Format(string key, params object[] args) => string.Format(this[key], args);
    }
}
