using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // Builds the example's scene in a folder of the test's own, on the new game's data files with these lines of the save
    public static void Start(string scene, params (int line, string value)[] save)
    {
        // The current directory is process-wide, so tests run serially; every relative path below
        // resolves in this fresh folder.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "_*.txt"))
            File.Copy(file, Path.GetFileName(file));
        string[] lines = Save;
        // Line numbers are zero-based indexes into the copied save.
        foreach (var (line, value) in save)
            lines[line] = value;
        File.WriteAllLines("_SaveTime.txt", lines);
        Game.Load(scene);
    }

    public static string[] Save => File.ReadAllLines("_SaveTime.txt");
}
