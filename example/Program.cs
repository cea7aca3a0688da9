// The start: does the Unity host's part and no more. It loads the scene's root objects from the data
// files (each filled before it wakes, as Unity deserializes a scene), then runs the frame loop with the
// text screen: the screen is printed, commands are read from stdin (type 'help').
// Usage: Example [--server URL] [--prefs PATH] [--data DIR]
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string server = null;
        AssetLoader.DataRoot = Path.Combine(AppContext.BaseDirectory, "Data");
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            if (value != null && args[i] == "--server") server = value.TrimEnd('/');
            else if (value != null && args[i] == "--prefs") Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.GetFullPath(value));
            else if (value != null && args[i] == "--data") AssetLoader.DataRoot = Path.GetFullPath(value);
            else { Console.Error.WriteLine("usage: Example [--server URL] [--prefs PATH] [--data DIR]"); return 2; }
        }

        BuildScene(server);
        TextScreen.Run(Console.In, Console.Out);
        return 0;
    }

    // The scene's root objects, with the game's server at the given address (null: Config's own).
    public static void BuildScene(string server)
    {
        // Config first: its values are read lazily by everything else, once.
        Load<Config>("Config", "config.json", config =>
        {
            if (server == null) return;
            foreach (Config.ConfigValue cv in config.values)
                if (cv.name == "productionSslServerAddress" || cv.name == "stagingSslServerAddress")
                    ((DataProvider.ProvideString)cv.provider).value = server;
        });
        Load<UIDefaults>("UIDefaults", "uidefaults.json");
        Load<UIPrefabs>("UIPrefabs", "uiprefabs.json");
        Load<UIPrefabs>("Window Prefabs", "windowprefabs.json");
        Load<UIPrefabs>("Table Prefabs", "tableprefabs.json");
        Load<WindowAdorner>("WindowAdorner", "windowadorner.json");
        // The table before THS: Table.Start lowers the curtain, which Launch.Start then raises.
        foreach (string root in new[] { "textsprites", "animations", "camera", "eventsystem", "dispatcher", "table", "ths" })
            AssetLoader.Spawn(Path.Combine("scene", root + ".json"));
    }

    // A scene object holding one data asset: built inactive, filled from its file, then woken.
    static void Load<T>(string name, string file, Action<T> before = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        AssetLoader.Populate(c, file);
        if (before != null) before(c);
        go.SetActive(true);
    }
}
