// Stand-in for the game's server: an HTTP listener on 127.0.0.1 that answers the client's web
// service calls (src/Api.cs) with {resultCode: 0, resultBody: ...} or, when it refuses,
// {resultCode: -1, resultBody: [{errCode, errMsg}]}. Players, settings, matches, hands, purchases
// and reported events are kept in memory, so later answers follow from what was sent. Two stand-in
// other players with one played match each give the news, the wall of fame and a private match
// invitation (sent once the user connects with Facebook).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    public class Account
    {
        public string userId, token, email, pwd, firstName, lastName, fbId;
        public int gold = 1000, goldWon, matchWins, teamId = 1, cheers;
        /// <summary>The interstitials shown once: the news, the page before the match selector, the survey.</summary>
        public bool newsShown, casinoShown, surveyed;
        public JObject settings = new JObject();
        public List<Match> matches = new List<Match>();
        public List<JObject> purchases = new List<JObject>(), events = new List<JObject>();
    }

    public class GameServer
    {
        public const string SeedEmail = "player@example.com", SeedPassword = "secret";
        static readonly string[] settingNames = { "showSpeech", "showPeeks", "showGuesses", "showPotSplits", "showSideBets",
            "showEmotions", "showBettingEffects", "showChatter", "playSoundEffects", "playCrowdSounds" };

        readonly object gate = new object();
        readonly List<Account> accounts = new List<Account>();
        public IList<Account> Accounts { get { return accounts; } }
        /// <summary>Messages the client logged (/ws/1/log), in arrival order.</summary>
        public readonly List<string> clientLog = new List<string>();
        /// <summary>The stand-in other players (not among Accounts): a teammate and a player of another team.</summary>
        public readonly Account mate, other;
        readonly List<Account> standIns = new List<Account>();
        HttpListener listener;
        int nextId = 1000, seed;

        public string BaseUrl { get; private set; }
        public int Port { get; private set; }

        public GameServer(int seed = 0)
        {
            this.seed = seed == 0 ? Environment.TickCount : seed;
            var a = NewAccount();
            a.email = SeedEmail; a.pwd = SeedPassword; a.firstName = "Pat"; a.lastName = "Player";
            mate = StandIn("9001", "Rosa", "Rivera", 1, 21);
            other = StandIn("9002", "Sam", "Stone", 2, 12);
        }

        /// <summary>A stand-in other player (no login) who has played one match to its end, always calling;
        /// without a Facebook id, so that no photo of theirs is asked of Facebook.</summary>
        Account StandIn(string id, string first, string last, int team, int typeId)
        {
            var s = new Account { userId = id, token = Guid.NewGuid().ToString("N"), firstName = first, lastName = last, fbId = string.Empty, teamId = team };
            standIns.Add(s);
            var m = new Match(s, id + "01", id + "02", Catalog.TypeById(typeId), 0, seed + typeId);
            s.matches.Add(m);
            for (int i = 0; i < 100 && !m.finished; i++)
            {
                Hand h = m.Deal();
                h.Begin();
                string e;
                for (int k = 0; k < 50 && !h.done; k++) h.Decide("call", 0, 0, out e);
            }
            return s;
        }

        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            BaseUrl = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "server stand-in" }.Start();
        }

        public void Stop()
        {
            if (listener == null) return;
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
            listener = null;
        }

        void Loop()
        {
            var l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            int status = 200;
            string reply;
            try
            {
                string body;
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                reply = Answer(ctx.Request.Url.AbsolutePath, ctx.Request.QueryString, body, out status);
            }
            catch (Exception e)
            {
                status = 500;
                reply = Err("The server stand-in failed: " + e.Message, 500).ToString(Formatting.None);
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }

        // ---- replies ----

        static JObject Ok(JToken body) { return new JObject { ["resultCode"] = 0, ["resultBody"] = body }; }
        static JObject Err(string msg, int code = 1)
        {
            return new JObject { ["resultCode"] = -1, ["resultBody"] = new JArray(new JObject { ["errCode"] = code, ["errMsg"] = msg }) };
        }
        /// <summary>Success.WrappedOuterBody: the screen's builder JSON as a string (msgJson).</summary>
        static JObject Msg(JObject builder)
        {
            return Ok(new JObject { ["code"] = 0, ["msgJson"] = builder.ToString(Formatting.None), ["interSets"] = new JArray() });
        }

        /// <summary>The client writes its bodies by hand (not every value is escaped), so a
        /// body that is not JSON is read as an empty object.</summary>
        static JObject Parse(string body)
        {
            try { return string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body); }
            catch (JsonException) { return new JObject(); }
        }

        static string Str(JObject o, string key) { var t = o[key]; return t == null || t.Type == JTokenType.Null ? string.Empty : (string)t; }
        static int Int(JObject o, string key) { var t = o[key]; return t == null || t.Type == JTokenType.Null ? 0 : (int)Math.Round((double)t); }

        /// <summary>Answers one call (path, query with userId and token, body); public so tests can
        /// call it without HTTP.</summary>
        public string Answer(string path, NameValueCollection query, string body, out int status)
        {
            lock (gate) return AnswerLocked(path, query ?? new NameValueCollection(), body, out status);
        }

        string AnswerLocked(string path, NameValueCollection query, string body, out int status)
        {
            status = 200;
            JObject req = Parse(body);
            JObject res;
            switch (path)
            {
                case "/ws/1/init": res = Ok(new JObject { ["gs"] = Catalog.GlobalSettings(), ["userStrings"] = Catalog.UserStrings() }); break;
                case "/ws/1/register2": res = Login(NewAccount(), true); break;
                case "/ws/1/login":
                {
                    var a = accounts.FirstOrDefault(x => x.email != null && string.Equals(x.email, Str(req, "email").Trim(), StringComparison.OrdinalIgnoreCase));
                    res = a == null ? Err("No player is signed up with that email address.", 10)
                        : a.pwd != Str(req, "pwd") ? Err("That password is not right. Please try again.", 11)
                        : Login(a, true);
                    break;
                }
                case "/ws/1/log":
                    clientLog.Add("log " + Str(req, "severity") + ": " + Uri.UnescapeDataString(Str(req, "msg").Replace('+', ' ')));
                    res = Ok(new JObject()); break;
                default:
                {
                    Account a = Auth(query);
                    if (a == null) { res = Err("We couldn't find your player. Please sign in again.", 2); break; }
                    res = Signed(a, path, req);
                    if (res == null) { status = 404; res = Err("Unknown call " + path, 404); }
                    break;
                }
            }
            return res.ToString(Formatting.None);
        }

        Account NewAccount()
        {
            var a = new Account { userId = (++nextId).ToString(), token = Guid.NewGuid().ToString("N"), firstName = "Guest" };
            a.lastName = a.userId;
            foreach (string n in settingNames) a.settings[n] = true;
            accounts.Add(a);
            return a;
        }

        Account Auth(NameValueCollection q)
        {
            string id = q["userId"], token = q["token"];
            return accounts.FirstOrDefault(a => a.userId == id && a.token == token);
        }

        /// <summary>LoginResult: {userData, userSettings}.</summary>
        static JObject Login(Account a, bool withToken)
        {
            return Ok(new JObject { ["userData"] = Catalog.UserData(a, withToken), ["userSettings"] = a.settings.DeepClone() });
        }

        Match FindMatch(Account a, string playerId)
        {
            return a.matches.FirstOrDefault(m => m.playerId == playerId);
        }

        static JObject Timeline(Hand h, IEnumerable<JObject> cells, bool resumption) { return Ok(h.Bundle(cells, resumption)); }

        /// <summary>The calls that need the player's id and token (User.GetTokenUrl).</summary>
        JObject Signed(Account a, string path, JObject req)
        {
            switch (path)
            {
                case "/ws/1/facebookLogin":
                    a.fbId = Str(req, "fbId");
                    if (Str(req, "firstName") != string.Empty) a.firstName = Str(req, "firstName");
                    if (Str(req, "lastName") != string.Empty) a.lastName = Str(req, "lastName");
                    // a Facebook friend (the teammate) invites the newly connected player to the series of their private match
                    if (a.fbId != string.Empty && !a.matches.Any(m => m.invite != null))
                        a.matches.Add(new Match(a, mate.matches[0].seriesId, (++nextId).ToString(), mate.matches[0].matchType, 0, seed + nextId) { invite = mate.matches[0] });
                    return Login(a, true);
                case "/ws/1/userState":
                    return Ok(new JObject { ["userData"] = Catalog.UserData(a, false), ["userSettings"] = a.settings.DeepClone(),
                        ["prizeCalculatorSetup"] = new JObject { ["pcPreferredBet"] = Math.Min(100, a.gold), ["pcRecommendedLabel"] = "Choose Your Bet" },
                        ["openInviteCount"] = a.matches.Count(m => m.Pending && !m.Expired), ["interSets"] = UserStateSets(a, (bool?)req["forNewMatch"] == true) });
                case "/ws/2/lobby":
                {
                    var open = a.matches.Where(m => !m.finished && !m.Expired && !m.Pending).Reverse();
                    var past = a.matches.Where(m => (m.finished || m.Expired) && !m.Pending).Reverse().Take(10);
                    return Msg(new JObject {
                        ["generalMessage"] = a.matches.All(m => m.Pending) ? "Welcome, " + a.firstName + "! Start a new match to play." : string.Empty,
                        ["openMatches"] = new JArray(open.Select(m => Catalog.Snapshot(m, true))),
                        ["pastMatches"] = new JArray(past.Select(m => Catalog.Snapshot(m, true))),
                        ["currentBonusRecaps"] = new JArray(), ["upcomingBonusRecaps"] = new JArray(),
                        ["invites"] = new JArray(a.matches.Where(m => m.Pending && !m.Expired).Select(Catalog.InviteJson)) });
                }
                case "/ws/1/settings":
                    if (req["movement"] == null) return Msg(new JObject { ["userSettings"] = a.settings.DeepClone() });
                    // Api.ApplySettings' names → UserSettings' names
                    string[][] map = { new[] { "speech", "showSpeech" }, new[] { "peek", "showPeeks" }, new[] { "guess", "showGuesses" },
                        new[] { "split", "showPotSplits" }, new[] { "side", "showSideBets" }, new[] { "emotions", "showEmotions" },
                        new[] { "effects", "showBettingEffects" }, new[] { "chatter", "showChatter" }, new[] { "sound", "playSoundEffects" },
                        new[] { "crowd", "playCrowdSounds" } };
                    foreach (var p in map) if (req[p[0]] != null && req[p[0]].Type == JTokenType.Boolean) a.settings[p[1]] = (bool)req[p[0]];
                    return Msg(new JObject { ["userSettings"] = a.settings.DeepClone() });
                case "/ws/1/account":
                    return Msg(new JObject { ["userData"] = Catalog.UserData(a, false), ["userGlory"] = new JObject { ["gold"] = a.goldWon, ["matchWins"] = a.matchWins } });
                case "/ws/1/newMatch":
                {
                    JObject type = Catalog.TypeById(Int(req, "matchTypeId"));
                    if (type == null) return Err("There is no such kind of match.", 20);
                    int price = Int(req, "price"), fee = price > 0 ? (int)type["casinoFee"] : 0;
                    if (price < 0 || price > (int)type["maxBet"]) return Err("That bet is not allowed for this kind of match.", 21);
                    if (price + fee > a.gold) return Err("You need " + (price + fee) + " gold coins for this match, and you have " + a.gold + ".", 22);
                    a.gold -= price + fee;
                    string seriesId = (++nextId).ToString(), playerId = (++nextId).ToString();
                    var m = new Match(a, seriesId, playerId, type, price, seed + nextId);
                    a.matches.Add(m);
                    var welcome = new JObject { ["__type"] = "InterMatchWelcome", ["id"] = 1, ["matchType"] = type, ["price"] = price,
                        ["prizePool"] = m.prizePool, ["expiresMillis"] = m.expiresMillis, ["addlMsg"] = "Good luck at the table!" };
                    if (m.matchTypeId >= 21)   // a private match: invite friends to it
                        return Interstitial(m, false, Catalog.Set(1, (string)type["title"], new[] { welcome,
                            new JObject { ["__type"] = "InterInvite", ["id"] = 2, ["series"] = Catalog.SeriesJson(m), ["player"] = Catalog.SeriesPlayerJson(m) } }));
                    return Interstitial(m, false, Catalog.Set(1, (string)type["title"], new[] { welcome }));
                }
                case "/ws/1/startSeries":
                case "/ws/1/nextCycle":
                {
                    Match m = FindMatch(a, Str(req, "playerId"));
                    if (m == null) return Err("We couldn't find that match.", 30);
                    Hand h = m.Current;
                    if (h != null && !h.done) return Timeline(h, h.Record(true), true);
                    if (m.finished) return Err("This match is over. You can start a new one from the lobby.", 31);
                    if (m.Expired) return Err("This match has expired.", 32);
                    h = m.Deal();
                    return Timeline(h, h.Begin(), false);
                }
                case "/ws/1/playCycle":
                {
                    Match m = FindMatch(a, Str(req, "playerId"));
                    Hand h = m == null ? null : m.Current;
                    if (h == null) return Err("We couldn't find that match.", 30);
                    string choice = Str(req, "choice");
                    a.events.Add(req);
                    if (!h.awaiting || h.time != Str(req, "time"))
                    {
                        if (choice == "nullAction" && h.time == Str(req, "time")) return Timeline(h, new JObject[0], false);
                        return Err("This hand has already moved on.", 33);
                    }
                    string error;
                    var cells = h.Decide(choice, Int(req, "baseAmt"), Int(req, "addlAmt"), out error);
                    return cells == null ? Err(error, 34) : Timeline(h, cells, false);
                }
                case "/ws/1/doSideAction":
                {
                    Match m = FindMatch(a, Str(req, "playerId"));
                    if (m == null || m.Current == null) return Err("We couldn't find that match.", 30);
                    a.events.Add(req);
                    var sa = req["sideAction"] as JObject;
                    if (sa != null) m.Current.TakeSide(Int(sa, "code"), Int(sa, "userWon"));
                    return Ok(new JObject { ["cycle"] = m.Current.CycleJson() });
                }
                case "/ws/1/getSeries":
                {
                    // The match's latest hand from its start (the launcher resumes with it): a hand
                    // waiting for the user ends with the decision request; a match not begun deals.
                    Match m = FindMatch(a, Str(req, "playerId"));
                    if (m == null) return Err("We couldn't find that match.", 30);
                    Hand h = m.Current;
                    if (h == null) { h = m.Deal(); return Timeline(h, h.Begin(), false); }
                    return Timeline(h, h.Record(true), true);
                }
                case "/ws/1/replayCycle":
                {
                    // the user's own player, another player's (a news item's hand), else the user's match of the series
                    string pid = Str(req, "playerId");
                    Match m = a.matches.FirstOrDefault(x => x.playerId == pid) ?? accounts.Concat(standIns).SelectMany(x => x.matches).FirstOrDefault(x => x.playerId == pid)
                        ?? a.matches.FirstOrDefault(x => x.seriesId == Str(req, "seriesId"));
                    int n = Int(req, "cycleNum");
                    if (m == null || n < 0 || n >= m.hands.Count) return Err("We couldn't find that hand.", 35);
                    return Timeline(m.hands[n], Int(req, "commentate") == 1 ? m.hands[n].Commented() : m.hands[n].Record(false), false);
                }
                case "/ws/1/interstitial":
                {
                    Match m = FindMatch(a, Str(req, "playerId"));
                    if (m == null || m.Current == null) return Err("We couldn't find that match.", 30);
                    var statuses = new JArray(Enumerable.Range(0, m.N).OrderBy(m.PlaceOf).Select(s => new JObject {
                        ["name"] = m.FirstName(s) + " " + m.LastName(s), ["currStack"] = m.stacks[s], ["netStack"] = m.Net(s),
                        ["place"] = m.PlaceOf(s), ["isUser"] = s == Match.UserSeat }));
                    int next = m.CyclesCompleted / Math.Max(1, m.blindSteps);
                    var chips = new JObject { ["__type"] = "InterChipStatus", ["id"] = 1, ["statuses"] = statuses,
                        ["nextSmallBlind"] = 10 << Math.Min(next, 10), ["nextBigBlind"] = 20 << Math.Min(next, 10) };
                    if (!m.finished)
                    {
                        var news = a.newsShown ? new List<JObject>() : Catalog.News(mate, other);
                        a.newsShown = true;
                        return Interstitial(m, true, Catalog.Set(1, "Standings", new[] { chips }.Concat(news)));
                    }
                    var done = new JObject { ["__type"] = m.elimination ? "InterEliminationFinished" : "InterMatchFinished", ["id"] = 4,
                        ["matchType"] = m.matchType, ["userPlace"] = m.userPlace, ["userPlaceStr"] = Catalog.Ordinal(m.userPlace),
                        ["userPayout"] = m.userPayout, ["recruitEnabled"] = true,
                        ["addlMsg"] = "You finished with a net of " + m.Net(Match.UserSeat) + " chips." };
                    // sharing the result on the same page; the survey, once, on a page of its own (it retitles its page)
                    var sets = new List<JObject> { Catalog.Set(1, "Match Complete", new[] { done, chips, Catalog.Share(m) }) };
                    if (!a.surveyed) sets.Add(Catalog.Set(4, "Your Opinion", new[] { Catalog.Survey() }));
                    a.surveyed = true;
                    return Interstitial(m, true, sets.ToArray());
                }
                case "/ws/1/matchHistory":
                {
                    Match m = FindMatch(a, Str(req, "playerId"));
                    if (m == null) return Err("We couldn't find that match.", 30);
                    return Msg(new JObject { ["matchSnapshot"] = Catalog.Snapshot(m, false),
                        ["cycleRecaps"] = new JArray(m.hands.Where(h => h.done).Select(h => Catalog.CycleRecap(m, h))), ["expiresMillis"] = m.expiresMillis });
                }
                case "/ws/1/store":
                {
                    a.purchases.Add(req);
                    a.gold += Int(req, "numCoins");
                    return Ok(new JObject { ["confirmedSku"] = Str(req, "sku") });
                }
                case "/ws/1/congratulate":
                {
                    var to = accounts.Concat(standIns).FirstOrDefault(x => x.userId == Str(req, "forUserId"));
                    if (to != null) to.cheers++;
                    goto case "/ws/1/news";
                }
                case "/ws/1/news":
                case "/ws/1/doShare":
                case "/ws/1/recruit":
                case "/ws/1/event":
                case "/ws/1/broadcast":
                case "/ws/1/attributes":
                    a.events.Add(new JObject { ["call"] = path, ["body"] = req });
                    return Msg(new JObject());
            }
            return null;
        }

        /// <summary>The sets shown before the match selector on New Match, once the user has finished a
        /// match: the news (unless seen between hands) and the casino page; each only once.</summary>
        JArray UserStateSets(Account a, bool forNewMatch)
        {
            var sets = new JArray();
            if (!forNewMatch || a.casinoShown || !a.matches.Any(m => m.finished)) return sets;
            a.casinoShown = true;
            if (!a.newsShown) sets.Add(Catalog.Set(2, "Late Breaking News", Catalog.News(mate, other)));
            a.newsShown = true;
            sets.Add(Catalog.Set(3, "Around The Casino", Catalog.Casino(a, new[] { mate, other })));
            return sets;
        }

        /// <summary>MsgInterstitial: pages (sets) of interstitial messages for the match.</summary>
        static JObject Interstitial(Match m, bool started, params JObject[] sets)
        {
            return Msg(new JObject { ["expiresMillis"] = m.expiresMillis, ["seriesPlayer"] = Catalog.SeriesPlayerJson(m),
                ["cycleIsStarted"] = started, ["cycleIsFinished"] = started, ["seriesIsFinished"] = m.finished,
                ["sets"] = new JArray(sets), ["showAd"] = false, ["showMainMenu"] = started });
        }
    }
}
