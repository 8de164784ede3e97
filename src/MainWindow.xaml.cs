/*
 * Drives the launcher's single window. A check against the release server decides what the main
 * button offers, and that button then installs, updates or repairs the game, or starts it. Every
 * screen goes through Render, which keeps its drawing action in view so that a language change can
 * redraw the same state in the new language. Render calls Status, which fills the status lines,
 * the button and the side panels from the shared fields target, installed, beta and betaEnd. The
 * busy flag keeps checks, installs and uninstalls from overlapping, work holds the cancellation
 * for a running install, and game holds the running game. Stage, RunForTestAsync and
 * SaveScreenshot let a screenshot mode draw or drive these states without showing the window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace DrareTro.Launcher;

public partial class MainWindow : Window
{
    /// <summary>
    /// A placeholder on the example domain, like BetaEnd.DefaultNext, until the real invite is set.
    /// </summary>
    private const string DiscordAddress = "https://game.example/discord";

    /// <summary>
    /// Folder under the user's local application data where the game keeps its data; both the game
    /// logs menu item and MakeReportLog read from it.
    /// </summary>
    private static readonly string GameSaved =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HushHaulers", "Saved");

    /// <summary>
    /// Shared with the caller. Language, install folder, server address and the last known beta end
    /// are read from it and written back through Save.
    /// </summary>
    private readonly LauncherSettings settings;
    private Strings text;
    /// <summary>
    /// Rebuilt by every check from the server address. It is null when no address is set, which
    /// leads to the no-server screen.
    /// </summary>
    private ReleaseSource? source;
    /// <summary>
    /// Has no source until the first check, so before that it can only read local state. CheckAsync
    /// replaces it with one bound to the current source and install folder.
    /// </summary>
    private Updater updater;
    /// <summary>
    /// What LoadState reported. Null means nothing is installed; that picks the Install screen and
    /// makes RunAsync create shortcuts afterwards.
    /// </summary>
    private InstallState? installed;
    /// <summary>The release the server offers; null while it has not answered.</summary>
    private ReleaseManifest? target;
    /// <summary>
    /// Beta phase from the last check; Ended blocks installing and playing.
    /// </summary>
    private BetaPhase beta;
    private BetaEnd? betaEnd;

    /// <summary>Draws the state on screen again; a language change runs it with the new texts.</summary>
    private Action? view;
    /// <summary>
    /// Name of the state last passed to Render. RunForTestAsync reads it to decide what to do and
    /// what to return.
    /// </summary>
    private string shown = "";
    /// <summary>
    /// What the main button runs; null leaves the button disabled.
    /// </summary>
    private Func<Task>? mainAction;
    /// <summary>
    /// Guards against overlapping checks, installs and uninstalls: each of those returns at once
    /// while it is set.
    /// </summary>
    private bool busy;
    /// <summary>Set while installing, updating or repairing; Stop cancels it.</summary>
    private CancellationTokenSource? work;
    /// <summary>
    /// The running game. While it is set, installs, uninstalls and folder changes are refused; it
    /// is cleared once the game exits.
    /// </summary>
    private Process? game;

    public MainWindow(LauncherSettings settings)
    {
        InitializeComponent();
        this.settings = settings;
        text = new Strings(settings.Language);
        // The updater gets no source here, so the texts and screens drawn before the first check
        // can still read the install folder.
        updater = new Updater(settings.InstallFolder, null, ReleaseSigning.PublicKey, Log.Write);
        foreach (var language in LauncherText.Languages)
        {
            var item = new MenuItem { Header = language.Value, Tag = language.Key, IsCheckable = true };
            // Each item keeps its own language key, so one handler shape serves every language.
            item.Click += (_, _) => SetLanguage(language.Key);
            MenuLanguage.Items.Add(item);
        }
        // Draws the static texts once. view is still null, so no state is redrawn yet.
        ApplyLanguage();
        // Loaded comes only when the window is shown; the screenshot mode never shows it and checks
        // through RunForTestAsync instead.
        Loaded += async (_, _) => await CheckAsync();
    }

    /// <summary>
    /// Path of the running launcher executable. It is relaunched from here after a self-update, and
    /// shortcuts point at it.
    /// </summary>
    private static string OwnPath => Process.GetCurrentProcess().MainModule.FileName;

    // --- the check -------------------------------------------------------

    private async Task CheckAsync()
    {
        // Returns at once if another check, install or uninstall is running. The finally block
        // clears busy on every exit path, including the early returns.
        if (busy) return;
        busy = true;
        try
        {
            // Cleared first so that screens drawn during the check treat the server's release as
            // unknown.
            target = null;
            // The old source is disposed before a new one is built from the current settings,
            // which a folder change may have altered.
            source?.Dispose();
            source = string.IsNullOrEmpty(settings.ServerAddress) ? null : new ReleaseSource(settings.ServerAddress);
            // The updater is rebuilt with the new source so both follow the current install folder
            // and server.
            updater = new Updater(settings.InstallFolder, source, ReleaseSigning.PublicKey, Log.Write);
            installed = updater.LoadState();
            if (source == null)
            {
                ShowNoServer();
                return;
            }

            ShowChecking();
            ReleaseManifest? fromServer = null;
            Exception? failure = null;
            try
            {
                // Only I/O, bad-data, HTTP and access failures are kept, for ShowFailure. Any
                // other exception reaches the outer catch and the generic error screen.
                fromServer = await updater.FetchManifestAsync(CancellationToken.None);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is HttpRequestException || e is UnauthorizedAccessException)
            {
                Log.Write("Check failed: " + e.Message);
                failure = e;
            }

            // Offline, the end last heard stays in force.
            beta = BetaEndView.Decide(fromServer, settings.BetaEnd, DateTime.UtcNow, out betaEnd);
            // Whatever Decide returns is written into the settings and saved at once, before any
            // screen depends on it.
            settings.BetaEnd = betaEnd;
            Save();
            // A finished beta outranks a failed fetch: the beta-ended screen shows even when the
            // server did not answer.
            if (beta == BetaPhase.Ended)
            {
                ShowBetaEnded();
                return;
            }
            if (fromServer == null)
            {
                ShowFailure(failure!);
                return;
            }

            target = fromServer;
            // A newer launcher is fetched before anything is planned. When that succeeds, the
            // window is shutting down, so the check stops here.
            if (await UpdateLauncherAsync(target.Launcher))
                return;
            // Planning runs off the UI thread with full set to false, and its progress reaches the
            // screen through Progress.
            var plan = await Task.Run(() => updater.Plan(fromServer, false, Progress, CancellationToken.None));
            ShowPlan(plan);
        }
        catch (Exception e)
        {
            Log.Write("Check failed: " + e);
            ShowError(e.Message);
        }
        finally
        {
            busy = false;
        }
    }

    private async Task<bool> UpdateLauncherAsync(LauncherRelease? release)
    {
        // Never runs in screenshot mode, and only runs when SelfUpdate reports the release as
        // newer than this launcher.
        if (App.ScreenshotMode || !SelfUpdate.IsNewer(release))
            return false;
        // No action is given, so the button shows Wait and stays disabled while the new launcher
        // downloads.
        Render("LauncherUpdating", () => Status(text.Format("LauncherUpdating", release!.Version), "", "Wait", null));
        try
        {
            // A false result means nothing was replaced, and the current launcher carries on with
            // the check.
            if (!await SelfUpdate.UpdateAsync(release, source, OwnPath, CancellationToken.None))
                return false;
            // The replaced executable is started with --updated before this process shuts down.
            Process.Start(OwnPath, "--updated");
            Application.Current.Shutdown();
            return true;
        }
        catch (Exception e)
        {
            // The game does not need the newest launcher: the check goes on.
            Log.Write("Launcher update failed: " + e.Message);
            return false;
        }
    }

    // --- install, update, repair -----------------------------------------

    private async Task RunAsync(bool full)
    {
        // Does nothing while busy, before a release is known, or once the beta has ended.
        if (busy || target == null || beta == BetaPhase.Ended) return;
        if (game != null)
        {
            Say("GameRunning");
            return;
        }

        busy = true;
        // A new token source for each run. Stop and closing the window cancel it, and ShowProgress
        // offers Stop only while it exists.
        work = new CancellationTokenSource();
        var cancel = work.Token;
        // Taken before applying because installed is reloaded afterwards. It decides whether
        // shortcuts are made.
        var fresh = installed == null;
        try
        {
            // The plan is made again with this run's token instead of reusing the one on screen,
            // so it matches the folder as it is now and can be stopped.
            var plan = await Task.Run(() => updater.Plan(target, full, Progress, cancel));
            long needed = updater.SpaceNeeded(plan), free = updater.SpaceFree();
            // Example: needing 6 GB with 4 GB free shows NoSpace with both sizes and a Retry
            // button that runs a new check; nothing is written.
            if (free < needed)
            {
                Render("NoSpace", () => Status(text.Format("NoSpace", Sizes.Format(needed), Sizes.Format(free)), "", "Retry", CheckAsync));
                return;
            }

            // Applying runs on a worker thread and reports through Progress. If it stops with
            // OperationCanceledException, the Stopped screen below is drawn.
            await Task.Run(() => updater.ApplyAsync(plan, Progress, cancel));
            installed = updater.LoadState();
            // Shortcuts are made only after a first install and never in screenshot mode; ShowDone
            // mentions them only then.
            var shortcuts = fresh && !App.ScreenshotMode;
            if (shortcuts)
            {
                Shortcuts.Create(Shortcuts.DesktopPath, OwnPath);
                Shortcuts.Create(Shortcuts.StartMenuPath, OwnPath);
            }
            ShowDone(shortcuts);
        }
        catch (OperationCanceledException)
        {
            Render("Stopped", () => Status(text["Stopped"], "", "Retry", CheckAsync));
        }
        catch (Exception e)
        {
            Log.Write("Install failed: " + e);
            ShowError(e.Message);
        }
        finally
        {
            // Disposed and cleared on every exit, so Stop and OnClosing see no run in progress.
            work.Dispose();
            work = null;
            busy = false;
        }
    }

    /// <summary>Called from worker threads; the object is reused, so the screen shows its latest figures.</summary>
    private void Progress(UpdateProgress progress) => Dispatcher.BeginInvoke(new Action(() => ShowProgress(progress)));

    // --- play ------------------------------------------------------------

    private async Task PlayAsync()
    {
        // Runs only when an installed manifest exists, nothing is running and the beta is not
        // over. Screenshot mode never starts the game.
        if (busy || game != null || beta == BetaPhase.Ended || installed?.Manifest == null || App.ScreenshotMode) return;
        var release = installed.Manifest;
        // The manifest's exe path is resolved under the install folder.
        var exe = InstallPaths.Resolve(updater.InstallDir, release.Exe);
        // The runtime offer comes first and may show dialogs. The game starts afterwards whether
        // or not the runtime was installed.
        await OfferRuntimeAsync(release);
        // Start time for the quick-exit check below.
        var started = DateTime.UtcNow;
        try
        {
            // The game is started directly, not through the shell, with its own folder as the
            // working directory so relative paths resolve from there.
            game = Process.Start(new ProcessStartInfo(exe, release.Args) { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
        }
        catch (Exception e)
        {
            Log.Write("Game not started: " + e.Message);
            ShowError(e.Message);
            return;
        }

        Log.Write("Game " + release.Version + " started");
        ShowPlaying();
        // Waiting on a worker thread keeps the window responsive. The Playing screen stays up
        // until the game exits.
        await Task.Run(() => game.WaitForExit());
        // The exit code is read before Dispose releases the process.
        var code = game.ExitCode;
        game.Dispose();
        game = null;
        Log.Write("Game exited with " + code);
        // A game that closes at once with an error most likely has a damaged file or a missing runtime.
        if (code != 0 && DateTime.UtcNow - started < TimeSpan.FromSeconds(10))
            Render("GameQuit", () => Status(text.Format("GameQuit", code), "", "Play", PlayAsync));
        else
            await CheckAsync();
    }

    /// <summary>The game needs the x64 Visual C++ runtime; the release carries its installer.</summary>
    private async Task OfferRuntimeAsync(ReleaseManifest release)
    {
        // The installer is found by file name anywhere in the release's file list, ignoring case.
        // A release without it skips the whole offer.
        var redist = release.Files.FirstOrDefault(f => string.Equals(Path.GetFileName(f.Path), "vc_redist.x64.exe", StringComparison.OrdinalIgnoreCase));
        if (redist == null) return;
        // The 64-bit registry view is opened explicitly, so the runtime's key is found even from a
        // 32-bit process.
        using (var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        using (var key = machine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x64"))
        {
            // Only an int Installed value of 1 counts as installed. A missing key or any other
            // value leads on to the question.
            if (key?.GetValue("Installed") is int value && value == 1) return;
        }
        // Saying no here returns quietly, without the RuntimeFailed message.
        if (MessageBox.Show(this, text["RuntimeAsk"], "Hush Haulers", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            return;

        // Stays false if elevation is refused or the installer returns any other code;
        // RuntimeFailed is then shown.
        var finished = false;
        try
        {
            // The runas verb together with UseShellExecute asks Windows for elevation. The
            // installer runs passively and without a restart.
            var start = new ProcessStartInfo(InstallPaths.Resolve(updater.InstallDir, redist.Path), "/install /passive /norestart")
            {
                UseShellExecute = true,
                Verb = "runas"
            };
            using (var setup = Process.Start(start))
            {
                await Task.Run(() => setup.WaitForExit());
                // 1638: a newer runtime is already there; 3010: installed, Windows wants a restart.
                finished = setup.ExitCode == 0 || setup.ExitCode == 1638 || setup.ExitCode == 3010;
                Log.Write("Visual C++ runtime installer exited with " + setup.ExitCode);
            }
        }
        catch (Win32Exception e)
        {
            // The player said no to Windows' question.
            Log.Write("Visual C++ runtime not installed: " + e.Message);
        }
        if (!finished) Say("RuntimeFailed");
    }

    // --- menu --------------------------------------------------------------

    private async void Menu_Click(object sender, RoutedEventArgs e)
    {
        // Items are matched by their XAML Name; an item not listed in the switch does nothing.
        switch (((FrameworkElement)sender).Name)
        {
            // Repair runs the same path as install and update, but with full set to true.
            case nameof(MenuRepair): await RunAsync(full: true); break;
            case nameof(MenuCheck): await CheckAsync(); break;
            case nameof(MenuOpenFolder): Open(settings.InstallFolder); break;
            case nameof(MenuGameLogs): Open(GameSaved); break;
            case nameof(MenuReportLog): MakeReportLog(); break;
            case nameof(MenuLauncherLog): Open(Log.Path); break;
            case nameof(MenuDiscord): Open(DiscordAddress); break;
            case nameof(MenuUninstall): await UninstallAsync(); break;
        }
    }

    /// <summary>
    /// The game's log on the desktop for a bug report, with the Windows user name, the PC's name
    /// and the profile folder (which holds the user name) replaced.
    /// </summary>
    private void MakeReportLog()
    {
        // The game's log under GameSaved. If it is missing, the player is told and nothing is
        // written.
        var log = Path.Combine(GameSaved, "Logs", "HushHaulers.log");
        if (!File.Exists(log))
        {
            Say("NoGameLog");
            return;
        }

        try
        {
            string content;
            // The game may be running and writing it.
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                content = reader.ReadToEnd();
            // The profile path comes first. Replacing the user name first would break the path
            // apart so that it no longer matched as a whole.
            var hidden = new[]
            {
                (Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "<profile>"),
                (Environment.UserName, "<user>"),
                (Environment.MachineName, "<pc>")
            };
            // Empty values are skipped. Each value is escaped so it matches literally, and
            // matching ignores case.
            foreach (var (value, placeholder) in hidden.Where(h => !string.IsNullOrEmpty(h.Item1)))
                content = Regex.Replace(content, Regex.Escape(value), placeholder, RegexOptions.IgnoreCase);

            // The timestamp uses invariant digits, so the file name has no culture-specific
            // characters and each copy differs by the second.
            var copy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                "HushHaulers-log-" + DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + ".txt");
            File.WriteAllText(copy, content);
            // Explorer opens with the new file selected.
            Process.Start("explorer.exe", "/select,\"" + copy + "\"");
        }
        catch (Exception e)
        {
            Log.Write("Report log not made: " + e.Message);
            ShowError(e.Message);
        }
    }

    private async Task UninstallAsync()
    {
        if (busy) return;
        if (game != null)
        {
            Say("GameRunning");
            return;
        }
        // The question names the folder about to be emptied.
        if (MessageBox.Show(this, text.Format("UninstallAsk", updater.InstallDir), "Hush Haulers",
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            return;

        busy = true;
        try
        {
            // Uninstalling runs off the UI thread. Shortcuts are removed only after it succeeds.
            await Task.Run(() => updater.Uninstall());
            Shortcuts.Remove();
            Log.Write("Uninstalled from " + updater.InstallDir);
        }
        catch (Exception e)
        {
            Log.Write("Uninstall failed: " + e);
            ShowError(e.Message);
            // A failure returns after the finally block, so there is no Uninstalled message and no
            // new check.
            return;
        }
        finally
        {
            busy = false;
        }
        Say("Uninstalled");
        // A new check then redraws the screen for the emptied folder.
        await CheckAsync();
    }

    private async void ChangeFolderButton_Click(object sender, RoutedEventArgs e)
    {
        if (busy) return;
        if (game != null)
        {
            Say("GameRunning");
            return;
        }
        using (var dialog = new System.Windows.Forms.FolderBrowserDialog { Description = text["PickFolder"] })
        {
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            // The game goes into a HushHaulers subfolder of the chosen folder, not into the chosen
            // folder itself.
            settings.InstallDir = Path.Combine(dialog.SelectedPath, "HushHaulers");
        }
        // Saved before the check, which rebuilds the updater on the new folder.
        Save();
        await CheckAsync();
    }

    private void SetLanguage(string language)
    {
        settings.Language = language;
        Save();
        // A new Strings for the chosen language; ApplyLanguage then redraws the static texts and
        // the current state.
        text = new Strings(language);
        ApplyLanguage();
    }

    // --- what the screen shows -------------------------------------------

    private void ApplyLanguage()
    {
        // The menu opens in a popup of its own, which does not inherit the window's font.
        GearMenu.FontFamily = FontFamily = new FontFamily(LauncherText.FontFor(text.Language));
        // The logo image is chosen per language from the application's packed resources.
        Logo.Source = new BitmapImage(new Uri("pack://application:,,,/" + LauncherText.LogoFor(text.Language)));
        TaglineText.Text = text["Tagline"];
        DiscordTitleText.Text = text["DiscordTitle"];
        DiscordDetailText.Text = text["DiscordDetail"];
        ChangeFolderButton.Content = text["ChangeFolder"];
        MinimizeButton.ToolTip = text["Minimize"];
        CloseButton.ToolTip = text["Close"];
        // Each menu item's text key is its own Name.
        foreach (var item in new[] { MenuRepair, MenuCheck, MenuOpenFolder, MenuGameLogs, MenuReportLog, MenuLauncherLog, MenuLanguage, MenuDiscord, MenuUninstall })
            item.Header = text[item.Name];
        foreach (MenuItem item in MenuLanguage.Items)
            item.IsChecked = (string)item.Tag == text.Language;
        // Redraws the current state in the new language; view is null before the first Render.
        view?.Invoke();
    }

    private void Render(string state, Action draw)
    {
        // shown and view are set together, so a later redraw and RunForTestAsync agree on what is
        // on screen.
        shown = state;
        view = draw;
        // The drawing runs at once and is also kept for language changes.
        draw();
    }

    /// <summary>The status lines and the main button, with what every state shows beside them.</summary>
    private void Status(string status, string detail, string? button, Func<Task>? action)
    {
        StatusText.Text = status;
        DetailText.Text = detail;
        // Every state hides the progress bar; ShowProgress turns it back on after calling Status.
        Bar.Visibility = Visibility.Collapsed;
        // A null button hides the button. A null action leaves it visible but disabled, as on the
        // Wait screens.
        MainButton.Visibility = button != null ? Visibility.Visible : Visibility.Collapsed;
        MainButton.Content = button != null ? text[button] : "";
        MainButton.IsEnabled = action != null;
        mainAction = action;

        var version = installed?.Manifest?.Version;
        FolderText.Text = text.Format("Folder", settings.InstallFolder) + "  ";
        VersionsText.Text = text.Format("Versions", SelfUpdate.CurrentVersion, version ?? text["NotInstalledVersion"]);
        // The notes title falls back to the installed version when the server has not answered.
        var notesOf = target ?? installed?.Manifest;
        NotesTitleText.Text = notesOf != null ? text.Format("NotesTitle", notesOf.Version) : "";
        // Notes come only from the server's release: the Korean text when the language is ko, the
        // English text otherwise.
        var notes = text.Language == "ko" ? target?.NotesKo : target?.NotesEn;
        // With no server release the notes show NotesOffline; with an empty note they show
        // NotesNone.
        NotesText.Text = target == null ? text["NotesOffline"] : string.IsNullOrEmpty(notes) ? text["NotesNone"] : notes;
        // The end date shows only while the end is announced and EndsAtUtc has a value. It is
        // shown in local time, as a long date in the language's culture.
        BetaText.Text = beta == BetaPhase.Ended ? text["BetaEndedNotice"]
            : beta == BetaPhase.Announced && betaEnd?.EndsAtUtc is DateTime ends
                ? text.Format("BetaEndsOn", ends.ToLocalTime().ToString("D", new CultureInfo(LauncherText.CultureFor(text.Language))))
                : "";
    }

    private void ShowChecking() => Render("Checking", () => Status(text["Checking"], "", "Wait", null));

    private void ShowNoServer() => Render("NoServer", () => Status(text["NoServer"], text["NoServerDetail"], null, null));

    private void ShowDone(bool shortcuts) => Render("Done", () => Status(text["Done"], shortcuts ? text["ShortcutsMade"] : "", "Play", PlayAsync));

    private void ShowPlaying() => Render("Playing", () => Status(text["Playing"], "", "Running", null));

    private void ShowPlan(UpdatePlan plan)
    {
        var release = plan.Target;
        // The resumed text is added to the detail only when an earlier run left bytes that are
        // kept.
        var resumed = plan.ResumeBytes > 0 ? text.Format("Resumed", Sizes.Format(plan.ResumeBytes)) : "";
        // The order decides the screen. Nothing installed beats broken files, broken files beat
        // pending jobs or removals, and the game is Ready only when none of these apply. An update
        // mentions reused bytes only when some are reused.
        if (installed == null)
            Render("NotInstalled", () => Status(text.Format("NotInstalled", release.Version),
                text.Format("NotInstalledDetail", Sizes.Format(plan.DownloadBytes), Sizes.Format(release.TotalSize)) + resumed,
                "Install", () => RunAsync(full: false)));
        else if (plan.Broken.Count > 0)
            Render("RepairNeeded", () => Status(text.Format("RepairNeeded", plan.Broken.Count), "", "Repair", () => RunAsync(full: true)));
        else if (plan.Jobs.Count > 0 || plan.Remove.Count > 0)
            Render("UpdateReady", () => Status(text.Format("UpdateReady", installed.Manifest?.Version, release.Version),
                (plan.ReuseBytes > 0
                    ? text.Format("UpdateDetail", Sizes.Format(plan.DownloadBytes), Sizes.Format(plan.ReuseBytes))
                    : text.Format("DownloadOnly", Sizes.Format(plan.DownloadBytes))) + resumed,
                "Update", () => RunAsync(full: false)));
        else
            Render("Ready", () => Status(text.Format("Ready", release.Version), text["ReadyDetail"], "Play", PlayAsync));
    }

    private void ShowProgress(UpdateProgress progress)
    {
        // The phase name serves as both the state name and the text key.
        var phase = progress.Phase.ToString();
        Render(phase, () =>
        {
            var detail = text.Format("ProgressDetail", Sizes.Format(progress.Done), Sizes.Format(progress.Total));
            if (progress.Phase == UpdatePhase.Downloading && progress.Speed > 0)
            {
                // Remaining time is the bytes left divided by the speed, rounded up. Example:
                // 228,000,000 bytes left at 12,500,000 per second is 18.24 seconds, rounded up to
                // 19 and shown as 0:19. Max keeps the result from going below zero.
                var left = TimeSpan.FromSeconds(Math.Ceiling(Math.Max(0, progress.Total - progress.Done) / progress.Speed));
                // The format switches to include hours once an hour or more remains.
                detail += " · " + text.Format("Speed", Sizes.Format((long)progress.Speed)) +
                          " · " + text.Format("Remaining", left.ToString(left.TotalHours >= 1 ? @"h\:mm\:ss" : @"m\:ss"));
            }
            // Stop is offered only while a run holds a token source; otherwise the button shows
            // Wait and does nothing.
            Status(text[phase], detail, work != null ? "Stop" : "Wait", work != null ? Stop : null);
            Bar.Visibility = Visibility.Visible;
            // Percentage of bytes done. A total of zero shows an empty bar instead of dividing by
            // zero.
            Bar.Value = progress.Total > 0 ? 100.0 * progress.Done / progress.Total : 0;
        });
    }

    private void ShowFailure(Exception error)
    {
        var version = installed?.Manifest?.Version;
        // With a version installed the button plays that version; without one it retries the
        // check.
        Func<Task> again = version != null ? PlayAsync : CheckAsync;
        var button = version != null ? "Play" : "Retry";
        // A missing file on the server means no release, and bad data means a bad release with its
        // message as the detail. Anything else is treated as offline.
        if (error is FileNotFoundException)
            Render("NoRelease", () => Status(version != null ? text.Format("NoReleaseInstalled", version) : text["NoRelease"],
                text["NoReleaseDetail"], button, again));
        else if (error is InvalidDataException)
            Render("BadRelease", () => Status(text["BadRelease"], error.Message, "Retry", CheckAsync));
        else
            Render("Offline", () => Status(version != null ? text.Format("OfflineInstalled", version) : text["OfflineNotInstalled"],
                text["OfflineDetail"], button, again));
    }

    /// <summary>Nothing installs or plays once the beta is over; the button leads to what comes next.</summary>
    private void ShowBetaEnded()
    {
        var next = betaEnd!.NextAddress;
        // The button text depends only on whether the next address's host ends in
        // steampowered.com; any other host gets the web text.
        var steam = new Uri(next).Host.EndsWith("steampowered.com", StringComparison.OrdinalIgnoreCase);
        Render("BetaEnded", () => Status(text["BetaEnded"], text["BetaEndedDetail"], steam ? "BetaNextSteam" : "BetaNextWeb",
            () => Run(() => Open(next))));
    }

    /// <summary>
    /// Every error screen offers Retry, which runs a fresh check.
    /// </summary>
    private void ShowError(string message) => Render("Error", () => Status(text["Error"], message, "Retry", CheckAsync));

    /// <summary>
    /// Only cancels the run; RunAsync itself draws the Stopped screen when it ends.
    /// </summary>
    private Task Stop() => Run(() => work?.Cancel());

    /// <summary>
    /// Runs a synchronous action and returns a finished Task, so it can be used as a button action.
    /// </summary>
    private static Task Run(Action action)
    {
        action();
        return Task.CompletedTask;
    }

    private void Say(string key) => MessageBox.Show(this, text[key], "Hush Haulers", MessageBoxButton.OK, MessageBoxImage.Information);

    /// <summary>
    /// Opens a folder, file or web address with the shell's default handler. Failures are only
    /// logged.
    /// </summary>
    private static void Open(string path)
    {
        try
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
        catch (Exception e)
        {
            Log.Write("Could not open " + path + ": " + e.Message);
        }
    }

    /// <summary>The screenshot mode changes nothing for good.</summary>
    private void Save()
    {
        if (!App.ScreenshotMode) settings.Save();
    }

    // --- window ----------------------------------------------------------

    private async void MainButton_Click(object sender, RoutedEventArgs e)
    {
        // Runs whatever the last drawn state set; nothing happens while that is null.
        if (mainAction != null) await mainAction();
    }

    private void GearButton_Click(object sender, RoutedEventArgs e)
    {
        // The menu is anchored to the gear button before it opens.
        GearMenu.PlacementTarget = GearButton;
        GearMenu.IsOpen = true;
    }

    private void DiscordCard_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => Open(DiscordAddress);

    /// <summary>
    /// Dragging the title bar moves the window.
    /// </summary>
    private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => DragMove();

    private void MinimizeButton_Click(object sender, RoutedEventArgs e) => WindowState = WindowState.Minimized;

    private void CloseButton_Click(object sender, RoutedEventArgs e) => Close();

    protected override void OnClosing(CancelEventArgs e)
    {
        // While a run holds a token source the player is asked first. No cancels the close;
        // otherwise the run is cancelled and the window closes.
        if (work != null && MessageBox.Show(this, text["CloseWhileWorking"], "Hush Haulers",
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            e.Cancel = true;
        else
            work?.Cancel();
        base.OnClosing(e);
    }

    // --- developer screenshot mode ---------------------------------------

    /// <summary>A named state with sample figures, drawn by the same code that draws it for real.</summary>
    public void Stage(string state)
    {
        // A sample release shared by every state. Each case adjusts target, installed, beta or the
        // plan, then calls the same Show method the real flow uses.
        var release = new ReleaseManifest { Version = "0.3.1", Build = "b42", NotesEn = "Sample notes: a new map, fixes.", NotesKo = "Sample notes: a new map, fixes." };
        // A single file at the release's exe path, 6,400,000,000 bytes long.
        release.Files.Add(new ManifestFile { Path = release.Exe, Size = 6_400_000_000 });
        var plan = new UpdatePlan { Target = release };
        plan.Download["sample"] = new ManifestChunk { Stored = 380_000_000 };
        target = release;
        installed = new InstallState { Manifest = release };
        switch (state)
        {
            case "checking":
                ShowChecking();
                break;
            case "noserver":
                // With target null, the notes show the offline text.
                target = null;
                ShowNoServer();
                break;
            case "offline":
                target = null;
                ShowFailure(new HttpRequestException("sample"));
                break;
            case "norelease":
                target = null;
                ShowFailure(new FileNotFoundException("sample"));
                break;
            case "install":
                // With installed null, ShowPlan picks the NotInstalled screen.
                installed = null;
                ShowPlan(plan);
                break;
            case "update":
                // An older installed version plus one job make ShowPlan pick UpdateReady, and
                // ReuseBytes above zero selects the text with reused bytes.
                installed = new InstallState { Manifest = new ReleaseManifest { Version = "0.3.0" } };
                plan.Jobs.Add(new FileJob { File = release.Files[0] });
                plan.ReuseBytes = 6_000_000_000;
                ShowPlan(plan);
                break;
            case "repair":
                // Two broken paths give the RepairNeeded screen with a count of 2.
                plan.Broken.AddRange(new[] { "HushHaulers.exe", "HushHaulers/Content/Paks/HushHaulers.pak" });
                ShowPlan(plan);
                break;
            case "downloading":
                // A token source is set so the downloading screen shows Stop.
                work = new CancellationTokenSource();
                ShowProgress(new UpdateProgress { Phase = UpdatePhase.Downloading, Total = 380_000_000, Done = 152_000_000, Speed = 12_500_000 });
                break;
            case "done":
                ShowDone(shortcuts: true);
                break;
            case "playing":
                ShowPlaying();
                break;
            case "error":
                ShowError("Sample error: the disk was not ready.");
                break;
            case "betaends":
                beta = BetaPhase.Announced;
                // An end 14 days from now, written as an invariant yyyy-MM-dd string. The empty
                // plan draws Ready under the announced notice.
                betaEnd = new BetaEnd { EndsAt = DateTime.UtcNow.AddDays(14).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) };
                ShowPlan(new UpdatePlan { Target = release });
                break;
            case "betaended":
                beta = BetaPhase.Ended;
                betaEnd = new BetaEnd { Ended = true };
                ShowBetaEnded();
                break;
            // An unknown name draws the Ready screen.
            default:
                ShowPlan(new UpdatePlan { Target = release });
                break;
        }
    }

    /// <summary>
    /// The real check, and with <paramref name="autoInstall"/> the install, update or repair it
    /// offers; 0 when it ends up to date or done.
    /// </summary>
    public async Task<int> RunForTestAsync(bool autoInstall)
    {
        await CheckAsync();
        // Only the three states whose button installs, updates or repairs are acted on; a Ready
        // screen already counts as success.
        if (autoInstall && mainAction != null && shown is "NotInstalled" or "UpdateReady" or "RepairNeeded")
            await mainAction();
        // Any other final state, such as Offline, Error or Stopped, returns 1.
        return shown is "Ready" or "Done" ? 0 : 1;
    }

    /// <summary>The window as it would be shown, to a PNG, without showing it.</summary>
    public void SaveScreenshot(string path)
    {
        var root = (FrameworkElement)Content;
        var size = new Size(Width, Height);
        // Measure, Arrange and UpdateLayout lay the content out at the window's size, because a
        // window that is never shown has no layout.
        root.Measure(size);
        root.Arrange(new Rect(size));
        root.UpdateLayout();
        // At 96 DPI one pixel equals one device-independent unit. Width and height are truncated
        // to whole pixels.
        var bitmap = new RenderTargetBitmap((int)Width, (int)Height, 96, 96, PixelFormats.Pbgra32);
        bitmap.Render(root);
        var png = new PngBitmapEncoder();
        png.Frames.Add(BitmapFrame.Create(bitmap));
        using (var file = File.Create(path))
            png.Save(file);
    }
}
