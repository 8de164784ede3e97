/*
 * For both the desktop and the Start menu shortcut, deletes a shortcut left at the old path and
 * creates one at the current path pointing at the given launcher. A missing old shortcut is
 * skipped, and a failure on one shortcut is logged without stopping the other.
 */
using System;
using System.IO;

namespace DrareTro.Launcher
{
    /// <summary>The game was renamed: shortcuts under the old name are made again under the new one.</summary>
    public static class Rename
    {
        public static void Apply(string ownPath)
        {
            var moves = new[]
            {
                (old: Shortcuts.OldDesktopPath, now: Shortcuts.DesktopPath),
                (old: Shortcuts.OldStartMenuPath, now: Shortcuts.StartMenuPath)
            };
            foreach (var (old, now) in moves)
            {
                try
                {
                    if (!File.Exists(old)) continue;
                    File.Delete(old);
                    Shortcuts.Create(now, ownPath);
                }
                catch (Exception e)
                {
                    Log.Write("Shortcut " + old + " not renamed: " + e.Message);
                }
            }
        }
    }
}
