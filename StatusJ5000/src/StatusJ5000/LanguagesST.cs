/*
 * Maps the thread's UI culture onto a small set of supported languages and switches the calling
 * thread to one of them, saving the choice in application settings and writing it to the trace
 * log. A single shared instance holds prebuilt CultureInfo objects. SetCurrentCultureLanguage
 * reads the current UI culture's two-letter code and routes through SetLanguage, so detected and
 * explicitly chosen languages both go through the same assignment, save and log entry. Only the
 * calling thread's CurrentUICulture is changed; other threads keep theirs.
 */
using System.Globalization;
using System.Threading;

using VelveRa;

namespace StatusJ5000
{
    internal class LanguagesST
    {
        /// <summary>
        /// Created during type initialization, so the culture objects below are built once and
        /// reused by every call.
        /// </summary>
        private static readonly LanguagesST MyInstance = new LanguagesST();
        private readonly TracerST _trace;

        /// <summary>
        /// SetLanguage assigns these shared instances instead of building a new CultureInfo on each
        /// switch.
        /// </summary>
        private readonly CultureInfo _englishCulture = new CultureInfo("en-US");
        private readonly CultureInfo _spanishCulture = new CultureInfo("es-ES");
        private readonly CultureInfo _germanCulture = new CultureInfo("de-DE");
        private readonly CultureInfo _frenchCulture = new CultureInfo("fr-FR");
        private readonly CultureInfo _italianCulture = new CultureInfo("it-IT");
        private readonly CultureInfo _japaneseCulture = new CultureInfo("ja-JP");
        private readonly CultureInfo _koreanCulture = new CultureInfo("ko-KR");
        private readonly CultureInfo _chineseCulture = new CultureInfo("zh-CHS");
        private readonly CultureInfo _chineseTradCulture = new CultureInfo("zh-tw");
        private readonly CultureInfo _dutchCulture = new CultureInfo("nl-NL");
        private readonly CultureInfo _swedishCulture = new CultureInfo("sv-SE");
        private readonly CultureInfo _finnishCulture = new CultureInfo("fi-FI");
        private readonly CultureInfo _danishCulture = new CultureInfo("da-DK");
        private readonly CultureInfo _russianCulture = new CultureInfo("ru-RU");
        private readonly CultureInfo _norwegianCulture = new CultureInfo("no");
        private readonly CultureInfo _czechCulture = new CultureInfo("cs-CZ");
        private readonly CultureInfo _greekCulture = new CultureInfo("el-GR");
        private readonly CultureInfo _portugueseCulture = new CultureInfo("pt");

        private LanguagesST() { _trace = TracerST.Instance; }

        public static LanguagesST Instance => MyInstance;

        /// <summary>
        /// Detection keys on the two-letter ISO code alone, so any region maps to the same
        /// language: de-AT and de-DE both give German. Codes not listed here, such as sv or ru,
        /// fall back to English.
        /// </summary>
        public void SetCurrentCultureLanguage()
        {
            // For Chinese, the Windows three-letter name decides the script: CHS selects
            // simplified, and every other zh culture, such as zh-TW, is treated as traditional.
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es")
                SetLanguage(Languages.Spanish);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
                SetLanguage(Languages.German);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                SetLanguage(Languages.French);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it")
                SetLanguage(Languages.Italian);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja")
                SetLanguage(Languages.Japanese);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ko")
                SetLanguage(Languages.Korean);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "nl")
                SetLanguage(Languages.Dutch);
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                SetLanguage(Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName == "CHS"
                                ? Languages.ChineseSimp
                                : Languages.ChineseTrad);
            else SetLanguage(Languages.English);
        }

        /// <summary>
        /// Any value without its own branch, English included, reaches the final else and gets
        /// en-US. The enum value itself is still what gets saved and logged.
        /// </summary>
        public void SetLanguage(Languages lang)
        {
            if (lang == Languages.Spanish)
                Thread.CurrentThread.CurrentUICulture = _spanishCulture;
            else if (lang == Languages.German)
                Thread.CurrentThread.CurrentUICulture = _germanCulture;
            else if (lang == Languages.French)
                Thread.CurrentThread.CurrentUICulture = _frenchCulture;
            else if (lang == Languages.Italian)
                Thread.CurrentThread.CurrentUICulture = _italianCulture;
            else if (lang == Languages.Japanese)
                Thread.CurrentThread.CurrentUICulture = _japaneseCulture;
            else if (lang == Languages.Korean)
                Thread.CurrentThread.CurrentUICulture = _koreanCulture;
            else if (lang == Languages.ChineseTrad)
                Thread.CurrentThread.CurrentUICulture = _chineseTradCulture;
            else if (lang == Languages.ChineseSimp)
                Thread.CurrentThread.CurrentUICulture = _chineseCulture;
            else if (lang == Languages.Dutch)
                Thread.CurrentThread.CurrentUICulture = _dutchCulture;
            else Thread.CurrentThread.CurrentUICulture = _englishCulture;

            // The setting holds the enum's integer value, so renumbering Languages would change
            // what a previously saved setting means when it is next read.
            Properties.Settings.Default.Language = (int)lang;
            Properties.Settings.Default.Save();

            // The asterisk lines set off each language change in the trace log.
            _trace.LogMsg("\r\n**********************\r\nSet Language = " + lang.ToString() + "\r\n****************************");
        }
    }
}
