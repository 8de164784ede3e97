using System;
using System.IO;

namespace DrareTro.Launcher
{
    /// <summary>The launcher's log, the first thing to ask a player for when something went wrong.</summary>
    public static class Log
    {
        private static readonly object Gate = new object();

        public static string Path => System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "DrareTro", "launcher.log");

        /// <summary>From any thread; never throws, since a log that fails must not stop the work it describes.</summary>
        public static void Write(string text)
        {
            try
            {
                lock (Gate)
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                    File.AppendAllText(Path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
