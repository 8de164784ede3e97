/*
 * Starts the launcher on one of two paths: a screenshot path that builds the window from
 * command-line options, saves an image of it and exits with a code, or the normal path. The normal
 * path takes a named mutex so only one launcher runs, optionally remembers a server address, calls
 * the self-update clean-up and rename steps, and shows the main window. Command-line values come
 * from the local Arg helper.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;

namespace DrareTro.Launcher;

public partial class App : Application
{
    /// <summary>
    /// Kept static so the mutex object stays reachable, and its ownership held, while the app runs.
    /// </summary>
    private static Mutex? single;

    public static bool ScreenshotMode { get; private set; }

    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        var args = e.Args;
        var settings = LauncherSettings.Load();

        // hidden developer test of the whole window with the server's own files (--live) - never for a player
        var screenshot = Arg("--screenshot");
        if (screenshot is not null)
        {
            ScreenshotMode = true;
            // These overrides are not saved here, unlike the --server handling on the normal path.
            settings.Language = Arg("--lang") ?? settings.Language;
            settings.Server = Arg("--server") ?? settings.Server;
            settings.InstallDir = Arg("--install-dir") ?? settings.InstallDir;
            var window = new MainWindow(settings);
            var exitCode = 0;
            if (args.Contains("--live"))
            {
                exitCode = await window.RunForTestAsync(args.Contains("--auto-install"));
            }
            else
            {
                // Without --live the window is only staged in the named state, "ready" by default,
                // and exitCode stays 0.
                window.Stage(Arg("--state") ?? "ready");
            }

            window.SaveScreenshot(screenshot);
            Shutdown(exitCode);
            return;
        }

        // Wait a moment while the old launcher closes after an update
        single = new Mutex(false, @"Local\DrareTroLauncher");
        var owns = false;
        try
        {
            // With --updated this waits up to 20 seconds for the previous instance to release the
            // mutex; otherwise it checks once without waiting, so a second launch fails at once.
            owns = single.WaitOne(args.Contains("--updated") ? 20000 : 0);
        }
        catch (AbandonedMutexException)
        {
            // A mutex abandoned by a process that exited without releasing it is still acquired by
            // this wait, so it counts as owned.
            owns = true;
        }

        if (!owns)
        {
            MessageBox.Show(
                new Strings(settings.Language)["AlreadyOpen"],
                "Hush Haulers", MessageBoxButton.OK, MessageBoxImage.Information);
            Shutdown();
            return;
        }

        // --server <address> points the launcher at another server; remembered
        var serverArg = Arg("--server");
        if (serverArg is not null)
        {
            // Only addresses that pass IsAllowedAddress are stored and saved; a refused one is
            // logged and the earlier server is kept.
            if (ReleaseSource.IsAllowedAddress(serverArg))
            {
                settings.Server = serverArg;
                settings.Save();
            }
            else
            {
                Log.Write("--server refused (not https, a folder or this PC): " + serverArg);
            }
        }

        var ownPath = Process.GetCurrentProcess().MainModule.FileName;
        SelfUpdate.CleanUp(ownPath);
        Rename.Apply(ownPath);
        Log.Write($"Launcher {SelfUpdate.CurrentVersion} started from {ownPath}" +
                  (args.Contains("--updated") ? " (just updated)" : "") +
                  $"; install folder {settings.InstallFolder}; server {(!string.IsNullOrEmpty(settings.ServerAddress) ? settings.ServerAddress : "(none)")}");
        DispatcherUnhandledException += (_, error) =>
        {
            Log.Write($"Unhandled: {error.Exception}");
            MessageBox.Show(error.Exception.Message, "Hush Haulers", MessageBoxButton.OK, MessageBoxImage.Error);
            // Marking the error handled keeps the app running after the message box closes.
            error.Handled = true;
        };

        MainWindow = new MainWindow(settings);
        MainWindow.Show();

        // Value after a command-line flag, or null.
        string? Arg(string name)
        {
            var index = Array.FindIndex(args, arg => string.Equals(arg, name, StringComparison.OrdinalIgnoreCase));
            // Matching is case-insensitive: args "--LANG de" give "de", while a flag in last
            // place, such as a trailing "--lang", gives null.
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }
}
