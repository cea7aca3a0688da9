// Test setup: forgets the engine's scene and the game's static state, and loads the data files the way
// the start (example/Program.cs) does, without the launcher, so no call goes out unless a test makes it.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Rules;

static class GameScene
{
    public static readonly string NoServer = FreeAddress();   // nothing listens there

    // An address on a loopback port that was free a moment ago.
    public static string FreeAddress()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return "http://127.0.0.1:" + port;
    }

    public static void Reset()
    {
        EngineLoop.Reset();
        AssetLoader.DataRoot = Path.Combine(AppContext.BaseDirectory, "Data");
        Config.instances.Clear();
        UIDefaults.instances.Clear();
        UIPrefabs.instances.Clear();
        Clear(typeof(Config), "valuesByName");
        Set(typeof(Config), "initialized", false);
        Clear(typeof(UIDefaults), "allValues");
        Clear(typeof(SceneMgr), "overlays");
        Set(typeof(SceneMgr), "splashUp", true);
        Set(typeof(SceneMgr), "curtainUpTime", 0f);
        SceneMgr.curtainUp = false;
        SceneMgr.lastCancellationMillis = 0;
        Clear(typeof(HCExecutor), "executors");
        SingletonViewBase<THS>.instance = null;
        SingletonViewBase<Table>.instance = null;
        Singleton<SceneMgr>.instance = null;
        SingletonSerialize<WindowAdorner>.instance = null;
        SingletonSerialize<TextSpriteMgr>.instance = null;
        Table.speedDistortion = 0.5f;
        User.gs = null;
        User.data = new UserData();
        User.userSettings = new UserSettings();
        User.userStrings = new UserStrings();
    }

    // Config from config.json with the server's address pointed at the given one.
    public static Config LoadConfig(string server = null)
    {
        server = server ?? NoServer;
        return Load<Config>("config.json", c => {
            foreach (Config.ConfigValue cv in c.values)
                if (cv.name == "productionSslServerAddress" || cv.name == "stagingSslServerAddress")
                    ((DataProvider.ProvideString)cv.provider).value = server;
        });
    }

    // Config, the interface defaults and prefab tables, and the root view (curtain, splash, SceneMgr)
    // with its launcher switched off.
    public static void LoadShell()
    {
        LoadConfig();
        Load<UIDefaults>("uidefaults.json");
        Load<UIPrefabs>("uiprefabs.json");
        Load<UIPrefabs>("windowprefabs.json");
        Load<WindowAdorner>("windowadorner.json");
        foreach (string root in new[] { "textsprites", "eventsystem", "ths" })
            AssetLoader.Spawn(Path.Combine("scene", root + ".json"));
        THS.i.launcher.gameObject.SetActive(false);
        EngineLoop.Step(0f);
    }

    public static T Load<T>(string file, Action<T> before = null) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        AssetLoader.Populate(c, file);
        if (before != null) before(c);
        go.SetActive(true);
        return c;
    }

    // Frames with short real pauses until done() holds (a reply is awaited) or 5 seconds pass.
    public static void StepUntil(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < 5000)
        {
            EngineLoop.Step(0.02f);
            Thread.Sleep(5);
        }
    }

    public static void Steps(int frames, float dt)
    {
        for (int i = 0; i < frames; i++) EngineLoop.Step(dt);
    }

    static FieldInfo Field(Type t, string name)
    {
        return t.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
    }

    static void Clear(Type t, string name)
    {
        object v = Field(t, name).GetValue(null);
        v.GetType().GetMethod("Clear").Invoke(v, null);
    }

    static void Set(Type t, string name, object value)
    {
        Field(t, name).SetValue(null, value);
    }
}
