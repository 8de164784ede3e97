/*
 * Command-line tool with two modes: given --new-key it writes an RSA key pair and stops; otherwise
 * it reads flags into PublishOptions, runs Publishing.Publish and prints a summary of files,
 * chunks and sizes. Any exception is reduced to its message on standard error with exit code 1.
 * Flags are found by name, and the argument after one is its value.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using DrareTro.Launcher;

// Makes the release key, or publishes a game build as a signed release for the launcher.
try
{
    var newKey = Value("--new-key");
    if (newKey != null)
    {
        // 3072-bit pair; the private blob goes to the given file, the public blob to the same name
        // plus ".pub".
        using var rsa = new RSACryptoServiceProvider(3072);
        File.WriteAllBytes(newKey, rsa.ExportCspBlob(true));
        File.WriteAllBytes(newKey + ".pub", rsa.ExportCspBlob(false));
        Console.WriteLine($"Private key: {newKey} (keep it to yourself; it signs every release).");
        Console.WriteLine($"Public key: {newKey}.pub; copy it to src/release.pub and build the launcher.");
        return 0;
    }

    var key = Value("--key");
    var options = new PublishOptions
    {
        BuildDir = Value("--build-dir"),
        OutDir = Value("--out-dir"),
        Version = Value("--version"),
        Build = Value("--build") ?? "",
        PrivateKey = key != null ? File.ReadAllBytes(key) : null,
        NotesKo = Value("--notes-ko") ?? "",
        NotesEn = Value("--notes-en") ?? "",
        Exe = Value("--exe") ?? "HushHaulers.exe",
        Args = Value("--args") ?? "",
        LauncherExe = Value("--launcher"),
        LauncherVersion = Value("--launcher-version"),
    };
    // Only these three are required here; without --key, PrivateKey stays null.
    if (options.BuildDir == null || options.OutDir == null || options.Version == null)
        throw new ArgumentException("Usage: Publish --new-key <file> | --build-dir <folder> --out-dir <folder> --version <x.y.z> --key <file> [more options: README.md]");
    var betaEnds = Value("--beta-ends");
    // --beta-ended takes no value; its presence alone sets Ended.
    var betaEnded = Array.IndexOf(args, "--beta-ended") >= 0;
    // A BetaEnd is attached only if a date or --beta-ended is given, so --beta-next on its own has
    // no effect.
    if (betaEnds != null || betaEnded)
        options.BetaEnd = new BetaEnd { EndsAt = betaEnds, Ended = betaEnded, Next = Value("--beta-next") };
    // --exclude may repeat, so every occurrence is collected here rather than through Value; a
    // trailing --exclude with no value is ignored.
    for (var i = 0; i + 1 < args.Length; i++)
        if (args[i] == "--exclude")
            options.Excludes.Add(args[i + 1]);

    var result = Publishing.Publish(options, Console.WriteLine);
    Console.WriteLine($"Published {result.Manifest.Version} to {options.OutDir}: {result.Files} file(s), {Sizes.Format(result.Size)}, " +
                      $"{result.Chunks} chunk(s), {result.NewChunks} new ({Sizes.Format(result.NewBytes)}), {Sizes.Format(result.StoredBytes)} stored");
    if (result.Skipped.Count > 0)
        Console.WriteLine("Skipped: " + string.Join(", ", result.Skipped));
    return 0;
}
catch (Exception e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}

// The value after a flag, or null.
string Value(string name)
{
    var index = Array.IndexOf(args, name);
    // Only the first occurrence counts, and whatever follows the flag is taken, even another flag.
    return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
}
