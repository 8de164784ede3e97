using System;
using System.IO;
using System.Runtime.Serialization;

namespace DrareTro.Launcher
{
    /// <summary>
    /// What the player chose, kept in settings.json beside the launcher's log, so it outlives
    /// an uninstall of the game and a self-update of the launcher.
    /// </summary>
    [DataContract]
    public sealed class LauncherSettings
    {
        /// <summary>
        /// The release address this launcher is built with. Empty in the repository, so a
        /// developer build says NoServer until it is set (Docs/Launcher.md, 'Setting the address').
        /// </summary>
        public const string BuiltInServer = "";

        /// <summary>Empty: follow Windows.</summary>
        [DataMember(Name = "language", Order = 0)] public string Language = "";

        /// <summary>An address given with --server; empty: none.</summary>
        [DataMember(Name = "server", Order = 1)] public string Server = "";

        /// <summary>The install folder the player chose; empty: the default.</summary>
        [DataMember(Name = "installDir", Order = 2)] public string InstallDir = "";

        /// <summary>The beta end last heard from the server, in force while it cannot be reached.</summary>
        [DataMember(Name = "betaEnd", Order = 3, EmitDefaultValue = false)] public BetaEnd BetaEnd;

        private static string FilePath => Path.Combine(Path.GetDirectoryName(Log.Path), "settings.json");

        public string ServerAddress => !string.IsNullOrEmpty(Server) ? Server : BuiltInServer;

        /// <summary>The default lies in the per-user programs folder, which needs no admin rights.</summary>
        public string InstallFolder => !string.IsNullOrEmpty(InstallDir)
            ? InstallDir
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "HushHaulers");

        public static LauncherSettings Load()
        {
            try
            {
                if (File.Exists(FilePath))
                    return JsonData.Read<LauncherSettings>(File.ReadAllBytes(FilePath));
            }
            catch (Exception e)
            {
                Log.Write("Settings unreadable (" + e.Message + "): using the defaults");
            }
            return new LauncherSettings();
        }

        public void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllBytes(FilePath, JsonData.Write(this));
            }
            catch (Exception e)
            {
                Log.Write("Settings not saved: " + e.Message);
            }
        }
    }
}
