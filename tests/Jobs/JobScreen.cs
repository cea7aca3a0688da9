// End-to-end harness for the job tests: the server stand-in in-process, a fresh player file, the scene
// built as the start builds it (Program.BuildScene), driven only by text screen commands.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

namespace Jobs
{
    public sealed class JobScreen : IDisposable
    {
        public readonly GameServer Server;
        public readonly string PrefsPath;
        readonly string prefsBefore = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");

        // A new server stand-in (started here, stopped at the end) and player file, unless the player
        // file of an earlier run is given.
        public JobScreen(GameServer server = null, string prefsPath = null)
        {
            Server = server ?? new GameServer();
            Server.Start(0);
            PrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "jobs-prefs-" + Guid.NewGuid().ToString("N") + ".json");
            Build();
        }

        // A new scene (as a fresh start of the program) with the same server and player file.
        public void Build()
        {
            ResetStatics();
            Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsPath);
            Program.BuildScene(Server.BaseUrl);
        }

        // The signed-in player's account at the server stand-in.
        public Account Player { get { return Server.Accounts.ToArray().First(a => a.userId == PlayerPrefs.GetString("userId", "")); } }

        // The player's last decision or side action of that choice that reached the server, or null.
        public JObject Sent(string choice) { return Player.events.ToArray().LastOrDefault(e => (string)e["choice"] == choice); }

        public string Screen { get { return TextScreen.Render(); } }

        // Runs a command; a command that finds nothing to act on (or whose handler throws) fails the test.
        public string Do(string command)
        {
            string output = TextScreen.Execute(command);
            string verb = command.Trim().Split(' ')[0].ToLowerInvariant();
            if (verb == "screen" || verb == "wait") return output;
            if (output.StartsWith("no ") || output.StartsWith("only ") || output.Contains(" match '") || output.Contains("cannot be")
                || output.StartsWith("there ") || output.StartsWith("usage:") || output.StartsWith("unknown command")
                || output.StartsWith("error in the game's handler"))
                Assert.Fail("'" + command + "' => " + output + "\n---- screen ----\n" + Screen);
            Frame();   // as on a device, the next command comes in a later frame
            return output;
        }

        // Frames of 1/30 s until the screen shows the text with nothing loading (the curtain down), or
        // fails after timeout real seconds.
        public string RunUntil(string text, double timeout = 15) { return RunUntil(s => s.Contains(text) && !SceneMgr.curtainUp, "'" + text + "'", timeout); }

        public string RunUntil(Func<string, bool> done, string what, double timeout = 15)
        {
            var clock = Stopwatch.StartNew();
            for (int n = 0; ; n++)
            {
                if (n % 3 == 0)
                {
                    string s = Screen;
                    if (done(s)) return s;
                    if (clock.Elapsed.TotalSeconds > timeout)
                        Assert.Fail("the screen never showed " + what + "\n---- screen ----\n" + s + Errors());
                }
                Frame();
            }
        }

        // Runs the steps while the server's port takes calls and never answers; then the server answers
        // there again.
        public void WhileServerSilent(Action steps)
        {
            int port = Server.Port;
            Server.Stop();
            var silent = new TcpListener(IPAddress.Loopback, port);
            silent.Start();
            try { steps(); }
            finally { silent.Stop(); }
            Server.Start(port);
        }

        // Runs after every frame, to look at what the table shows between screens (until Dispose).
        public static Action EachFrame;

        // One frame; while the curtain is up (a reply is awaited) in real time, so that the curtain's
        // time-out counts real waiting.
        static void Frame()
        {
            EngineLoop.Step(1f / 30f);
            if (EachFrame != null) EachFrame();
            Thread.Sleep(SceneMgr.curtainUp ? 33 : 1);
        }

        // Some frames with short real pauses (lets replies that are under way land).
        public void Frames(int count)
        {
            for (int n = 0; n < count; n++) Frame();
        }

        static bool Deciding(string s) { return s.Contains("[button: Fold]") || s.Contains("[button: Check]"); }

        // From the lobby: a new match of the kind (its label in the selector) with the proposed bet,
        // through its welcome, up to the first decision at the table.
        public string StartMatch(string kind)
        {
            RunUntil("[button: New Match]");
            Do("click new match");
            RunUntil("New Match Setup");
            Do("toggle " + kind + " on");
            Do("click continue");
            if (RunUntil(s => s.Contains("Select Your Bet") || s.Contains("Match Confirmation"), "the bet or the confirmation").Contains("Select Your Bet"))
                Do("click continue");
            RunUntil("[button: Confirm]");
            Do("click confirm");
            RunUntil("[button: Start Playing]");
            Do("click start playing");
            return RunUntil(Deciding, "a decision");
        }

        // Folds (or checks) every hand, turns down side offers, and goes on to the next hand until the
        // screen shows the text.
        public string PlayUntil(string text, double timeout = 60)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                string s = Screen;
                if (s.Contains(text)) return s;
                if (clock.Elapsed.TotalSeconds > timeout) Assert.Fail("play never showed '" + text + "'\n---- screen ----\n" + s + Errors());
                if (s.Contains("[button: No Thanks]")) Do("click no thanks");
                else if (s.Contains("[button: Pass]")) Do("click pass");
                else if (s.Contains("[button: Fold]")) Do("click fold");
                else if (s.Contains("[button: Check]")) Do("click check");
                else if (s.Contains("[button: Next Hand]")) Do("click next hand");
                Frames(3);
            }
        }

        // A match made for the player through the server's own calls (as from another device), with
        // the given number of hands played (folded; fewer when the match ends first);
        // returns its player id.
        public string ServerMatch(int matchTypeId, int price, int hands)
        {
            var r = Call("/ws/1/newMatch", new JObject { ["matchTypeId"] = matchTypeId, ["price"] = price });
            string playerId = (string)JObject.Parse((string)r["resultBody"]["msgJson"])["seriesPlayer"]["id"];
            for (int n = 0; n < hands; n++)
            {
                var t = Call(n == 0 ? "/ws/1/startSeries" : "/ws/1/nextCycle", new JObject { ["playerId"] = playerId });
                if ((int)t["resultCode"] != 0) break;
                if (!(bool)t["resultBody"]["userIsDone"])
                    Call("/ws/1/playCycle", new JObject { ["playerId"] = playerId, ["time"] = t["resultBody"]["tl"]["cycle"]["time"], ["choice"] = "fold" });
            }
            return playerId;
        }

        JObject Call(string path, JObject body)
        {
            var q = new NameValueCollection { { "userId", PlayerPrefs.GetString("userId", "") }, { "token", PlayerPrefs.GetString("token", "") } };
            int status;
            return JObject.Parse(Server.Answer(path, q, body.ToString(), out status));
        }

        public static string Errors()
        {
            return EngineLoop.Errors.Count == 0 ? "" : "\n---- script errors ----\n" + string.Join("\n", EngineLoop.Errors);
        }

        // No script exceptions, and none caught by the web calls and reported to the server's log.
        public void AssertNoErrors()
        {
            Assert.True(EngineLoop.Errors.Count == 0, Errors());
            string caught = string.Join("\n", Server.clientLog.Where(l => l.Contains("xception")));
            Assert.True(caught.Length == 0, "the client reported: " + caught);
        }

        public void Dispose()
        {
            EachFrame = null;
            Server.Stop();
            try { File.Delete(PrefsPath); } catch (IOException) { }
            Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsBefore);
        }

        // ---- the static state that outlives a scene ----

        const BindingFlags Any = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static void Set(Type t, string name, object value)
        {
            var f = t.GetField(name, Any);
            if (f != null) { f.SetValue(null, value); return; }
            var p = t.GetProperty(name, Any);
            if (p == null) throw new MissingMemberException(t.Name, name);
            p.GetSetMethod(true).Invoke(null, new[] { value });
        }

        static object Get(Type t, string name) { return t.GetField(name, Any).GetValue(null); }

        public static void ResetStatics()
        {
            EngineLoop.Reset();
            AssetLoader.DataRoot = Path.Combine(AppContext.BaseDirectory, "Data");
            // Singletons and the lists of MultipleSerialize, for every class of the game built on them.
            foreach (Type t in typeof(Config).Assembly.GetTypes())
                for (Type b = t.BaseType; b != null; b = b.BaseType)
                {
                    if (!b.IsGenericType || b.ContainsGenericParameters) continue;
                    Type d = b.GetGenericTypeDefinition();
                    if (d == typeof(Singleton<>) || d == typeof(SingletonSerialize<>) || d == typeof(SingletonViewBase<>)) Set(b, "instance", null);
                    else if (d == typeof(MultipleSerialize<>)) ((System.Collections.IList)Get(b, "instances")).Clear();
                }
            ((System.Collections.IDictionary)Get(typeof(Config), "valuesByName")).Clear();
            Set(typeof(Config), "initialized", false);
            ((System.Collections.IDictionary)Get(typeof(UIDefaults), "allValues")).Clear();
            ((Stack<Viewable>)Get(typeof(SceneMgr), "overlays")).Clear();
            Set(typeof(SceneMgr), "splashUp", true);
            Set(typeof(SceneMgr), "curtainUpTime", 0f);
            Set(typeof(SceneMgr), "lastSeries", string.Empty);
            SceneMgr.curtainUp = false;
            SceneMgr.lastCancellationMillis = 0;
            User.data = new UserData();
            User.userSettings = new UserSettings();
            User.gs = null;
            User.userStrings = new UserStrings();
            User.lastRealHandId = new HandIdentifier(false);
            Set(typeof(DecisionMgr), "typePanel", null);
            Set(typeof(DecisionMgr), "amountPanel", null);
            Set(typeof(DecisionMgr), "rqst", null);
            ExceptionHandler.LobbySucceeded();
            ((System.Collections.IList)Get(typeof(HCExecutor), "executors")).Clear();
            HCSound.mute = false;
            Set(typeof(Log), "inLogCall", false);
            MsgStore.latestForm = null;
            PhotoSet.currentPhotos = new LRUCache<string, Sprite>(25);
            PhotoSet.requestedPhotos.Clear();
            PrizeCalculator.setup = null;
            Table.speedDistortion = 0f;
            Table.foreignReplayDir = null;
            // The service stand-ins: no Facebook session or SDK start, no billing.
            Facebook.Unity.FB.LogOut();
            Set(typeof(Facebook.Unity.FB), "initCalled", false);
            Set(typeof(Facebook.Unity.FB), "IsInitialized", false);
            Set(typeof(UnityEngine.Purchasing.StandInBilling), "current", null);
        }
    }
}
