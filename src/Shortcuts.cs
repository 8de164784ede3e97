/*
 * Builds the current user's desktop and Start-menu shortcut paths, writes a shortcut through the
 * shell COM object, and deletes shortcuts under both the current and the older names. Create logs
 * its failures and Remove ignores them.
 */
using System;
using System.IO;

namespace DrareTro.Launcher
{
    // Creates / removes Desktop and Start-Menu shortcuts via the WScript.Shell COM object (late-bound,
    // so no interop reference is needed).
    public static class Shortcuts
    {
        public static string DesktopPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Hush Haulers.lnk"); }
        }

        public static string StartMenuPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "Hush Haulers.lnk"); }
        }

        // Previous shortcut names, removed together with the current ones.
        public static string OldDesktopPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "DRARETRO.lnk"); }
        }
        public static string OldStartMenuPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "DRARETRO.lnk"); }
        }

        public static void Create(string path, string target)
        {
            try
            {
                // If the ProgID is not registered, GetTypeFromProgID returns null and
                // CreateInstance throws, which the catch below logs.
                dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
                dynamic link = shell.CreateShortcut(path);
                link.TargetPath = target;
                // The launched program starts in its own folder rather than the folder holding the
                // shortcut.
                link.WorkingDirectory = Path.GetDirectoryName(target);
                link.Description = "Hush Haulers";
                link.IconLocation = target + ",0";   // first icon of the target executable
                link.Save();
            }
            catch (Exception ex) { Log.Write("Shortcut " + path + " not made: " + ex.Message); }
        }

        public static void Remove()
        {
            // The old names are included so that leftover shortcuts are removed too.
            string[] paths = { DesktopPath, StartMenuPath, OldDesktopPath, OldStartMenuPath };
            foreach (string p in paths)
            {
                // Each delete has its own try, so one locked or failing file does not stop the
                // rest, and missing files are skipped.
                try { if (File.Exists(p)) File.Delete(p); }
                catch (Exception) { }
            }
        }
    }
}
