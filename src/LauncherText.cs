/*
 * Keeps one table of interface strings for each of thirteen language keys, and answers which
 * string, font list, culture name and logo go with a key. Resolve turns a saved choice and a
 * Windows culture into one of those keys. That same key is what Get, FontFor, CultureFor, LogoFor
 * and Table expect. Get falls back to the English table and then to the key itself, so for a
 * non-null key it never returns null. The only state is the static Tables dictionary and the
 * Languages list, filled once at type initialization and never written by this class afterwards.
 * Every key comparison here is exact and case-sensitive.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DrareTro.Launcher
{
    // Every label the launcher shows, in the languages the game itself speaks.
    //
    // A translated language resolves to itself. Otherwise the Windows language and its
    // parents are tried in turn: Chinese goes to its simplified or traditional form,
    // any Portuguese to Brazilian Portuguese, and a supported two-letter language to
    // itself. Anything else resolves to English.
    public static class LauncherText
    {
        /// <summary>
        /// Answers whether a code names one of the translation tables. The dictionary uses its
        /// default ordinal, case-sensitive comparer. So "zh-Hans" is supported, while "zh-hans",
        /// "ZH-HANS" and "EN" are not. Culture names such as "en-US" or "zh-CN" are not keys
        /// either. Resolve uses this test both on the saved choice and on each two-letter Windows
        /// language. Every code in Languages is also a key of Tables, so a code taken from the
        /// Language menu always passes.
        /// </summary>
        public static bool IsSupported(string code)
        {
            // The null test comes first because Dictionary.ContainsKey throws
            // ArgumentNullException for a null key. With it, a missing saved choice reads as
            // unsupported, and Resolve moves on to the Windows culture. An empty string needs no
            // special case: no table is keyed by it, so it also returns false.
            return code != null && Tables.ContainsKey(code);
        }

        /// <summary>
        /// Picks the language key the launcher should use. An exact table key in chosen wins
        /// outright; otherwise the Windows culture chain decides, and English is the answer when
        /// nothing matches. Every return path yields a key of Tables, so the result can go straight
        /// to Get, FontFor, LogoFor and CultureFor. Example: chosen null with Windows de-AT gives
        /// "de". Chosen "fr" gives "fr" whatever Windows says. Chosen "zh-CN" is not a key, so
        /// Windows decides even though that value names a Chinese locale.
        /// </summary>
        public static string Resolve(string chosen, CultureInfo windows)
        {
            // The saved choice is returned untouched, so its spelling and casing must match a key
            // exactly. An unknown value raises no error; it falls through to the Windows culture
            // as if nothing had been chosen.
            if (IsSupported(chosen)) return chosen;

            // Walks from the given culture up through its parents. The empty-name test is what
            // ends the walk. A neutral culture's parent is the invariant culture, whose Name is
            // empty and whose Parent is itself, so without that test the loop would never finish.
            // A null windows argument skips the loop and yields English. Example: nl-BE gives
            // two-letter "nl", which is no key. Its parent nl gives "nl" again. The next parent is
            // the invariant culture, which stops the loop, and the method returns "en".
            for (CultureInfo c = windows; c != null && !string.IsNullOrEmpty(c.Name); c = c.Parent)
            {
                // The full name is lowered so the Chinese tests match however Windows capitalises
                // it: "zh-TW" becomes "zh-tw", and "zh-Hant-HK" becomes "zh-hant-hk".
                // ToLowerInvariant avoids the current culture's casing rules, such as the Turkish
                // dotted and dotless i. Chinese is decided on the first culture in the chain and
                // its parents are never consulted. Examples: zh-SG gives "zh-Hans", because it has
                // no "hant" and no -tw, -hk or -mo ending. zh-MO gives "zh-Hant". A bare neutral
                // "zh" gives "zh-Hans".
                string name = c.Name.ToLowerInvariant();
                // TwoLetterISOLanguageName drops the region, so de-AT, de-CH and de all yield
                // "de". It is lowered because the two-letter table keys are lowercase and
                // IsSupported compares case-sensitively. This value alone decides the Portuguese
                // branch and the final supported-language test. The full name is used only to
                // split Chinese into its two forms. Example: pt-PT gives "pt", which returns
                // "pt-BR" before any table lookup.
                string two = c.TwoLetterISOLanguageName.ToLowerInvariant();

                // Chinese two ways: Hant, Taiwan, Hong Kong and Macau locales are traditional.
                if (two == "zh")
                    return name.Contains("hant") || name.EndsWith("-tw") || name.EndsWith("-hk") || name.EndsWith("-mo")
                        ? "zh-Hant"
                        : "zh-Hans";

                // Every Portuguese locale gets Brazilian Portuguese.
                if (two == "pt")
                    return "pt-BR";

                // A supported two-letter code is returned as itself: ko, en, ja, ru, fr, de, es,
                // it, pl or tr. The three keys with a script or region suffix can never match
                // here, which is why Chinese and Portuguese must return before this check. A
                // language with no table, such as sv, fails at each level until the invariant
                // culture ends the loop, and English is returned. Example: ru-UA gives two-letter
                // "ru", which is a key, so the result is "ru" on the first pass.
                if (IsSupported(two)) return two;
            }

            // The same language Get falls back to.
            return Fallback;
        }

        /// <summary>
        /// Looks up a label template for a language key. The language's own table is tried first,
        /// then the English table, then the key itself is returned. So an unknown language, a key
        /// missing from one translation and a key missing everywhere all produce something
        /// displayable. The result is the raw template: placeholders such as {0} and {1} stay in
        /// place for the caller to fill, because Get does no formatting. Example: Get("fr", "Play")
        /// gives "JOUER", Get("nl", "Play") gives "PLAY", and Get("fr", "Nope") gives "Nope".
        /// </summary>
        public static string Get(string language, string key)
        {
            // table is an out target that only means something once the first TryGetValue has
            // succeeded. The && short-circuit keeps the second lookup from running against an
            // unset table when the language is unknown.
            Dictionary<string, string> table;
            // value serves both the translated lookup and the English one below. After a failed
            // first attempt it is simply overwritten, and nothing reads it between the two calls.
            string value;
            // A null language becomes the empty string because Dictionary.TryGetValue throws on a
            // null key. No table is keyed by "", so null behaves like any unknown language and
            // falls to English. key gets no such guard, so it must not be null: both this lookup
            // and the English one throw ArgumentNullException on it. Language codes match
            // case-sensitively, so Get("FR", "Play") gives the English "PLAY" rather than the
            // French text.
            if (Tables.TryGetValue(language ?? "", out table) && table.TryGetValue(key, out value))
                return value;

            // A string missing from a translation shows in English rather than showing a key.
            return Tables[Fallback].TryGetValue(key, out value) ? value : key;
        }

        // The Japanese and Chinese UI name a family that has their glyphs.
        public static string FontFor(string language)
        {
            // Matches the exact key, so only ja, zh-Hans and zh-Hant get their own lists. Every
            // other code goes to default: an unknown one, a differently cased one such as "JA",
            // and null, which a string switch sends to default. Each result is a comma-separated
            // list of family names in priority order. Segoe UI leads every list, so Latin text
            // such as version numbers comes from the same face in each language. The faces after
            // it are reached only for characters the earlier ones lack, when the consumer treats
            // the string as a fallback chain.
            switch (language)
            {
                // Yu Gothic UI, then Meiryo UI, are Japanese Windows interface faces. Listing the
                // second gives Japanese text a face on a system without the first. No Chinese face
                // comes before them, so Han characters shared with Chinese take Japanese glyph
                // forms here.
                case "ja":      return "Segoe UI, Yu Gothic UI, Meiryo UI, Malgun Gothic";
                // Microsoft YaHei UI comes before Microsoft YaHei, the plain variant of the same
                // Simplified Chinese family. Listing both keeps a Simplified face in play if only
                // one is present. No Japanese or Traditional Chinese face appears in this list, so
                // shared Han characters take Simplified glyph forms.
                case "zh-Hans": return "Segoe UI, Microsoft YaHei UI, Microsoft YaHei, Malgun Gothic";
                // Uses the same pattern with Microsoft JhengHei UI and Microsoft JhengHei, the
                // Traditional Chinese family, so shared Han characters take Traditional glyph
                // forms. zh-Hans and zh-Hant differ in font as well as text. Telling the two apart
                // in Resolve therefore changes the rendering, not only the wording.
                case "zh-Hant": return "Segoe UI, Microsoft JhengHei UI, Microsoft JhengHei, Malgun Gothic";
                // Korean, English and the Cyrillic and other Latin-script languages all land here.
                // Malgun Gothic is the Korean Windows interface face, so Hangul, including the
                // "한국어" menu entry, has a face after Segoe UI. Each of the three CJK lists also
                // ends with it. Example: FontFor("ko"), FontFor("ru") and FontFor(null) all give
                // "Segoe UI, Malgun Gothic".
                default:        return "Segoe UI, Malgun Gothic";
            }
        }

        /// <summary>
        /// Turns a language key into a culture name. Five keys get an explicit region; the rest
        /// pass through as they are. The result is a culture name, not a table key, so it must not
        /// be fed back into Get, FontFor or LogoFor. Example: CultureFor("zh-Hans") is "zh-CN", and
        /// Get("zh-CN", "Play") would return the English "PLAY". Like the other maps here, matching
        /// is exact and case-sensitive.
        /// </summary>
        public static string CultureFor(string language)
        {
            // A null or unknown language reaches default and comes back unchanged: null gives null
            // and "nl" gives "nl". Unlike Get, this method does not fall back to English. Casing
            // is kept too, so "RU" comes back as "RU" instead of being matched to "ru".
            switch (language)
            {
                // Korean, the first entry of Languages, gets the Korea region; "ko" alone would be
                // a neutral culture name with no region. Example: CultureFor("ko") gives "ko-KR".
                case "ko":      return "ko-KR";
                // English is also the fallback of Get and Resolve. A user whose Windows culture
                // matched nothing therefore ends up here with en-US, whatever region Windows
                // itself uses. Example: Windows nl-NL resolves to "en", which maps to "en-US".
                case "en":      return "en-US";
                // The key names a script, not a region, so every Simplified Chinese user gets
                // mainland China here. Example: Windows zh-SG resolves to "zh-Hans", which comes
                // out as "zh-CN" rather than the user's own region.
                case "zh-Hans": return "zh-CN";
                // Resolve collapses zh-TW, zh-HK, zh-MO and Hant names into one key, so this line
                // cannot recover the user's region and always gives Taiwan. Example: Windows zh-HK
                // resolves to "zh-Hant", which maps to "zh-TW".
                case "zh-Hant": return "zh-TW";
                // Japanese has one region to map to. Example: CultureFor("ja") gives "ja-JP".
                case "ja":      return "ja-JP";
                // Covers the remaining eight keys and any unknown code. Of the eight, only pt-BR
                // carries a region. ru, fr, de, es, it, pl and tr come back as neutral culture
                // names, so a Russian interface gets "ru" and not "ru-RU". Because Resolve sends
                // every Portuguese locale to pt-BR, a Windows pt-PT user also gets "pt-BR" here.
                default:        return language;   // ru, fr, de, es, it, pt-BR, pl and tr are already locale tags
            }
        }

        // Korean, Japanese, Russian and the Chinese pair have their own logo; the rest show the English one.
        public static string LogoFor(string language)
        {
            // Builds a path relative to an Assets folder, with forward slashes. Only exact keys
            // match; null, unknown or differently cased codes fall to default and get the English
            // logo. A key added to the shared case below needs an asset named after it. Nothing
            // here checks that the file exists, so a missing asset surfaces only where the path is
            // opened.
            switch (language)
            {
                // Korean uses the unsuffixed logo.png. It is the only language whose logo file
                // name carries no code.
                case "ko": return "Assets/logo.png";
                // Japanese, Russian and both Chinese keys share one branch. These case labels have
                // no statements, so C# lets them fall through to the single return after the last
                // of them.
                case "ja":
                // Russian is the one language outside the CJK group with a logo file of its own.
                // The other European languages go to default.
                case "ru":
                // Both Chinese keys are listed separately, so each script form gets its own file,
                // not a shared Chinese one.
                case "zh-Hans":
                // The key is inserted as it stands, so each file name carries the key's exact
                // casing and hyphen. Example: "zh-Hans" gives "Assets/logo-zh-Hans.png", "ja"
                // gives "Assets/logo-ja.png" and "ru" gives "Assets/logo-ru.png".
                case "zh-Hant": return "Assets/logo-" + language + ".png";
                // English, French, German, Spanish, Italian, Brazilian Portuguese, Polish, Turkish
                // and any unknown code all show this asset. Its name is spelled out here, not
                // built from the key, so "fr" still gives "Assets/logo-en.png".
                default: return "Assets/logo-en.png";
            }
        }

        // The English keys.
        public static IEnumerable<string> Keys
        {
            // Returns the English table's own key collection, a live view of it and not a copy.
            // Since English is what Get falls back to, any key listed here can be looked up with
            // any language without Get returning the bare key. Together with Table, this is what a
            // check of the rule on Tables would compare each translation against.
            get { return Tables[Fallback].Keys; }
        }

        /// <summary>
        /// Exposes one language's dictionary by its exact key. Unlike Get there is no fallback: an
        /// unknown code throws KeyNotFoundException and null throws ArgumentNullException. Only a
        /// code for which IsSupported is true should be passed, such as a Resolve result or a
        /// Languages entry.
        /// </summary>
        public static IReadOnlyDictionary<string, string> Table(string language)
        {
            // The stored dictionary itself is returned, typed as IReadOnlyDictionary and not
            // copied, so reads always reflect Tables. Comparing its keys with Keys shows whether
            // this translation has a key missing or one that English lacks.
            return Tables[language];
        }

        // The order of the Language menu.
        public static readonly IReadOnlyList<KeyValuePair<string, string>> Languages = new[]
        {
            new KeyValuePair<string, string>("ko", "한국어"),
            new KeyValuePair<string, string>("en", "English"),
            new KeyValuePair<string, string>("zh-Hans", "简体中文"),
            new KeyValuePair<string, string>("zh-Hant", "繁體中文"),
            new KeyValuePair<string, string>("ja", "日本語"),
            new KeyValuePair<string, string>("ru", "Русский"),
            new KeyValuePair<string, string>("fr", "Français"),
            new KeyValuePair<string, string>("de", "Deutsch"),
            new KeyValuePair<string, string>("es", "Español"),
            new KeyValuePair<string, string>("it", "Italiano"),
            new KeyValuePair<string, string>("pt-BR", "Português (Brasil)"),
            new KeyValuePair<string, string>("pl", "Polski"),
            new KeyValuePair<string, string>("tr", "Türkçe"),
        };

        // Keys a language has no translation for show in English rather than showing a key.
        const string Fallback = "en";

        // Every table must carry exactly the English keys.
        static readonly Dictionary<string, Dictionary<string, string>> Tables = new Dictionary<string, Dictionary<string, string>>
        {
            // ------------------------------------------------------------------ ko
            ["ko"] = new Dictionary<string, string>
            {
                ["Tagline"] = "2~10인 온라인 협동 · 옮기세요. 괴이는 깨우지 말고.",
                ["NotesTitle"] = "이번 버전 v{0}",
                ["NotesNone"] = "패치 노트가 없습니다.",
                ["NotesOffline"] = "서버에 연결하면 최신 소식을 볼 수 있습니다.",
                ["Checking"] = "업데이트 확인 중...",
                ["NoServer"] = "릴리스 주소가 설정되지 않은 런처입니다 (개발용).",
                ["NoServerDetail"] = "Docs/Launcher.md의 '주소 넣기'를 보고 BuiltInServer를 설정하세요.",
                ["OfflineInstalled"] = "서버에 연결할 수 없습니다. 설치된 버전(v{0})으로 플레이할 수 있습니다.",
                ["OfflineNotInstalled"] = "서버에 연결할 수 없습니다. 인터넷 연결을 확인하세요.",
                ["NoRelease"] = "서버에 아직 받을 수 있는 버전이 없습니다.",
                ["NoReleaseInstalled"] = "서버에 새 버전이 아직 없습니다. 설치된 버전(v{0})으로 플레이할 수 있습니다.",
                ["NoReleaseDetail"] = "업로드 중일 수 있습니다. 잠시 뒤 다시 시도하세요.",
                ["OfflineDetail"] = "온라인으로 같이 하려면 모두 같은 버전이어야 합니다.",
                ["NotInstalled"] = "Hush Haulers v{0} 설치 준비 완료",
                ["NotInstalledDetail"] = "다운로드 {0} · 설치 크기 {1}",
                ["UpdateReady"] = "업데이트가 있습니다: v{0} → v{1}",
                ["UpdateDetail"] = "다운로드 {0} (바뀐 부분만) · 기존 파일에서 {1} 재사용",
                ["DownloadOnly"] = "다운로드 {0}",
                ["Resumed"] = " · 지난번에 받던 {0} 이어받기",
                ["RepairNeeded"] = "설치된 파일 {0}개가 손상되었거나 없습니다. 복구가 필요합니다.",
                ["Ready"] = "최신 버전입니다 (v{0})",
                ["ReadyDetail"] = "친구가 호스트하면 메인 메뉴의 '참가'로 들어가세요.",
                ["Done"] = "설치가 끝났습니다! 플레이를 누르세요.",
                ["Verifying"] = "설치된 파일 확인 중...",
                ["Reusing"] = "기존 파일에서 같은 부분 가져오는 중...",
                ["Downloading"] = "다운로드 중...",
                ["Finishing"] = "파일 검사하고 마무리하는 중...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/초",
                ["Remaining"] = "남은 시간 {0}",
                ["Stopped"] = "중지했습니다. 다음에 이어서 받습니다.",
                ["Playing"] = "게임 실행 중...",
                ["GameRunning"] = "게임이 실행 중이라 바꿀 수 없습니다. 게임을 닫고 다시 시도하세요.",
                ["GameQuit"] = "게임이 바로 종료되었습니다 (코드 {0}). 메뉴의 '파일 검사 및 복구'를 해 보세요.",
                ["NoSpace"] = "디스크 공간이 부족합니다: {0} 필요, {1} 남음",
                ["BadRelease"] = "서버의 릴리스를 믿을 수 없어 설치하지 않았습니다.",
                ["Error"] = "문제가 생겼습니다.",
                ["LauncherUpdating"] = "런처를 새 버전({0})으로 바꾸는 중...",
                ["ShortcutsMade"] = "바탕화면과 시작 메뉴에 바로가기를 만들었습니다.",
                ["Folder"] = "설치 위치: {0}",
                ["ChangeFolder"] = "변경",
                ["Versions"] = "런처 {0} · 게임 {1}",
                ["NotInstalledVersion"] = "없음",
                ["Install"] = "설치",
                ["Update"] = "업데이트",
                ["Repair"] = "복구",
                ["Play"] = "플레이",
                ["Stop"] = "중지",
                ["Retry"] = "다시 시도",
                ["Running"] = "실행 중",
                ["Wait"] = "확인 중",
                ["MenuRepair"] = "파일 검사 및 복구",
                ["MenuCheck"] = "업데이트 확인",
                ["MenuOpenFolder"] = "설치 폴더 열기",
                ["MenuGameLogs"] = "게임 로그·저장 폴더 열기",
                ["MenuReportLog"] = "제보용 게임 로그 만들기 (개인 정보 가림)",
                ["NoGameLog"] = "아직 게임 로그가 없습니다. 게임을 한 번 실행한 뒤 다시 눌러 주세요.",
                ["MenuLauncherLog"] = "런처 로그 열기",
                ["MenuLanguage"] = "언어 (Language)",
                ["MenuUninstall"] = "게임 제거...",
                ["PickFolder"] = "Hush Haulers를 설치할 곳을 고르세요 (그 안에 HushHaulers 폴더를 만듭니다).",
                ["UninstallAsk"] = "Hush Haulers를 이 PC에서 제거할까요?\n\n{0}\n\n저장한 경력과 설정은 남습니다.",
                ["Uninstalled"] = "제거했습니다.",
                ["RuntimeAsk"] = "게임 실행에 필요한 Microsoft Visual C++ 런타임이 이 PC에 없습니다.\n지금 설치할까요? (Windows가 권한을 물어봅니다)",
                ["RuntimeFailed"] = "런타임 설치가 끝나지 않았습니다. 게임이 시작되지 않을 수 있습니다.",
                ["AlreadyOpen"] = "Hush Haulers 런처가 이미 열려 있습니다.",
                ["Minimize"] = "최소화",
                ["Close"] = "닫기",
                ["CloseWhileWorking"] = "설치 중입니다. 닫으면 다음에 이어서 받습니다. 닫을까요?",
                ["BetaEndsOn"] = "오픈 베타는 {0}에 끝납니다. 그 뒤로는 스팀 데모로 즐겨 주세요. 베타 경력은 이어지지 않습니다.",
                ["BetaEnded"] = "오픈 베타가 끝났습니다",
                ["BetaEndedDetail"] = "함께해 주셔서 고맙습니다! 스팀에서 다시 만나요.",
                ["BetaEndedNotice"] = "베타 경력은 데모와 정식판으로 이어지지 않습니다. 공간이 필요하면 ⚙ 메뉴에서 게임을 제거할 수 있습니다.",
                ["BetaNextSteam"] = "스팀에서 보기",
                ["BetaNextWeb"] = "자세히 보기",
                ["DiscordTitle"] = "공식 디스코드",
                ["DiscordDetail"] = "같이 할 사람 찾기 · 소식 · 버그 제보",
                ["MenuDiscord"] = "공식 디스코드 열기",
            },

            // ------------------------------------------------------------------ en
            ["en"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Online co-op for 2 to 10 · Carry it out. Don't wake IT.",
                ["NotesTitle"] = "This version, v{0}",
                ["NotesNone"] = "No notes for this version.",
                ["NotesOffline"] = "Connect to the server to see the latest news.",
                ["Checking"] = "Checking for updates...",
                ["NoServer"] = "This launcher has no release address yet (developer build).",
                ["NoServerDetail"] = "See 'Setting the address' in Docs/Launcher.md.",
                ["OfflineInstalled"] = "Can't reach the server. You can play the installed version (v{0}).",
                ["OfflineNotInstalled"] = "Can't reach the server. Check your internet connection.",
                ["NoRelease"] = "There is no version to download on the server yet.",
                ["NoReleaseInstalled"] = "No version on the server right now. You can play the installed version (v{0}).",
                ["NoReleaseDetail"] = "It may be being uploaded. Try again in a moment.",
                ["OfflineDetail"] = "To play together online, everyone needs the same version.",
                ["NotInstalled"] = "Hush Haulers v{0} is ready to install",
                ["NotInstalledDetail"] = "Download {0} · installed size {1}",
                ["UpdateReady"] = "Update available: v{0} → v{1}",
                ["UpdateDetail"] = "Download {0} (only what changed) · {1} reused from the installed files",
                ["DownloadOnly"] = "Download {0}",
                ["Resumed"] = " · resumes the {0} already downloaded",
                ["RepairNeeded"] = "{0} installed file(s) are damaged or missing. They need repairing.",
                ["Ready"] = "Up to date (v{0})",
                ["ReadyDetail"] = "When a friend hosts, choose Join in the main menu.",
                ["Done"] = "All done! Press Play.",
                ["Verifying"] = "Checking installed files...",
                ["Reusing"] = "Reusing what the installed files already have...",
                ["Downloading"] = "Downloading...",
                ["Finishing"] = "Checking files and finishing...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "{0} left",
                ["Stopped"] = "Stopped. It will continue from here next time.",
                ["Playing"] = "The game is running...",
                ["GameRunning"] = "The game is running. Close it and try again.",
                ["GameQuit"] = "The game closed right away (code {0}). Try 'Check and repair files' in the menu.",
                ["NoSpace"] = "Not enough disk space: {0} needed, {1} free",
                ["BadRelease"] = "The release on the server could not be trusted. Nothing was installed.",
                ["Error"] = "Something went wrong.",
                ["LauncherUpdating"] = "Updating the launcher to {0}...",
                ["ShortcutsMade"] = "Shortcuts added to the desktop and the Start menu.",
                ["Folder"] = "Install folder: {0}",
                ["ChangeFolder"] = "Change",
                ["Versions"] = "Launcher {0} · game {1}",
                ["NotInstalledVersion"] = "none",
                ["Install"] = "INSTALL",
                ["Update"] = "UPDATE",
                ["Repair"] = "REPAIR",
                ["Play"] = "PLAY",
                ["Stop"] = "STOP",
                ["Retry"] = "RETRY",
                ["Running"] = "RUNNING",
                ["Wait"] = "CHECKING",
                ["MenuRepair"] = "Check and repair files",
                ["MenuCheck"] = "Check for updates",
                ["MenuOpenFolder"] = "Open the install folder",
                ["MenuGameLogs"] = "Open the game's logs and saves",
                ["MenuReportLog"] = "Make a game log for a bug report (personal details hidden)",
                ["NoGameLog"] = "There is no game log yet. Play once, then try again.",
                ["MenuLauncherLog"] = "Open the launcher log",
                ["MenuLanguage"] = "Language",
                ["MenuUninstall"] = "Uninstall the game...",
                ["PickFolder"] = "Choose where to install Hush Haulers (a HushHaulers folder is made inside).",
                ["UninstallAsk"] = "Remove Hush Haulers from this PC?\n\n{0}\n\nYour saved career and settings stay.",
                ["Uninstalled"] = "Uninstalled.",
                ["RuntimeAsk"] = "This PC is missing the Microsoft Visual C++ runtime the game needs.\nInstall it now? (Windows will ask for permission)",
                ["RuntimeFailed"] = "The runtime install did not finish. The game may not start.",
                ["AlreadyOpen"] = "The Hush Haulers launcher is already open.",
                ["Minimize"] = "Minimize",
                ["Close"] = "Close",
                ["CloseWhileWorking"] = "Installing. If you close now it continues next time. Close?",
                ["BetaEndsOn"] = "The open beta ends on {0}. After that, play the demo on Steam. Beta careers do not carry over.",
                ["BetaEnded"] = "The open beta has ended",
                ["BetaEndedDetail"] = "Thank you for playing! See you on Steam.",
                ["BetaEndedNotice"] = "Beta careers do not carry over to the demo or the full game. You can uninstall the game from the ⚙ menu to free up space.",
                ["BetaNextSteam"] = "VIEW ON STEAM",
                ["BetaNextWeb"] = "LEARN MORE",
                ["DiscordTitle"] = "Official Discord",
                ["DiscordDetail"] = "Find a crew · News · Bug reports",
                ["MenuDiscord"] = "Open the official Discord",
            },

            // ------------------------------------------------------------------ zh-Hans
            ["zh-Hans"] = new Dictionary<string, string>
            {
                ["Tagline"] = "2-10 人在线合作恐怖 · 搬走它。别吵醒怪异。",
                ["NotesTitle"] = "本次版本 v{0}",
                ["NotesNone"] = "这个版本没有更新说明。",
                ["NotesOffline"] = "连接服务器后即可查看最新消息。",
                ["Checking"] = "正在检查更新...",
                ["NoServer"] = "这个启动器还没有设置发布地址（开发用）。",
                ["NoServerDetail"] = "请参阅 Docs/Launcher.md 中的“Setting the address”。",
                ["OfflineInstalled"] = "无法连接服务器。可以用已安装的版本（v{0}）游玩。",
                ["OfflineNotInstalled"] = "无法连接服务器。请检查网络连接。",
                ["NoRelease"] = "服务器上还没有可下载的版本。",
                ["NoReleaseInstalled"] = "服务器上暂时没有新版本。可以用已安装的版本（v{0}）游玩。",
                ["NoReleaseDetail"] = "可能正在上传。请稍后再试。",
                ["OfflineDetail"] = "要一起在线游玩，所有人都必须是同一个版本。",
                ["NotInstalled"] = "Hush Haulers v{0} 已准备好安装",
                ["NotInstalledDetail"] = "下载 {0} · 安装大小 {1}",
                ["UpdateReady"] = "有可用更新：v{0} → v{1}",
                ["UpdateDetail"] = "下载 {0}（仅变更部分）· 从已安装文件复用 {1}",
                ["DownloadOnly"] = "下载 {0}",
                ["Resumed"] = " · 接着上次已下载的 {0} 继续",
                ["RepairNeeded"] = "有 {0} 个已安装文件损坏或丢失，需要修复。",
                ["Ready"] = "已是最新版本（v{0}）",
                ["ReadyDetail"] = "朋友开房后，在主菜单选择“加入夜班”进入。",
                ["Done"] = "安装完成！请点击开始游戏。",
                ["Verifying"] = "正在检查已安装的文件...",
                ["Reusing"] = "正在从已安装文件中复用相同部分...",
                ["Downloading"] = "正在下载...",
                ["Finishing"] = "正在检查文件并收尾...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/秒",
                ["Remaining"] = "剩余 {0}",
                ["Stopped"] = "已停止。下次会接着下载。",
                ["Playing"] = "游戏运行中...",
                ["GameRunning"] = "游戏正在运行，无法更改。请关闭游戏后再试。",
                ["GameQuit"] = "游戏立即退出了（代码 {0}）。请尝试菜单中的“检查并修复文件”。",
                ["NoSpace"] = "磁盘空间不足：需要 {0}，剩余 {1}",
                ["BadRelease"] = "服务器上的版本无法验证，因此没有安装。",
                ["Error"] = "出现了问题。",
                ["LauncherUpdating"] = "正在将启动器更新到新版本（{0}）...",
                ["ShortcutsMade"] = "已在桌面和开始菜单创建快捷方式。",
                ["Folder"] = "安装位置：{0}",
                ["ChangeFolder"] = "更改",
                ["Versions"] = "启动器 {0} · 游戏 {1}",
                ["NotInstalledVersion"] = "未安装",
                ["Install"] = "安装",
                ["Update"] = "更新",
                ["Repair"] = "修复",
                ["Play"] = "开始游戏",
                ["Stop"] = "停止",
                ["Retry"] = "重试",
                ["Running"] = "运行中",
                ["Wait"] = "检查中",
                ["MenuRepair"] = "检查并修复文件",
                ["MenuCheck"] = "检查更新",
                ["MenuOpenFolder"] = "打开安装文件夹",
                ["MenuGameLogs"] = "打开游戏日志和存档文件夹",
                ["MenuReportLog"] = "生成用于反馈的游戏日志（隐藏个人信息）",
                ["NoGameLog"] = "还没有游戏日志。请先运行一次游戏，然后再点击。",
                ["MenuLauncherLog"] = "打开启动器日志",
                ["MenuLanguage"] = "语言 (Language)",
                ["MenuUninstall"] = "卸载游戏...",
                ["PickFolder"] = "请选择 Hush Haulers 的安装位置（会在其中创建 HushHaulers 文件夹）。",
                ["UninstallAsk"] = "要从这台电脑上卸载 Hush Haulers 吗？\n\n{0}\n\n已保存的生涯和设置会保留。",
                ["Uninstalled"] = "已卸载。",
                ["RuntimeAsk"] = "这台电脑缺少运行游戏所需的 Microsoft Visual C++ 运行库。\n现在安装吗？（Windows 会请求权限）",
                ["RuntimeFailed"] = "运行库没有安装完成。游戏可能无法启动。",
                ["AlreadyOpen"] = "Hush Haulers 启动器已经打开了。",
                ["Minimize"] = "最小化",
                ["Close"] = "关闭",
                ["CloseWhileWorking"] = "正在安装。现在关闭的话，下次会接着下载。要关闭吗？",
                ["BetaEndsOn"] = "公开测试将于{0}结束。之后请在 Steam 上玩试玩版。测试中的生涯不会延续。",
                ["BetaEnded"] = "公开测试已结束",
                ["BetaEndedDetail"] = "感谢参与！Steam 上见。",
                ["BetaEndedNotice"] = "测试中的生涯不会延续到试玩版和正式版。需要空间时，可以在 ⚙ 菜单中卸载游戏。",
                ["BetaNextSteam"] = "在 Steam 上查看",
                ["BetaNextWeb"] = "了解更多",
                ["DiscordTitle"] = "官方 Discord",
                ["DiscordDetail"] = "找队友 · 最新消息 · 反馈问题",
                ["MenuDiscord"] = "打开官方 Discord",
            },

            // ------------------------------------------------------------------ zh-Hant
            ["zh-Hant"] = new Dictionary<string, string>
            {
                ["Tagline"] = "2-10 人線上合作恐怖 · 搬走它。別吵醒怪異。",
                ["NotesTitle"] = "本次版本 v{0}",
                ["NotesNone"] = "這個版本沒有更新說明。",
                ["NotesOffline"] = "連線到伺服器後即可查看最新消息。",
                ["Checking"] = "正在檢查更新...",
                ["NoServer"] = "這個啟動器還沒有設定發佈位址（開發用）。",
                ["NoServerDetail"] = "請參閱 Docs/Launcher.md 中的「Setting the address」。",
                ["OfflineInstalled"] = "無法連線到伺服器。可以用已安裝的版本（v{0}）遊玩。",
                ["OfflineNotInstalled"] = "無法連線到伺服器。請檢查網路連線。",
                ["NoRelease"] = "伺服器上還沒有可下載的版本。",
                ["NoReleaseInstalled"] = "伺服器上暫時沒有新版本。可以用已安裝的版本（v{0}）遊玩。",
                ["NoReleaseDetail"] = "可能正在上傳。請稍後再試。",
                ["OfflineDetail"] = "要一起線上遊玩，所有人都必須是同一個版本。",
                ["NotInstalled"] = "Hush Haulers v{0} 已準備好安裝",
                ["NotInstalledDetail"] = "下載 {0} · 安裝大小 {1}",
                ["UpdateReady"] = "有可用的更新：v{0} → v{1}",
                ["UpdateDetail"] = "下載 {0}（僅變更部分）· 從已安裝的檔案重複使用 {1}",
                ["DownloadOnly"] = "下載 {0}",
                ["Resumed"] = " · 接續上次已下載的 {0}",
                ["RepairNeeded"] = "有 {0} 個已安裝的檔案損壞或遺失，需要修復。",
                ["Ready"] = "已是最新版本（v{0}）",
                ["ReadyDetail"] = "朋友開房後，在主選單選擇「加入夜班」進入。",
                ["Done"] = "安裝完成！請點選開始遊戲。",
                ["Verifying"] = "正在檢查已安裝的檔案...",
                ["Reusing"] = "正在從已安裝的檔案取用相同部分...",
                ["Downloading"] = "正在下載...",
                ["Finishing"] = "正在檢查檔案並收尾...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/秒",
                ["Remaining"] = "剩餘 {0}",
                ["Stopped"] = "已停止。下次會接著下載。",
                ["Playing"] = "遊戲執行中...",
                ["GameRunning"] = "遊戲正在執行，無法變更。請關閉遊戲後再試。",
                ["GameQuit"] = "遊戲馬上就結束了（代碼 {0}）。請試試選單中的「檢查並修復檔案」。",
                ["NoSpace"] = "磁碟空間不足：需要 {0}，剩餘 {1}",
                ["BadRelease"] = "伺服器上的版本無法驗證，因此沒有安裝。",
                ["Error"] = "發生了問題。",
                ["LauncherUpdating"] = "正在將啟動器更新到新版本（{0}）...",
                ["ShortcutsMade"] = "已在桌面和開始功能表建立捷徑。",
                ["Folder"] = "安裝位置：{0}",
                ["ChangeFolder"] = "變更",
                ["Versions"] = "啟動器 {0} · 遊戲 {1}",
                ["NotInstalledVersion"] = "未安裝",
                ["Install"] = "安裝",
                ["Update"] = "更新",
                ["Repair"] = "修復",
                ["Play"] = "開始遊戲",
                ["Stop"] = "停止",
                ["Retry"] = "重試",
                ["Running"] = "執行中",
                ["Wait"] = "檢查中",
                ["MenuRepair"] = "檢查並修復檔案",
                ["MenuCheck"] = "檢查更新",
                ["MenuOpenFolder"] = "開啟安裝資料夾",
                ["MenuGameLogs"] = "開啟遊戲記錄檔和存檔資料夾",
                ["MenuReportLog"] = "產生回報用遊戲記錄檔（隱藏個人資料）",
                ["NoGameLog"] = "還沒有遊戲記錄檔。請先執行一次遊戲，然後再點選。",
                ["MenuLauncherLog"] = "開啟啟動器記錄檔",
                ["MenuLanguage"] = "語言 (Language)",
                ["MenuUninstall"] = "解除安裝遊戲...",
                ["PickFolder"] = "請選擇 Hush Haulers 的安裝位置（會在其中建立 HushHaulers 資料夾）。",
                ["UninstallAsk"] = "要從這台電腦解除安裝 Hush Haulers 嗎？\n\n{0}\n\n已儲存的生涯和設定會保留。",
                ["Uninstalled"] = "已解除安裝。",
                ["RuntimeAsk"] = "這台電腦缺少執行遊戲所需的 Microsoft Visual C++ 執行階段。\n現在安裝嗎？（Windows 會要求權限）",
                ["RuntimeFailed"] = "執行階段沒有安裝完成。遊戲可能無法啟動。",
                ["AlreadyOpen"] = "Hush Haulers 啟動器已經開啟了。",
                ["Minimize"] = "最小化",
                ["Close"] = "關閉",
                ["CloseWhileWorking"] = "正在安裝。現在關閉的話，下次會接著下載。要關閉嗎？",
                ["BetaEndsOn"] = "公開測試將於{0}結束。之後請在 Steam 上玩試玩版。測試中的生涯不會延續。",
                ["BetaEnded"] = "公開測試已結束",
                ["BetaEndedDetail"] = "感謝參與！Steam 上見。",
                ["BetaEndedNotice"] = "測試中的生涯不會延續到試玩版和正式版。需要空間時，可以在 ⚙ 選單中解除安裝遊戲。",
                ["BetaNextSteam"] = "在 Steam 上查看",
                ["BetaNextWeb"] = "了解更多",
                ["DiscordTitle"] = "官方 Discord",
                ["DiscordDetail"] = "找隊友 · 最新消息 · 回報問題",
                ["MenuDiscord"] = "開啟官方 Discord",
            },

            // ------------------------------------------------------------------ ja
            ["ja"] = new Dictionary<string, string>
            {
                ["Tagline"] = "2〜10人のオンライン協力ホラー · 運べ。怪異は起こすな。",
                ["NotesTitle"] = "今回のバージョン v{0}",
                ["NotesNone"] = "このバージョンのパッチノートはありません。",
                ["NotesOffline"] = "サーバーに接続すると最新のお知らせが見られます。",
                ["Checking"] = "アップデートを確認中...",
                ["NoServer"] = "リリースのアドレスが設定されていないランチャーです（開発用）。",
                ["NoServerDetail"] = "Docs/Launcher.md の「Setting the address」を参照してください。",
                ["OfflineInstalled"] = "サーバーに接続できません。インストール済みのバージョン（v{0}）でプレイできます。",
                ["OfflineNotInstalled"] = "サーバーに接続できません。インターネット接続を確認してください。",
                ["NoRelease"] = "サーバーにはまだダウンロードできるバージョンがありません。",
                ["NoReleaseInstalled"] = "新しいバージョンはまだありません。インストール済みの v{0} でプレイできます。",
                ["NoReleaseDetail"] = "アップロード中かもしれません。少し待ってからもう一度お試しください。",
                ["OfflineDetail"] = "オンラインで一緒に遊ぶには、全員が同じバージョンである必要があります。",
                ["NotInstalled"] = "Hush Haulers v{0} をインストールする準備ができました",
                ["NotInstalledDetail"] = "ダウンロード {0} · インストールサイズ {1}",
                ["UpdateReady"] = "アップデートがあります：v{0} → v{1}",
                ["UpdateDetail"] = "ダウンロード {0}（変更分のみ）· インストール済みのファイルから {1} を再利用",
                ["DownloadOnly"] = "ダウンロード {0}",
                ["Resumed"] = " · 前回ダウンロードした {0} の続きから",
                ["RepairNeeded"] = "{0} 個のファイルが壊れているか見つかりません。修復が必要です。",
                ["Ready"] = "最新バージョンです（v{0}）",
                ["ReadyDetail"] = "友達がホストしたら、メインメニューの「夜勤に参加」から入ってください。",
                ["Done"] = "インストールが完了しました！プレイを押してください。",
                ["Verifying"] = "インストール済みのファイルを確認中...",
                ["Reusing"] = "インストール済みのファイルから同じ部分を取り込み中...",
                ["Downloading"] = "ダウンロード中...",
                ["Finishing"] = "ファイルを検査して仕上げ中...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/秒",
                ["Remaining"] = "残り {0}",
                ["Stopped"] = "中止しました。次回は続きからダウンロードします。",
                ["Playing"] = "ゲーム実行中...",
                ["GameRunning"] = "ゲームが実行中のため変更できません。ゲームを閉じてからもう一度お試しください。",
                ["GameQuit"] = "ゲームがすぐに終了しました（コード {0}）。メニューの「ファイルの検査と修復」を試してください。",
                ["NoSpace"] = "ディスクの空き容量が足りません：{0} 必要、空き {1}",
                ["BadRelease"] = "サーバーのリリースを信頼できないため、インストールしませんでした。",
                ["Error"] = "問題が発生しました。",
                ["LauncherUpdating"] = "ランチャーを新しいバージョン（{0}）に更新中...",
                ["ShortcutsMade"] = "デスクトップとスタートメニューにショートカットを作成しました。",
                ["Folder"] = "インストール先：{0}",
                ["ChangeFolder"] = "変更",
                ["Versions"] = "ランチャー {0} · ゲーム {1}",
                ["NotInstalledVersion"] = "なし",
                ["Install"] = "インストール",
                ["Update"] = "アップデート",
                ["Repair"] = "修復",
                ["Play"] = "プレイ",
                ["Stop"] = "中止",
                ["Retry"] = "再試行",
                ["Running"] = "実行中",
                ["Wait"] = "確認中",
                ["MenuRepair"] = "ファイルの検査と修復",
                ["MenuCheck"] = "アップデートを確認",
                ["MenuOpenFolder"] = "インストールフォルダーを開く",
                ["MenuGameLogs"] = "ゲームのログ・セーブフォルダーを開く",
                ["MenuReportLog"] = "報告用のゲームログを作る（個人情報を伏せる）",
                ["NoGameLog"] = "まだゲームログがありません。一度ゲームを起動してから、もう一度押してください。",
                ["MenuLauncherLog"] = "ランチャーのログを開く",
                ["MenuLanguage"] = "言語 (Language)",
                ["MenuUninstall"] = "ゲームをアンインストール...",
                ["PickFolder"] = "Hush Haulers のインストール先を選んでください（中に HushHaulers フォルダーを作ります）。",
                ["UninstallAsk"] = "Hush Haulers をこの PC からアンインストールしますか？\n\n{0}\n\n保存したキャリアと設定は残ります。",
                ["Uninstalled"] = "アンインストールしました。",
                ["RuntimeAsk"] = "ゲームの実行に必要な Microsoft Visual C++ ランタイムがこの PC にありません。\n今すぐインストールしますか？（Windows が許可を求めます）",
                ["RuntimeFailed"] = "ランタイムのインストールが完了しませんでした。ゲームが起動しない可能性があります。",
                ["AlreadyOpen"] = "Hush Haulers ランチャーはすでに開いています。",
                ["Minimize"] = "最小化",
                ["Close"] = "閉じる",
                ["CloseWhileWorking"] = "インストール中です。閉じても次回は続きからダウンロードします。閉じますか？",
                ["BetaEndsOn"] = "オープンベータは{0}に終了します。その後は Steam の体験版でお楽しみください。ベータのキャリアは引き継がれません。",
                ["BetaEnded"] = "オープンベータは終了しました",
                ["BetaEndedDetail"] = "ご参加ありがとうございました！Steam でまたお会いしましょう。",
                ["BetaEndedNotice"] = "ベータのキャリアは体験版・製品版には引き継がれません。空き容量が必要なら ⚙ メニューからアンインストールできます。",
                ["BetaNextSteam"] = "Steam で見る",
                ["BetaNextWeb"] = "詳しく見る",
                ["DiscordTitle"] = "公式 Discord",
                ["DiscordDetail"] = "仲間探し・最新情報・バグ報告",
                ["MenuDiscord"] = "公式 Discord を開く",
            },

            // ------------------------------------------------------------------ ru
            ["ru"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Онлайн-кооператив-хоррор на 2–10 · Выносите. Не будите.",
                ["NotesTitle"] = "Эта версия: v{0}",
                ["NotesNone"] = "Для этой версии нет описания изменений.",
                ["NotesOffline"] = "Подключитесь к серверу, чтобы увидеть последние новости.",
                ["Checking"] = "Проверка обновлений...",
                ["NoServer"] = "В этом лаунчере ещё не указан адрес релизов (сборка для разработки).",
                ["NoServerDetail"] = "См. раздел «Setting the address» в Docs/Launcher.md.",
                ["OfflineInstalled"] = "Нет связи с сервером. Можно играть в установленную версию (v{0}).",
                ["OfflineNotInstalled"] = "Нет связи с сервером. Проверьте подключение к интернету.",
                ["NoRelease"] = "На сервере пока нет версии для загрузки.",
                ["NoReleaseInstalled"] = "На сервере сейчас нет новой версии. Можно играть в установленную (v{0}).",
                ["NoReleaseDetail"] = "Возможно, она сейчас загружается. Попробуйте чуть позже.",
                ["OfflineDetail"] = "Чтобы играть вместе онлайн, у всех должна быть одна и та же версия.",
                ["NotInstalled"] = "Hush Haulers v{0} готова к установке",
                ["NotInstalledDetail"] = "Загрузка {0} · размер после установки {1}",
                ["UpdateReady"] = "Доступно обновление: v{0} → v{1}",
                ["UpdateDetail"] = "Загрузка {0} (только изменения) · {1} берётся из установленных файлов",
                ["DownloadOnly"] = "Загрузка {0}",
                ["Resumed"] = " · продолжит с уже скачанных {0}",
                ["RepairNeeded"] = "Повреждено или отсутствует установленных файлов: {0}. Нужно восстановление.",
                ["Ready"] = "Установлена последняя версия (v{0})",
                ["ReadyDetail"] = "Когда друг создаст игру, выберите «Подключиться к смене» в главном меню.",
                ["Done"] = "Готово! Нажмите «Играть».",
                ["Verifying"] = "Проверка установленных файлов...",
                ["Reusing"] = "Берём то, что уже есть в установленных файлах...",
                ["Downloading"] = "Загрузка...",
                ["Finishing"] = "Проверка файлов и завершение...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/с",
                ["Remaining"] = "осталось {0}",
                ["Stopped"] = "Остановлено. В следующий раз загрузка продолжится с этого места.",
                ["Playing"] = "Игра запущена...",
                ["GameRunning"] = "Игра запущена, поэтому это нельзя изменить. Закройте игру и попробуйте снова.",
                ["GameQuit"] = "Игра сразу закрылась (код {0}). Попробуйте «Проверить и восстановить файлы» в меню.",
                ["NoSpace"] = "Недостаточно места на диске: нужно {0}, свободно {1}",
                ["BadRelease"] = "Релизу на сервере нельзя доверять. Ничего не установлено.",
                ["Error"] = "Что-то пошло не так.",
                ["LauncherUpdating"] = "Обновление лаунчера до версии {0}...",
                ["ShortcutsMade"] = "Ярлыки добавлены на рабочий стол и в меню «Пуск».",
                ["Folder"] = "Папка установки: {0}",
                ["ChangeFolder"] = "Изменить",
                ["Versions"] = "Лаунчер {0} · игра {1}",
                ["NotInstalledVersion"] = "не установлена",
                ["Install"] = "УСТАНОВИТЬ",
                ["Update"] = "ОБНОВИТЬ",
                ["Repair"] = "ВОССТАНОВИТЬ",
                ["Play"] = "ИГРАТЬ",
                ["Stop"] = "СТОП",
                ["Retry"] = "ПОВТОРИТЬ",
                ["Running"] = "ЗАПУЩЕНА",
                ["Wait"] = "ПРОВЕРКА",
                ["MenuRepair"] = "Проверить и восстановить файлы",
                ["MenuCheck"] = "Проверить обновления",
                ["MenuOpenFolder"] = "Открыть папку установки",
                ["MenuGameLogs"] = "Открыть логи и сохранения игры",
                ["MenuReportLog"] = "Создать игровой лог для отчёта (личные данные скрыты)",
                ["NoGameLog"] = "Игрового лога пока нет. Запустите игру хотя бы раз и попробуйте снова.",
                ["MenuLauncherLog"] = "Открыть лог лаунчера",
                ["MenuLanguage"] = "Язык (Language)",
                ["MenuUninstall"] = "Удалить игру...",
                ["PickFolder"] = "Выберите, куда установить Hush Haulers (внутри будет создана папка HushHaulers).",
                ["UninstallAsk"] = "Удалить Hush Haulers с этого ПК?\n\n{0}\n\nСохранённая карьера и настройки останутся.",
                ["Uninstalled"] = "Удалено.",
                ["RuntimeAsk"] = "На этом ПК нет среды выполнения Microsoft Visual C++, нужной для игры.\nУстановить её сейчас? (Windows запросит разрешение)",
                ["RuntimeFailed"] = "Установка среды выполнения не завершилась. Игра может не запуститься.",
                ["AlreadyOpen"] = "Лаунчер Hush Haulers уже открыт.",
                ["Minimize"] = "Свернуть",
                ["Close"] = "Закрыть",
                ["CloseWhileWorking"] = "Идёт установка. Если закрыть сейчас, в следующий раз она продолжится. Закрыть?",
                ["BetaEndsOn"] = "Открытая бета закончится: {0}. Дальше играйте в демоверсию в Steam. Карьера из беты не переносится.",
                ["BetaEnded"] = "Открытая бета завершена",
                ["BetaEndedDetail"] = "Спасибо за участие! Увидимся в Steam.",
                ["BetaEndedNotice"] = "Карьера из беты не перейдёт в демоверсию и полную версию. Чтобы освободить место, игру можно удалить через меню ⚙.",
                ["BetaNextSteam"] = "ОТКРЫТЬ В STEAM",
                ["BetaNextWeb"] = "ПОДРОБНЕЕ",
                ["DiscordTitle"] = "Официальный Discord",
                ["DiscordDetail"] = "Поиск напарников · Новости · Ошибки",
                ["MenuDiscord"] = "Открыть официальный Discord",
            },

            // ------------------------------------------------------------------ fr
            ["fr"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Horreur coop en ligne de 2 à 10 · Déménage-le. Ne le réveille pas.",
                ["NotesTitle"] = "Cette version\u00A0: v{0}",
                ["NotesNone"] = "Pas de notes pour cette version.",
                ["NotesOffline"] = "Connecte-toi au serveur pour voir les dernières nouvelles.",
                ["Checking"] = "Recherche de mises à jour...",
                ["NoServer"] = "Ce lanceur n'a pas encore d'adresse de publication (version de développement).",
                ["NoServerDetail"] = "Voir «\u00A0Setting the address\u00A0» dans Docs/Launcher.md.",
                ["OfflineInstalled"] = "Impossible de joindre le serveur. Tu peux jouer à la version installée (v{0}).",
                ["OfflineNotInstalled"] = "Impossible de joindre le serveur. Vérifie ta connexion Internet.",
                ["NoRelease"] = "Il n'y a pas encore de version à télécharger sur le serveur.",
                ["NoReleaseInstalled"] = "Pas de nouvelle version sur le serveur. Tu peux jouer à la v{0} installée.",
                ["NoReleaseDetail"] = "Elle est peut-être en cours d'envoi. Réessaie dans un moment.",
                ["OfflineDetail"] = "Pour jouer ensemble en ligne, tout le monde doit avoir la même version.",
                ["NotInstalled"] = "Hush Haulers v{0} est prêt à être installé",
                ["NotInstalledDetail"] = "Téléchargement {0} · taille installée {1}",
                ["UpdateReady"] = "Mise à jour disponible\u00A0: v{0} → v{1}",
                ["UpdateDetail"] = "Téléchargement {0} (seulement ce qui a changé) · {1} repris des fichiers installés",
                ["DownloadOnly"] = "Téléchargement {0}",
                ["Resumed"] = " · reprend les {0} déjà téléchargés",
                ["RepairNeeded"] = "{0} fichier(s) installé(s) endommagé(s) ou manquant(s). Une réparation est nécessaire.",
                ["Ready"] = "À jour (v{0})",
                ["ReadyDetail"] = "Quand un ami héberge, choisis Rejoindre dans le menu principal.",
                ["Done"] = "Terminé\u00A0! Clique sur Jouer.",
                ["Verifying"] = "Vérification des fichiers installés...",
                ["Reusing"] = "Récupération de ce que les fichiers installés contiennent déjà...",
                ["Downloading"] = "Téléchargement...",
                ["Finishing"] = "Vérification des fichiers et finalisation...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "encore {0}",
                ["Stopped"] = "Arrêté. Ça reprendra d'ici la prochaine fois.",
                ["Playing"] = "Le jeu est en cours...",
                ["GameRunning"] = "Le jeu est ouvert. Ferme-le et réessaie.",
                ["GameQuit"] = "Le jeu s'est fermé aussitôt (code {0}). Essaie «\u00A0Vérifier et réparer les fichiers\u00A0» dans le menu.",
                ["NoSpace"] = "Pas assez d'espace disque\u00A0: {0} nécessaires, {1} libres",
                ["BadRelease"] = "La version sur le serveur n'est pas fiable. Rien n'a été installé.",
                ["Error"] = "Un problème est survenu.",
                ["LauncherUpdating"] = "Mise à jour du lanceur vers la version {0}...",
                ["ShortcutsMade"] = "Raccourcis ajoutés sur le bureau et dans le menu Démarrer.",
                ["Folder"] = "Dossier d'installation\u00A0: {0}",
                ["ChangeFolder"] = "Changer",
                ["Versions"] = "Lanceur {0} · jeu {1}",
                ["NotInstalledVersion"] = "non installé",
                ["Install"] = "INSTALLER",
                ["Update"] = "METTRE À JOUR",
                ["Repair"] = "RÉPARER",
                ["Play"] = "JOUER",
                ["Stop"] = "ARRÊTER",
                ["Retry"] = "RÉESSAYER",
                ["Running"] = "EN COURS",
                ["Wait"] = "VÉRIFICATION",
                ["MenuRepair"] = "Vérifier et réparer les fichiers",
                ["MenuCheck"] = "Rechercher des mises à jour",
                ["MenuOpenFolder"] = "Ouvrir le dossier d'installation",
                ["MenuGameLogs"] = "Ouvrir les journaux et sauvegardes du jeu",
                ["MenuReportLog"] = "Créer un journal de jeu pour signalement (données personnelles masquées)",
                ["NoGameLog"] = "Il n'y a pas encore de journal de jeu. Joue une fois, puis réessaie.",
                ["MenuLauncherLog"] = "Ouvrir le journal du lanceur",
                ["MenuLanguage"] = "Langue (Language)",
                ["MenuUninstall"] = "Désinstaller le jeu...",
                ["PickFolder"] = "Choisis où installer Hush Haulers (un dossier HushHaulers sera créé dedans).",
                ["UninstallAsk"] = "Désinstaller Hush Haulers de ce PC\u00A0?\n\n{0}\n\nTa carrière et tes paramètres sauvegardés sont conservés.",
                ["Uninstalled"] = "Désinstallé.",
                ["RuntimeAsk"] = "Il manque sur ce PC le runtime Microsoft Visual C++ dont le jeu a besoin.\nL'installer maintenant\u00A0? (Windows demandera l'autorisation)",
                ["RuntimeFailed"] = "L'installation du runtime ne s'est pas terminée. Le jeu risque de ne pas démarrer.",
                ["AlreadyOpen"] = "Le lanceur Hush Haulers est déjà ouvert.",
                ["Minimize"] = "Réduire",
                ["Close"] = "Fermer",
                ["CloseWhileWorking"] = "Installation en cours. Si tu fermes maintenant, elle reprendra la prochaine fois. Fermer\u00A0?",
                ["BetaEndsOn"] = "La bêta ouverte prend fin le {0}. Ensuite, joue à la démo sur Steam. Ta carrière de la bêta n'est pas conservée.",
                ["BetaEnded"] = "La bêta ouverte est terminée",
                ["BetaEndedDetail"] = "Merci d'avoir joué\u00A0! À bientôt sur Steam.",
                ["BetaEndedNotice"] = "Ta carrière de la bêta ne passe ni à la démo ni au jeu complet. Tu peux désinstaller le jeu depuis le menu ⚙ pour libérer de la place.",
                ["BetaNextSteam"] = "VOIR SUR STEAM",
                ["BetaNextWeb"] = "EN SAVOIR PLUS",
                ["DiscordTitle"] = "Discord officiel",
                ["DiscordDetail"] = "Trouver une équipe · Actus · Bugs",
                ["MenuDiscord"] = "Ouvrir le Discord officiel",
            },

            // ------------------------------------------------------------------ de
            ["de"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Online-Koop-Horror für 2–10 · Schlepp es raus. Weck es nicht.",
                ["NotesTitle"] = "Diese Version: v{0}",
                ["NotesNone"] = "Keine Notizen zu dieser Version.",
                ["NotesOffline"] = "Verbinde dich mit dem Server, um die neuesten Infos zu sehen.",
                ["Checking"] = "Suche nach Updates...",
                ["NoServer"] = "Dieser Launcher hat noch keine Release-Adresse (Entwicklerversion).",
                ["NoServerDetail"] = "Siehe „Setting the address“ in Docs/Launcher.md.",
                ["OfflineInstalled"] = "Server nicht erreichbar. Du kannst die installierte Version (v{0}) spielen.",
                ["OfflineNotInstalled"] = "Server nicht erreichbar. Prüfe deine Internetverbindung.",
                ["NoRelease"] = "Auf dem Server gibt es noch keine Version zum Herunterladen.",
                ["NoReleaseInstalled"] = "Noch keine neue Version auf dem Server. Du kannst die installierte v{0} spielen.",
                ["NoReleaseDetail"] = "Vielleicht wird sie gerade hochgeladen. Versuch es gleich noch mal.",
                ["OfflineDetail"] = "Um online zusammen zu spielen, brauchen alle dieselbe Version.",
                ["NotInstalled"] = "Hush Haulers v{0} ist bereit zur Installation",
                ["NotInstalledDetail"] = "Download {0} · Größe nach Installation {1}",
                ["UpdateReady"] = "Update verfügbar: v{0} → v{1}",
                ["UpdateDetail"] = "Download {0} (nur Änderungen) · {1} aus den installierten Dateien übernommen",
                ["DownloadOnly"] = "Download {0}",
                ["Resumed"] = " · setzt die bereits geladenen {0} fort",
                ["RepairNeeded"] = "{0} installierte Datei(en) beschädigt oder fehlend. Eine Reparatur ist nötig.",
                ["Ready"] = "Auf dem neuesten Stand (v{0})",
                ["ReadyDetail"] = "Wenn ein Freund hostet, wähle im Hauptmenü „Beitreten“.",
                ["Done"] = "Fertig! Klick auf Spielen.",
                ["Verifying"] = "Installierte Dateien werden geprüft...",
                ["Reusing"] = "Übernehme, was die installierten Dateien schon haben...",
                ["Downloading"] = "Wird heruntergeladen...",
                ["Finishing"] = "Dateien werden geprüft und abgeschlossen...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "noch {0}",
                ["Stopped"] = "Angehalten. Beim nächsten Mal geht es hier weiter.",
                ["Playing"] = "Das Spiel läuft...",
                ["GameRunning"] = "Das Spiel läuft. Schließ es und versuch es noch mal.",
                ["GameQuit"] = "Das Spiel wurde sofort beendet (Code {0}). Versuch „Dateien prüfen und reparieren“ im Menü.",
                ["NoSpace"] = "Nicht genug Speicherplatz: {0} nötig, {1} frei",
                ["BadRelease"] = "Dem Release auf dem Server kann nicht vertraut werden. Nichts wurde installiert.",
                ["Error"] = "Etwas ist schiefgelaufen.",
                ["LauncherUpdating"] = "Launcher wird auf {0} aktualisiert...",
                ["ShortcutsMade"] = "Verknüpfungen auf dem Desktop und im Startmenü erstellt.",
                ["Folder"] = "Installationsordner: {0}",
                ["ChangeFolder"] = "Ändern",
                ["Versions"] = "Launcher {0} · Spiel {1}",
                ["NotInstalledVersion"] = "nicht installiert",
                ["Install"] = "INSTALLIEREN",
                ["Update"] = "UPDATE",
                ["Repair"] = "REPARIEREN",
                ["Play"] = "SPIELEN",
                ["Stop"] = "STOPP",
                ["Retry"] = "WIEDERHOLEN",
                ["Running"] = "LÄUFT",
                ["Wait"] = "PRÜFUNG",
                ["MenuRepair"] = "Dateien prüfen und reparieren",
                ["MenuCheck"] = "Nach Updates suchen",
                ["MenuOpenFolder"] = "Installationsordner öffnen",
                ["MenuGameLogs"] = "Logs und Spielstände des Spiels öffnen",
                ["MenuReportLog"] = "Spiel-Log für eine Meldung erstellen (persönliche Daten verborgen)",
                ["NoGameLog"] = "Es gibt noch kein Spiel-Log. Spiel einmal und versuch es dann noch mal.",
                ["MenuLauncherLog"] = "Launcher-Log öffnen",
                ["MenuLanguage"] = "Sprache (Language)",
                ["MenuUninstall"] = "Spiel deinstallieren...",
                ["PickFolder"] = "Wähle, wo Hush Haulers installiert werden soll (darin wird ein Ordner HushHaulers angelegt).",
                ["UninstallAsk"] = "Hush Haulers von diesem PC entfernen?\n\n{0}\n\nDeine gespeicherte Karriere und deine Einstellungen bleiben erhalten.",
                ["Uninstalled"] = "Deinstalliert.",
                ["RuntimeAsk"] = "Auf diesem PC fehlt die Microsoft Visual C++-Laufzeit, die das Spiel braucht.\nJetzt installieren? (Windows fragt nach der Berechtigung)",
                ["RuntimeFailed"] = "Die Installation der Laufzeit wurde nicht abgeschlossen. Das Spiel startet eventuell nicht.",
                ["AlreadyOpen"] = "Der Hush Haulers-Launcher ist schon geöffnet.",
                ["Minimize"] = "Minimieren",
                ["Close"] = "Schließen",
                ["CloseWhileWorking"] = "Die Installation läuft. Wenn du jetzt schließt, geht es beim nächsten Mal weiter. Schließen?",
                ["BetaEndsOn"] = "Die offene Beta endet am {0}. Danach spielst du die Demo auf Steam. Deine Beta-Karriere wird nicht übernommen.",
                ["BetaEnded"] = "Die offene Beta ist beendet",
                ["BetaEndedDetail"] = "Danke fürs Mitspielen! Wir sehen uns auf Steam.",
                ["BetaEndedNotice"] = "Deine Beta-Karriere wird nicht in die Demo oder die Vollversion übernommen. Im ⚙-Menü kannst du das Spiel deinstallieren, um Platz zu schaffen.",
                ["BetaNextSteam"] = "AUF STEAM ANSEHEN",
                ["BetaNextWeb"] = "MEHR ERFAHREN",
                ["DiscordTitle"] = "Offizieller Discord",
                ["DiscordDetail"] = "Crew finden · News · Fehler melden",
                ["MenuDiscord"] = "Offiziellen Discord öffnen",
            },

            // ------------------------------------------------------------------ es
            ["es"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Terror cooperativo en línea para 2-10 · Llévatelo. No lo despiertes.",
                ["NotesTitle"] = "Esta versión: v{0}",
                ["NotesNone"] = "No hay notas para esta versión.",
                ["NotesOffline"] = "Conéctate al servidor para ver las últimas novedades.",
                ["Checking"] = "Buscando actualizaciones...",
                ["NoServer"] = "Este launcher todavía no tiene dirección de publicación (versión de desarrollo).",
                ["NoServerDetail"] = "Consulta «Setting the address» en Docs/Launcher.md.",
                ["OfflineInstalled"] = "No se puede conectar con el servidor. Puedes jugar a la versión instalada (v{0}).",
                ["OfflineNotInstalled"] = "No se puede conectar con el servidor. Comprueba tu conexión a internet.",
                ["NoRelease"] = "Todavía no hay ninguna versión para descargar en el servidor.",
                ["NoReleaseInstalled"] = "No hay versión nueva en el servidor. Puedes jugar a la v{0} instalada.",
                ["NoReleaseDetail"] = "Puede que se esté subiendo. Vuelve a intentarlo en un momento.",
                ["OfflineDetail"] = "Para jugar juntos en línea, todos necesitan la misma versión.",
                ["NotInstalled"] = "Hush Haulers v{0} está listo para instalar",
                ["NotInstalledDetail"] = "Descarga {0} · tamaño instalado {1}",
                ["UpdateReady"] = "Actualización disponible: v{0} → v{1}",
                ["UpdateDetail"] = "Descarga {0} (solo lo que cambió) · {1} reutilizados de los archivos instalados",
                ["DownloadOnly"] = "Descarga {0}",
                ["Resumed"] = " · continúa con los {0} ya descargados",
                ["RepairNeeded"] = "{0} archivo(s) instalado(s) dañado(s) o ausente(s). Hay que repararlos.",
                ["Ready"] = "Actualizado (v{0})",
                ["ReadyDetail"] = "Cuando un amigo sea el anfitrión, elige «Unirse a un turno» en el menú principal.",
                ["Done"] = "¡Listo! Pulsa Jugar.",
                ["Verifying"] = "Comprobando los archivos instalados...",
                ["Reusing"] = "Reutilizando lo que ya tienen los archivos instalados...",
                ["Downloading"] = "Descargando...",
                ["Finishing"] = "Comprobando archivos y terminando...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "quedan {0}",
                ["Stopped"] = "Detenido. La próxima vez seguirá desde aquí.",
                ["Playing"] = "El juego está en marcha...",
                ["GameRunning"] = "El juego está abierto. Ciérralo y vuelve a intentarlo.",
                ["GameQuit"] = "El juego se cerró enseguida (código {0}). Prueba «Comprobar y reparar archivos» en el menú.",
                ["NoSpace"] = "No hay espacio suficiente en el disco: se necesitan {0}, quedan {1}",
                ["BadRelease"] = "No se puede confiar en la versión del servidor. No se ha instalado nada.",
                ["Error"] = "Algo ha salido mal.",
                ["LauncherUpdating"] = "Actualizando el launcher a {0}...",
                ["ShortcutsMade"] = "Se han añadido accesos directos al escritorio y al menú Inicio.",
                ["Folder"] = "Carpeta de instalación: {0}",
                ["ChangeFolder"] = "Cambiar",
                ["Versions"] = "Launcher {0} · juego {1}",
                ["NotInstalledVersion"] = "no instalado",
                ["Install"] = "INSTALAR",
                ["Update"] = "ACTUALIZAR",
                ["Repair"] = "REPARAR",
                ["Play"] = "JUGAR",
                ["Stop"] = "DETENER",
                ["Retry"] = "REINTENTAR",
                ["Running"] = "EN MARCHA",
                ["Wait"] = "COMPROBANDO",
                ["MenuRepair"] = "Comprobar y reparar archivos",
                ["MenuCheck"] = "Buscar actualizaciones",
                ["MenuOpenFolder"] = "Abrir la carpeta de instalación",
                ["MenuGameLogs"] = "Abrir los registros y partidas guardadas del juego",
                ["MenuReportLog"] = "Crear registro del juego para un informe (datos personales ocultos)",
                ["NoGameLog"] = "Todavía no hay registro del juego. Juega una vez y vuelve a intentarlo.",
                ["MenuLauncherLog"] = "Abrir el registro del launcher",
                ["MenuLanguage"] = "Idioma (Language)",
                ["MenuUninstall"] = "Desinstalar el juego...",
                ["PickFolder"] = "Elige dónde instalar Hush Haulers (se creará dentro una carpeta HushHaulers).",
                ["UninstallAsk"] = "¿Quitar Hush Haulers de este PC?\n\n{0}\n\nTu carrera y tus ajustes guardados se conservan.",
                ["Uninstalled"] = "Desinstalado.",
                ["RuntimeAsk"] = "A este PC le falta el runtime de Microsoft Visual C++ que necesita el juego.\n¿Instalarlo ahora? (Windows pedirá permiso)",
                ["RuntimeFailed"] = "La instalación del runtime no terminó. Puede que el juego no arranque.",
                ["AlreadyOpen"] = "El launcher de Hush Haulers ya está abierto.",
                ["Minimize"] = "Minimizar",
                ["Close"] = "Cerrar",
                ["CloseWhileWorking"] = "Instalando. Si cierras ahora, continuará la próxima vez. ¿Cerrar?",
                ["BetaEndsOn"] = "La beta abierta termina el {0}. Después, juega a la demo en Steam. Tu carrera de la beta no se conserva.",
                ["BetaEnded"] = "La beta abierta ha terminado",
                ["BetaEndedDetail"] = "¡Gracias por jugar! Nos vemos en Steam.",
                ["BetaEndedNotice"] = "Tu carrera de la beta no pasa a la demo ni al juego completo. Puedes desinstalar el juego desde el menú ⚙ para liberar espacio.",
                ["BetaNextSteam"] = "VER EN STEAM",
                ["BetaNextWeb"] = "MÁS INFORMACIÓN",
                ["DiscordTitle"] = "Discord oficial",
                ["DiscordDetail"] = "Buscar equipo · Noticias · Errores",
                ["MenuDiscord"] = "Abrir el Discord oficial",
            },

            // ------------------------------------------------------------------ it
            ["it"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Horror cooperativo online per 2-10 · Portalo via. Non svegliarlo.",
                ["NotesTitle"] = "Questa versione: v{0}",
                ["NotesNone"] = "Nessuna nota per questa versione.",
                ["NotesOffline"] = "Collegati al server per vedere le ultime novità.",
                ["Checking"] = "Ricerca aggiornamenti...",
                ["NoServer"] = "Questo launcher non ha ancora un indirizzo di rilascio (versione di sviluppo).",
                ["NoServerDetail"] = "Vedi «Setting the address» in Docs/Launcher.md.",
                ["OfflineInstalled"] = "Impossibile raggiungere il server. Puoi giocare con la versione installata (v{0}).",
                ["OfflineNotInstalled"] = "Impossibile raggiungere il server. Controlla la connessione a Internet.",
                ["NoRelease"] = "Sul server non c'è ancora nessuna versione da scaricare.",
                ["NoReleaseInstalled"] = "Ancora nessuna nuova versione sul server. Puoi giocare con la v{0} installata.",
                ["NoReleaseDetail"] = "Forse è in fase di caricamento. Riprova tra poco.",
                ["OfflineDetail"] = "Per giocare insieme online, tutti devono avere la stessa versione.",
                ["NotInstalled"] = "Hush Haulers v{0} è pronto per l'installazione",
                ["NotInstalledDetail"] = "Download {0} · dimensione installata {1}",
                ["UpdateReady"] = "Aggiornamento disponibile: v{0} → v{1}",
                ["UpdateDetail"] = "Download {0} (solo le modifiche) · {1} riutilizzati dai file installati",
                ["DownloadOnly"] = "Download {0}",
                ["Resumed"] = " · riprende dai {0} già scaricati",
                ["RepairNeeded"] = "{0} file installati sono danneggiati o mancanti. Serve una riparazione.",
                ["Ready"] = "Aggiornato (v{0})",
                ["ReadyDetail"] = "Quando un amico ospita, scegli «Entra in turno» nel menu principale.",
                ["Done"] = "Fatto! Premi Gioca.",
                ["Verifying"] = "Controllo dei file installati...",
                ["Reusing"] = "Riutilizzo di ciò che i file installati hanno già...",
                ["Downloading"] = "Download in corso...",
                ["Finishing"] = "Controllo dei file e completamento...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "mancano {0}",
                ["Stopped"] = "Interrotto. La prossima volta riprenderà da qui.",
                ["Playing"] = "Il gioco è in esecuzione...",
                ["GameRunning"] = "Il gioco è in esecuzione. Chiudilo e riprova.",
                ["GameQuit"] = "Il gioco si è chiuso subito (codice {0}). Prova «Controlla e ripara i file» nel menu.",
                ["NoSpace"] = "Spazio su disco insufficiente: servono {0}, liberi {1}",
                ["BadRelease"] = "La versione sul server non è affidabile. Non è stato installato nulla.",
                ["Error"] = "Qualcosa è andato storto.",
                ["LauncherUpdating"] = "Aggiornamento del launcher a {0}...",
                ["ShortcutsMade"] = "Collegamenti aggiunti al desktop e al menu Start.",
                ["Folder"] = "Cartella di installazione: {0}",
                ["ChangeFolder"] = "Cambia",
                ["Versions"] = "Launcher {0} · gioco {1}",
                ["NotInstalledVersion"] = "non installato",
                ["Install"] = "INSTALLA",
                ["Update"] = "AGGIORNA",
                ["Repair"] = "RIPARA",
                ["Play"] = "GIOCA",
                ["Stop"] = "FERMA",
                ["Retry"] = "RIPROVA",
                ["Running"] = "IN CORSO",
                ["Wait"] = "CONTROLLO",
                ["MenuRepair"] = "Controlla e ripara i file",
                ["MenuCheck"] = "Cerca aggiornamenti",
                ["MenuOpenFolder"] = "Apri la cartella di installazione",
                ["MenuGameLogs"] = "Apri log e salvataggi del gioco",
                ["MenuReportLog"] = "Crea un log di gioco per una segnalazione (dati personali nascosti)",
                ["NoGameLog"] = "Non c'è ancora un log di gioco. Gioca una volta, poi riprova.",
                ["MenuLauncherLog"] = "Apri il log del launcher",
                ["MenuLanguage"] = "Lingua (Language)",
                ["MenuUninstall"] = "Disinstalla il gioco...",
                ["PickFolder"] = "Scegli dove installare Hush Haulers (al suo interno verrà creata una cartella HushHaulers).",
                ["UninstallAsk"] = "Rimuovere Hush Haulers da questo PC?\n\n{0}\n\nLa carriera e le impostazioni salvate restano.",
                ["Uninstalled"] = "Disinstallato.",
                ["RuntimeAsk"] = "Su questo PC manca il runtime Microsoft Visual C++ necessario al gioco.\nInstallarlo ora? (Windows chiederà l'autorizzazione)",
                ["RuntimeFailed"] = "L'installazione del runtime non è terminata. Il gioco potrebbe non avviarsi.",
                ["AlreadyOpen"] = "Il launcher di Hush Haulers è già aperto.",
                ["Minimize"] = "Riduci a icona",
                ["Close"] = "Chiudi",
                ["CloseWhileWorking"] = "Installazione in corso. Se chiudi ora, riprenderà la prossima volta. Chiudere?",
                ["BetaEndsOn"] = "La beta aperta termina {0}. Dopo, gioca alla demo su Steam. La carriera della beta non viene conservata.",
                ["BetaEnded"] = "La beta aperta è terminata",
                ["BetaEndedDetail"] = "Grazie per aver giocato! Ci vediamo su Steam.",
                ["BetaEndedNotice"] = "La carriera della beta non passa alla demo né al gioco completo. Puoi disinstallare il gioco dal menu ⚙ per liberare spazio.",
                ["BetaNextSteam"] = "VEDI SU STEAM",
                ["BetaNextWeb"] = "SCOPRI DI PIÙ",
                ["DiscordTitle"] = "Discord ufficiale",
                ["DiscordDetail"] = "Trova una squadra · Novità · Bug",
                ["MenuDiscord"] = "Apri il Discord ufficiale",
            },

            // ------------------------------------------------------------------ pt-BR
            ["pt-BR"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Terror cooperativo online para 2-10 · Carregue. Não acorde.",
                ["NotesTitle"] = "Esta versão: v{0}",
                ["NotesNone"] = "Não há notas para esta versão.",
                ["NotesOffline"] = "Conecte-se ao servidor para ver as últimas novidades.",
                ["Checking"] = "Procurando atualizações...",
                ["NoServer"] = "Este launcher ainda não tem endereço de lançamento (versão de desenvolvimento).",
                ["NoServerDetail"] = "Veja “Setting the address” em Docs/Launcher.md.",
                ["OfflineInstalled"] = "Não foi possível conectar ao servidor. Você pode jogar a versão instalada (v{0}).",
                ["OfflineNotInstalled"] = "Não foi possível conectar ao servidor. Verifique sua conexão com a internet.",
                ["NoRelease"] = "Ainda não há nenhuma versão para baixar no servidor.",
                ["NoReleaseInstalled"] = "Ainda não há versão nova no servidor. Você pode jogar a v{0} instalada.",
                ["NoReleaseDetail"] = "Talvez ela esteja sendo enviada. Tente de novo daqui a pouco.",
                ["OfflineDetail"] = "Para jogar junto online, todos precisam da mesma versão.",
                ["NotInstalled"] = "Hush Haulers v{0} está pronto para instalar",
                ["NotInstalledDetail"] = "Download de {0} · tamanho instalado {1}",
                ["UpdateReady"] = "Atualização disponível: v{0} → v{1}",
                ["UpdateDetail"] = "Download de {0} (só o que mudou) · {1} reaproveitados dos arquivos instalados",
                ["DownloadOnly"] = "Download de {0}",
                ["Resumed"] = " · continua dos {0} já baixados",
                ["RepairNeeded"] = "{0} arquivo(s) instalado(s) danificado(s) ou ausente(s). É preciso reparar.",
                ["Ready"] = "Atualizado (v{0})",
                ["ReadyDetail"] = "Quando um amigo hospedar, escolha “Entrar num turno” no menu principal.",
                ["Done"] = "Pronto! Clique em Jogar.",
                ["Verifying"] = "Verificando os arquivos instalados...",
                ["Reusing"] = "Reaproveitando o que os arquivos instalados já têm...",
                ["Downloading"] = "Baixando...",
                ["Finishing"] = "Verificando arquivos e finalizando...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "faltam {0}",
                ["Stopped"] = "Parado. Da próxima vez continua daqui.",
                ["Playing"] = "O jogo está rodando...",
                ["GameRunning"] = "O jogo está aberto. Feche-o e tente de novo.",
                ["GameQuit"] = "O jogo fechou logo em seguida (código {0}). Tente “Verificar e reparar arquivos” no menu.",
                ["NoSpace"] = "Espaço em disco insuficiente: {0} necessários, {1} livres",
                ["BadRelease"] = "Não dá para confiar na versão do servidor. Nada foi instalado.",
                ["Error"] = "Algo deu errado.",
                ["LauncherUpdating"] = "Atualizando o launcher para {0}...",
                ["ShortcutsMade"] = "Atalhos criados na área de trabalho e no menu Iniciar.",
                ["Folder"] = "Pasta de instalação: {0}",
                ["ChangeFolder"] = "Alterar",
                ["Versions"] = "Launcher {0} · jogo {1}",
                ["NotInstalledVersion"] = "não instalado",
                ["Install"] = "INSTALAR",
                ["Update"] = "ATUALIZAR",
                ["Repair"] = "REPARAR",
                ["Play"] = "JOGAR",
                ["Stop"] = "PARAR",
                ["Retry"] = "TENTAR DE NOVO",
                ["Running"] = "RODANDO",
                ["Wait"] = "VERIFICANDO",
                ["MenuRepair"] = "Verificar e reparar arquivos",
                ["MenuCheck"] = "Procurar atualizações",
                ["MenuOpenFolder"] = "Abrir a pasta de instalação",
                ["MenuGameLogs"] = "Abrir logs e saves do jogo",
                ["MenuReportLog"] = "Criar log do jogo para relato (dados pessoais escondidos)",
                ["NoGameLog"] = "Ainda não há log do jogo. Jogue uma vez e tente de novo.",
                ["MenuLauncherLog"] = "Abrir o log do launcher",
                ["MenuLanguage"] = "Idioma (Language)",
                ["MenuUninstall"] = "Desinstalar o jogo...",
                ["PickFolder"] = "Escolha onde instalar Hush Haulers (uma pasta HushHaulers será criada dentro).",
                ["UninstallAsk"] = "Remover Hush Haulers deste PC?\n\n{0}\n\nSua carreira e suas configurações salvas continuam.",
                ["Uninstalled"] = "Desinstalado.",
                ["RuntimeAsk"] = "Este PC não tem o runtime Microsoft Visual C++ de que o jogo precisa.\nInstalar agora? (O Windows vai pedir permissão)",
                ["RuntimeFailed"] = "A instalação do runtime não terminou. O jogo pode não iniciar.",
                ["AlreadyOpen"] = "O launcher de Hush Haulers já está aberto.",
                ["Minimize"] = "Minimizar",
                ["Close"] = "Fechar",
                ["CloseWhileWorking"] = "Instalando. Se fechar agora, continua da próxima vez. Fechar?",
                ["BetaEndsOn"] = "O beta aberto termina {0}. Depois disso, jogue a demo na Steam. Sua carreira do beta não é mantida.",
                ["BetaEnded"] = "O beta aberto terminou",
                ["BetaEndedDetail"] = "Obrigado por jogar! Nos vemos na Steam.",
                ["BetaEndedNotice"] = "Sua carreira do beta não passa para a demo nem para o jogo completo. Você pode desinstalar o jogo pelo menu ⚙ para liberar espaço.",
                ["BetaNextSteam"] = "VER NA STEAM",
                ["BetaNextWeb"] = "SAIBA MAIS",
                ["DiscordTitle"] = "Discord oficial",
                ["DiscordDetail"] = "Encontrar equipe · Novidades · Bugs",
                ["MenuDiscord"] = "Abrir o Discord oficial",
            },

            // ------------------------------------------------------------------ pl
            ["pl"] = new Dictionary<string, string>
            {
                ["Tagline"] = "Kooperacyjny horror online dla 2–10 · Wynieś to. Nie budź tego.",
                ["NotesTitle"] = "Ta wersja: v{0}",
                ["NotesNone"] = "Brak notatek do tej wersji.",
                ["NotesOffline"] = "Połącz się z serwerem, aby zobaczyć najnowsze wiadomości.",
                ["Checking"] = "Sprawdzanie aktualizacji...",
                ["NoServer"] = "Ten launcher nie ma jeszcze adresu wydań (wersja deweloperska).",
                ["NoServerDetail"] = "Zobacz „Setting the address” w Docs/Launcher.md.",
                ["OfflineInstalled"] = "Brak połączenia z serwerem. Możesz grać w zainstalowaną wersję (v{0}).",
                ["OfflineNotInstalled"] = "Brak połączenia z serwerem. Sprawdź połączenie z internetem.",
                ["NoRelease"] = "Na serwerze nie ma jeszcze wersji do pobrania.",
                ["NoReleaseInstalled"] = "Na serwerze nie ma teraz nowej wersji. Możesz grać w zainstalowaną (v{0}).",
                ["NoReleaseDetail"] = "Być może jest właśnie wysyłana. Spróbuj ponownie za chwilę.",
                ["OfflineDetail"] = "Aby grać razem online, wszyscy muszą mieć tę samą wersję.",
                ["NotInstalled"] = "Hush Haulers v{0} jest gotowe do instalacji",
                ["NotInstalledDetail"] = "Pobieranie {0} · rozmiar po instalacji {1}",
                ["UpdateReady"] = "Dostępna aktualizacja: v{0} → v{1}",
                ["UpdateDetail"] = "Pobieranie {0} (tylko zmiany) · {1} z zainstalowanych plików",
                ["DownloadOnly"] = "Pobieranie {0}",
                ["Resumed"] = " · wznawia od pobranych już {0}",
                ["RepairNeeded"] = "Uszkodzone lub brakujące zainstalowane pliki: {0}. Trzeba je naprawić.",
                ["Ready"] = "Aktualna wersja (v{0})",
                ["ReadyDetail"] = "Gdy znajomy hostuje, wybierz „Dołącz do zmiany” w menu głównym.",
                ["Done"] = "Gotowe! Kliknij Graj.",
                ["Verifying"] = "Sprawdzanie zainstalowanych plików...",
                ["Reusing"] = "Wykorzystywanie tego, co już jest w zainstalowanych plikach...",
                ["Downloading"] = "Pobieranie...",
                ["Finishing"] = "Sprawdzanie plików i kończenie...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/s",
                ["Remaining"] = "zostało {0}",
                ["Stopped"] = "Zatrzymano. Następnym razem pobieranie wznowi się od tego miejsca.",
                ["Playing"] = "Gra jest uruchomiona...",
                ["GameRunning"] = "Gra jest uruchomiona. Zamknij ją i spróbuj ponownie.",
                ["GameQuit"] = "Gra od razu się zamknęła (kod {0}). Spróbuj „Sprawdź i napraw pliki” w menu.",
                ["NoSpace"] = "Za mało miejsca na dysku: potrzeba {0}, wolne {1}",
                ["BadRelease"] = "Wydaniu na serwerze nie można ufać. Niczego nie zainstalowano.",
                ["Error"] = "Coś poszło nie tak.",
                ["LauncherUpdating"] = "Aktualizowanie launchera do {0}...",
                ["ShortcutsMade"] = "Dodano skróty na pulpicie i w menu Start.",
                ["Folder"] = "Folder instalacji: {0}",
                ["ChangeFolder"] = "Zmień",
                ["Versions"] = "Launcher {0} · gra {1}",
                ["NotInstalledVersion"] = "niezainstalowana",
                ["Install"] = "ZAINSTALUJ",
                ["Update"] = "AKTUALIZUJ",
                ["Repair"] = "NAPRAW",
                ["Play"] = "GRAJ",
                ["Stop"] = "ZATRZYMAJ",
                ["Retry"] = "PONÓW",
                ["Running"] = "URUCHOMIONA",
                ["Wait"] = "SPRAWDZAM",
                ["MenuRepair"] = "Sprawdź i napraw pliki",
                ["MenuCheck"] = "Sprawdź aktualizacje",
                ["MenuOpenFolder"] = "Otwórz folder instalacji",
                ["MenuGameLogs"] = "Otwórz logi i zapisy gry",
                ["MenuReportLog"] = "Utwórz log gry do zgłoszenia (dane osobowe ukryte)",
                ["NoGameLog"] = "Nie ma jeszcze logu gry. Zagraj raz, a potem spróbuj ponownie.",
                ["MenuLauncherLog"] = "Otwórz log launchera",
                ["MenuLanguage"] = "Język (Language)",
                ["MenuUninstall"] = "Odinstaluj grę...",
                ["PickFolder"] = "Wybierz, gdzie zainstalować Hush Haulers (w środku powstanie folder HushHaulers).",
                ["UninstallAsk"] = "Usunąć Hush Haulers z tego komputera?\n\n{0}\n\nZapisana kariera i ustawienia zostaną.",
                ["Uninstalled"] = "Odinstalowano.",
                ["RuntimeAsk"] = "Na tym komputerze brakuje środowiska Microsoft Visual C++ potrzebnego grze.\nZainstalować je teraz? (Windows poprosi o zgodę)",
                ["RuntimeFailed"] = "Instalacja środowiska nie została ukończona. Gra może się nie uruchomić.",
                ["AlreadyOpen"] = "Launcher Hush Haulers jest już otwarty.",
                ["Minimize"] = "Minimalizuj",
                ["Close"] = "Zamknij",
                ["CloseWhileWorking"] = "Trwa instalacja. Jeśli zamkniesz teraz, będzie kontynuowana następnym razem. Zamknąć?",
                ["BetaEndsOn"] = "Otwarta beta kończy się: {0}. Potem zagraj w demo na Steam. Kariera z bety nie zostanie przeniesiona.",
                ["BetaEnded"] = "Otwarta beta dobiegła końca",
                ["BetaEndedDetail"] = "Dziękujemy za grę! Do zobaczenia na Steam.",
                ["BetaEndedNotice"] = "Kariera z bety nie przejdzie do dema ani do pełnej wersji. Aby zwolnić miejsce, grę możesz odinstalować w menu ⚙.",
                ["BetaNextSteam"] = "ZOBACZ NA STEAM",
                ["BetaNextWeb"] = "WIĘCEJ",
                ["DiscordTitle"] = "Oficjalny Discord",
                ["DiscordDetail"] = "Znajdź ekipę · Nowości · Zgłoś błąd",
                ["MenuDiscord"] = "Otwórz oficjalny Discord",
            },

            // ------------------------------------------------------------------ tr
            ["tr"] = new Dictionary<string, string>
            {
                ["Tagline"] = "2-10 kişilik çevrim içi ortak korku · Taşı. Uyandırma.",
                ["NotesTitle"] = "Bu sürüm: v{0}",
                ["NotesNone"] = "Bu sürüm için not yok.",
                ["NotesOffline"] = "En son haberleri görmek için sunucuya bağlan.",
                ["Checking"] = "Güncellemeler denetleniyor...",
                ["NoServer"] = "Bu başlatıcıda henüz yayın adresi yok (geliştirici sürümü).",
                ["NoServerDetail"] = "Docs/Launcher.md içindeki “Setting the address” bölümüne bak.",
                ["OfflineInstalled"] = "Sunucuya bağlanılamıyor. Yüklü sürümü (v{0}) oynayabilirsin.",
                ["OfflineNotInstalled"] = "Sunucuya bağlanılamıyor. İnternet bağlantını kontrol et.",
                ["NoRelease"] = "Sunucuda henüz indirilebilecek bir sürüm yok.",
                ["NoReleaseInstalled"] = "Sunucuda şu an yeni sürüm yok. Yüklü sürümü (v{0}) oynayabilirsin.",
                ["NoReleaseDetail"] = "Şu an yükleniyor olabilir. Birazdan tekrar dene.",
                ["OfflineDetail"] = "Çevrim içi birlikte oynamak için herkesin aynı sürümde olması gerekir.",
                ["NotInstalled"] = "Hush Haulers v{0} yüklenmeye hazır",
                ["NotInstalledDetail"] = "İndirme {0} · yüklü boyut {1}",
                ["UpdateReady"] = "Güncelleme var: v{0} → v{1}",
                ["UpdateDetail"] = "İndirme {0} (yalnızca değişenler) · {1} yüklü dosyalardan yeniden kullanılıyor",
                ["DownloadOnly"] = "İndirme {0}",
                ["Resumed"] = " · daha önce indirilen {0} ile devam eder",
                ["RepairNeeded"] = "Yüklü {0} dosya bozuk ya da eksik. Onarılması gerekiyor.",
                ["Ready"] = "Güncel (v{0})",
                ["ReadyDetail"] = "Bir arkadaşın oda açınca ana menüden “Vardiyaya katıl”ı seç.",
                ["Done"] = "Bitti! Oyna'ya bas.",
                ["Verifying"] = "Yüklü dosyalar denetleniyor...",
                ["Reusing"] = "Yüklü dosyalarda zaten olanlar kullanılıyor...",
                ["Downloading"] = "İndiriliyor...",
                ["Finishing"] = "Dosyalar denetlenip tamamlanıyor...",
                ["ProgressDetail"] = "{0} / {1}",
                ["Speed"] = "{0}/sn",
                ["Remaining"] = "{0} kaldı",
                ["Stopped"] = "Durduruldu. Bir dahaki sefere buradan devam eder.",
                ["Playing"] = "Oyun çalışıyor...",
                ["GameRunning"] = "Oyun çalışıyor. Oyunu kapatıp tekrar dene.",
                ["GameQuit"] = "Oyun hemen kapandı (kod {0}). Menüden “Dosyaları denetle ve onar”ı dene.",
                ["NoSpace"] = "Yeterli disk alanı yok: {0} gerekli, {1} boş",
                ["BadRelease"] = "Sunucudaki sürüme güvenilemedi. Hiçbir şey yüklenmedi.",
                ["Error"] = "Bir sorun oluştu.",
                ["LauncherUpdating"] = "Başlatıcı {0} sürümüne güncelleniyor...",
                ["ShortcutsMade"] = "Masaüstüne ve Başlat menüsüne kısayollar eklendi.",
                ["Folder"] = "Yükleme klasörü: {0}",
                ["ChangeFolder"] = "Değiştir",
                ["Versions"] = "Başlatıcı {0} · oyun {1}",
                ["NotInstalledVersion"] = "yok",
                ["Install"] = "YÜKLE",
                ["Update"] = "GÜNCELLE",
                ["Repair"] = "ONAR",
                ["Play"] = "OYNA",
                ["Stop"] = "DURDUR",
                ["Retry"] = "TEKRAR DENE",
                ["Running"] = "ÇALIŞIYOR",
                ["Wait"] = "DENETLENİYOR",
                ["MenuRepair"] = "Dosyaları denetle ve onar",
                ["MenuCheck"] = "Güncellemeleri denetle",
                ["MenuOpenFolder"] = "Yükleme klasörünü aç",
                ["MenuGameLogs"] = "Oyunun kayıt ve kayıtlı oyun klasörlerini aç",
                ["MenuReportLog"] = "Bildirim için oyun kaydı oluştur (kişisel bilgiler gizli)",
                ["NoGameLog"] = "Henüz oyun kaydı yok. Bir kez oynayıp tekrar dene.",
                ["MenuLauncherLog"] = "Başlatıcı kaydını aç",
                ["MenuLanguage"] = "Dil (Language)",
                ["MenuUninstall"] = "Oyunu kaldır...",
                ["PickFolder"] = "Hush Haulers'ın yükleneceği yeri seç (içinde HushHaulers klasörü oluşturulur).",
                ["UninstallAsk"] = "Hush Haulers bu bilgisayardan kaldırılsın mı?\n\n{0}\n\nKayıtlı kariyerin ve ayarların kalır.",
                ["Uninstalled"] = "Kaldırıldı.",
                ["RuntimeAsk"] = "Bu bilgisayarda oyunun ihtiyaç duyduğu Microsoft Visual C++ çalışma zamanı yok.\nŞimdi yüklensin mi? (Windows izin isteyecek)",
                ["RuntimeFailed"] = "Çalışma zamanı yüklemesi tamamlanmadı. Oyun başlamayabilir.",
                ["AlreadyOpen"] = "Hush Haulers başlatıcısı zaten açık.",
                ["Minimize"] = "Simge durumuna küçült",
                ["Close"] = "Kapat",
                ["CloseWhileWorking"] = "Yükleme sürüyor. Şimdi kapatırsan bir dahaki sefere devam eder. Kapatılsın mı?",
                ["BetaEndsOn"] = "Açık beta {0} tarihinde sona eriyor. Sonrasında Steam'deki demoyu oyna. Beta kariyerin aktarılmaz.",
                ["BetaEnded"] = "Açık beta sona erdi",
                ["BetaEndedDetail"] = "Oynadığın için teşekkürler! Steam'de görüşmek üzere.",
                ["BetaEndedNotice"] = "Beta kariyerin demoya ve tam sürüme aktarılmaz. Yer açmak için oyunu ⚙ menüsünden kaldırabilirsin.",
                ["BetaNextSteam"] = "STEAM'DE GÖR",
                ["BetaNextWeb"] = "DAHA FAZLA",
                ["DiscordTitle"] = "Resmi Discord",
                ["DiscordDetail"] = "Ekip bul · Haberler · Hata bildir",
                ["MenuDiscord"] = "Resmi Discord'u aç",
            },
        };
    }
}
