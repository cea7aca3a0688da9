// Stand-in for the game's server: the matches and the hold'em hands it deals, as the timelines the
// client's table plays (cells of events "rb", "dc", "mb", "gb", "crs", "cr", and "an" for side
// actions and replay commentary). Opponents follow one fixed simple rule; hands are ranked by pairs,
// trips and quads only (no straights or flushes).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    /// <summary>One match (a series of hands) of one user against opponents.</summary>
    public class Match
    {
        public const int StartStack = 1000, UserSeat = 0;
        static readonly string[] names = { "Ace Morgan", "Betty Quinn", "Carl Dealer", "Dana River", "Eddie Flop", "Fiona Turn" };

        public Account owner;
        public string seriesId, playerId;
        public JObject matchType;
        public int matchTypeId, price, prizePool, totCycles, blindSteps, numOpps;
        public bool elimination;
        public long expiresMillis;
        public int[] stacks;
        public int[] rebuysGiven;
        public List<Hand> hands = new List<Hand>();
        public bool finished, paid;
        public int userPlace, userPayout;
        public Random rng;
        /// <summary>For a private match the user was invited to: the inviter's own match of the series
        /// (the inviter sits in seat 1); the invitation is open until the user plays a hand.</summary>
        public Match invite;

        public Match(Account owner, string seriesId, string playerId, JObject matchType, int price, int seed)
        {
            this.owner = owner; this.seriesId = seriesId; this.playerId = playerId; this.matchType = matchType;
            this.price = price;
            matchTypeId = (int)matchType["id"];
            totCycles = (int)matchType["length"];
            blindSteps = (int)matchType["blindSteps"];
            numOpps = (int)matchType["numOpponents"];
            elimination = matchTypeId == 4;
            // the prize the client shows for the bet (MatchType.NetPrize)
            prizePool = matchTypeId != 4 && matchTypeId != 5 ? 0
                : price == 0 && (int)matchType["freerollGold"] > 0 ? (int)Catalog.GlobalSettings()["freerollGold"]
                : (int)Math.Round((1 - (float)matchType["casinoPct"]) * price * (float)matchType["firstPayout"]);
            expiresMillis = Catalog.NowMillis() + (long)matchType["durationMillis"];
            stacks = Enumerable.Repeat(StartStack, N).ToArray();
            rebuysGiven = new int[N];
            rng = new Random(seed);
        }

        public int N { get { return numOpps + 1; } }
        public Hand Current { get { return hands.Count == 0 ? null : hands[hands.Count - 1]; } }
        public int CyclesCompleted { get { return hands.Count(h => h.done); } }
        public string FirstName(int s) { return s == UserSeat ? owner.firstName : invite != null && s == 1 ? invite.owner.firstName : names[(s - 1) % names.Length].Split(' ')[0]; }
        public string LastName(int s) { return s == UserSeat ? owner.lastName : invite != null && s == 1 ? invite.owner.lastName : names[(s - 1) % names.Length].Split(' ')[1]; }
        public bool Pending { get { return invite != null && hands.Count == 0; } }
        /// <summary>The match's net of a seat: its chips less what it started with and bought back.</summary>
        public int Net(int s) { return stacks[s] - StartStack * (1 + rebuysGiven[s]); }
        public bool Expired { get { return expiresMillis <= Catalog.NowMillis(); } }

        public Hand Deal()
        {
            var h = new Hand(this, hands.Count);
            hands.Add(h);
            return h;
        }

        /// <summary>After a hand: the match ends after its last hand, or when the user (or everyone
        /// else) is out of an elimination match. Places go by chips (elimination) or net.</summary>
        public void AfterHand(Hand h)
        {
            int alive = Enumerable.Range(0, N).Count(s => stacks[s] > 0);
            if (h.cycleNum >= totCycles - 1 || (elimination && (stacks[UserSeat] <= 0 || alive <= 1))) finished = true;
            if (!finished || paid) return;
            paid = true;
            userPlace = 1 + Enumerable.Range(1, numOpps).Count(s => Score(s) > Score(UserSeat));
            userPayout = userPlace == 1 ? prizePool : 0;
            owner.gold += userPayout;
            owner.goldWon += userPayout;
            if (userPlace == 1) owner.matchWins++;
        }

        public int Score(int s) { return elimination ? stacks[s] : Net(s); }
        public int PlaceOf(int s) { return 1 + Enumerable.Range(0, N).Count(o => Score(o) > Score(s)); }
    }

    /// <summary>One hand (a cycle): the deal, the betting rounds and the showdown, kept as cells.</summary>
    public class Hand
    {
        static readonly string[] roundNames = { "Deal", "Flop", "Turn", "River" };
        const string Ranks = "23456789TJQKA";
        static readonly string[] rankNames = { "Twos", "Threes", "Fours", "Fives", "Sixes", "Sevens", "Eights", "Nines", "Tens", "Jacks", "Queens", "Kings", "Aces" };

        public Match m;
        public int cycleNum, button, sbSeat, bbSeat, sb, bb;
        public string time;
        public string[][] holes;
        public string[] board;
        public int[] startStacks, priorNets, stacks, spent, bets, rebuys, won, refunded;
        public bool[] alive, folded, acted;
        public int round, currentBet, minRaise, toAct, raises;
        public bool done, awaiting, splitPot;
        public string[] resultStrs;
        /// <summary>Every cell of the hand so far (the user's own actions too), for resumption and replay.</summary>
        public List<JObject> cells = new List<JObject>();
        /// <summary>The decision request ("gb" cell) while the hand waits for the user.</summary>
        public JObject pending;
        List<JObject> fresh = new List<JObject>();
        int N { get { return m.N; } }
        /// <summary>This hand's side offer or bonus challenge (the "an" cell's mga), whether it was
        /// made and taken, and what it has brought the user so far.</summary>
        public JObject side;
        public bool sideAsked, sideTaken;
        public int sideNet;

        public Hand(Match m, int cycleNum)
        {
            this.m = m; this.cycleNum = cycleNum;
            time = cycleNum + "-" + Catalog.NowMillis();
            int level = cycleNum / Math.Max(1, m.blindSteps);
            sb = 10 << Math.Min(level, 10); bb = 2 * sb;
            rebuys = new int[N];
            for (int s = 0; s < N; s++)
                if (m.stacks[s] <= 0 && !m.elimination) { m.stacks[s] = Match.StartStack; m.rebuysGiven[s]++; rebuys[s] = 1; }
            priorNets = Enumerable.Range(0, N).Select(m.Net).ToArray();
            stacks = (int[])m.stacks.Clone();
            startStacks = (int[])stacks.Clone();
            alive = stacks.Select(x => x > 0).ToArray();
            folded = new bool[N]; acted = new bool[N]; spent = new int[N]; bets = new int[N];
            won = new int[N]; refunded = new int[N]; resultStrs = Enumerable.Repeat(string.Empty, N).ToArray();
            var deck = (from r in Ranks from s in "cdhs" select r.ToString() + s).OrderBy(c => m.rng.Next()).ToList();
            holes = Enumerable.Range(0, N).Select(s => new[] { deck[s], deck[s + N] }).ToArray();
            board = deck.Skip(2 * N).Take(5).ToArray();
            button = NextAlive((cycleNum + N - 1) % N);
            sbSeat = NextAlive(button);
            bbSeat = NextAlive(sbSeat);
            if (sbSeat == bbSeat || alive.Count(a => a) == 2) { sbSeat = button; bbSeat = NextAlive(button); }
        }

        int NextAlive(int s) { for (int i = 1; i <= N; i++) if (alive[(s + i) % N]) return (s + i) % N; return s; }
        bool Live(int s) { return alive[s] && !folded[s]; }
        bool CanAct(int s) { return Live(s) && stacks[s] > 0; }
        int Pot { get { return spent.Sum(); } }

        /// <summary>The opening of the hand: rebuys, the deal, the blinds, and play up to the user.</summary>
        public List<JObject> Begin()
        {
            fresh = new List<JObject>();
            if (rebuys.Any(r => r > 0)) Add("rb", new JObject { ["rebuysNeededNewSeats"] = new JArray(rebuys) });
            Add("dc", new JObject { ["time"] = Time(button) });
            Act(sbSeat, 1, "Post Blind", Math.Min(sb, stacks[sbSeat]), 0);
            Act(bbSeat, 1, "Post Blind", Math.Min(bb, stacks[bbSeat]), 0);
            acted[sbSeat] = acted[bbSeat] = false;
            currentBet = bb; minRaise = bb;
            toAct = NextAlive(bbSeat);
            Run();
            return fresh;
        }

        /// <summary>Applies the user's choice; returns the cells that follow it, or null with the
        /// reason in error when the choice does not fit the hand.</summary>
        public List<JObject> Decide(string choice, int baseAmt, int addlAmt, out string error)
        {
            error = null;
            fresh = new List<JObject>();
            int u = Match.UserSeat, owe = currentBet - bets[u];
            switch (choice)
            {
                case "fold": Fold(u); break;
                case "check":
                    if (owe > 0) { error = "There is a bet of " + owe + " to you: you can call, raise or fold."; return null; }
                    Act(u, 4, "Check", 0, 0); break;
                case "call": if (owe > 0) Act(u, 7, "Call", Math.Min(owe, stacks[u]), 0); else Act(u, 4, "Check", 0, 0); break;
                case "bet":
                case "raise":
                    int extra = choice == "bet" ? baseAmt + addlAmt - owe : addlAmt;
                    if (extra <= 0 || owe + extra > stacks[u]) { error = "That bet does not fit your stack of " + stacks[u] + "."; return null; }
                    if (currentBet == 0) Act(u, 5, "Bet", 0, extra); else Act(u, 6, "Raise", owe, extra);
                    break;
                default:   // a timed-out or empty decision: check if free, else fold
                    if (owe > 0) Fold(u); else Act(u, 4, "Check", 0, 0);
                    break;
            }
            fresh.Clear();   // the client plays the user's own action itself; it stays in the record
            awaiting = false; pending = null;
            toAct = NextAlive(u);
            Run();
            return fresh;
        }

        void Run()
        {
            int guard = 0;
            while (!done && guard++ < 1000)
            {
                if (Enumerable.Range(0, N).Count(Live) <= 1) { Finish(); return; }
                int canAct = Enumerable.Range(0, N).Count(CanAct);
                bool complete = Enumerable.Range(0, N).Where(CanAct).All(s => bets[s] == currentBet && (acted[s] || canAct <= 1));
                if (complete)
                {
                    if (round == 3) { Finish(); return; }
                    round++;
                    for (int s = 0; s < N; s++) { bets[s] = 0; acted[s] = false; }
                    currentBet = 0; minRaise = bb; raises = 0;
                    Add("dc", new JObject { ["time"] = Time(button) });
                    toAct = NextAlive(button);
                    continue;
                }
                int p = toAct;
                if (!CanAct(p)) { toAct = (p + 1) % N; continue; }
                if (p == Match.UserSeat) { AskUser(); return; }
                Opponent(p);
                toAct = (p + 1) % N;
            }
        }

        /// <summary>The fixed rule: strong hands bet or raise (twice a round at most), fair hands and
        /// small bets are called, the rest check or fold.</summary>
        void Opponent(int s)
        {
            int owe = currentBet - bets[s], str = Strength(s);
            if (str == 0 && m.rng.Next(5) == 0) str = 1;
            int raise = Math.Min(Math.Max(minRaise, bb * 2), stacks[s] - owe);
            if (str >= 2 && raises < 2 && raise > 0)
            {
                if (currentBet == 0) Act(s, 5, "Bet", 0, raise); else Act(s, 6, "Raise", owe, raise);
            }
            else if (owe == 0) Act(s, 4, "Check", 0, 0);
            else if (str >= 1 || owe <= bb) Act(s, 7, "Call", Math.Min(owe, stacks[s]), 0);
            else Fold(s);
        }

        /// <summary>0 weak, 1 fair (a pair that uses a hole card, or two high cards before the flop), 2 strong.</summary>
        int Strength(int s)
        {
            var visible = Board();
            if (visible.Length == 0)
            {
                int a = Ranks.IndexOf(holes[s][0][0]), b = Ranks.IndexOf(holes[s][1][0]);
                return a == b ? (a >= 6 ? 2 : 1) : (Math.Min(a, b) >= 8 ? 1 : 0);
            }
            int mine = Category(holes[s].Concat(visible)), common = Category(visible);
            return mine > common ? (mine >= 2 ? 2 : 1) : 0;
        }

        void Act(int s, int id, string name, int mandatory, int extra)
        {
            int am = mandatory + extra;
            stacks[s] -= am; bets[s] += am; spent[s] += am;
            if (extra > 0)
            {
                currentBet = bets[s]; minRaise = Math.Max(minRaise, extra); raises++;
                for (int o = 0; o < N; o++) acted[o] = false;
            }
            acted[s] = true;
            var act = new JObject { ["id"] = id, ["name"] = name, ["am"] = am, ["mp"] = mandatory, ["vp"] = extra, ["rp"] = extra, ["newRaiseFloor"] = currentBet + minRaise };
            Add("mb", new JObject { ["act"] = act, ["time"] = Time(s), ["afterStack"] = stacks[s], ["afterPot"] = Pot });
        }

        void Fold(int s)
        {
            folded[s] = true; acted[s] = true;
            var act = new JObject { ["id"] = 8, ["name"] = "Fold", ["am"] = 0, ["mp"] = 0, ["vp"] = 0, ["rp"] = 0, ["newRaiseFloor"] = 0 };
            Add("mb", new JObject { ["act"] = act, ["time"] = Time(s), ["afterStack"] = stacks[s], ["afterPot"] = Pot });
        }

        void AskUser()
        {
            int u = Match.UserSeat, owe = currentBet - bets[u];
            int maxVol = Math.Max(0, stacks[u] - owe - OfferSide());   // an accepted side bet's cost must still fit
            if (Enumerable.Range(0, N).Count(s => s != u && CanAct(s)) == 0) maxVol = 0;   // nobody left to raise against
            var need = new JObject { ["id"] = owe > 0 ? 5 : 4, ["name"] = owe > 0 ? "Bet Owed" : "Bet Option", ["amt"] = owe, ["roundStr"] = roundNames[round] };
            var body = new JObject {
                ["need"] = need, ["minVoluntary"] = Math.Min(Math.Max(minRaise, bb), maxVol), ["maxVoluntary"] = maxVol,
                ["owedMonies"] = new JArray(Enumerable.Range(0, N).Select(s => Live(s) ? Math.Max(0, currentBet - bets[s]) : 0)),
                ["useBB"] = round == 0, ["bbReactionShown"] = false, ["saReactionShown"] = false };
            pending = Cell("gb", body);
            fresh.Add(pending);
            awaiting = true;
        }

        /// <summary>Every third hand, at the user's first decision before the flop, an opponent makes a
        /// side offer (code 1: pay 25 now, get 60 back if the river card is black) or, every sixth, a
        /// bonus challenge (code 2: guess the suit of the first flop card for 40); an "an" cell carries
        /// it, just before the decision request. Returns what taking it would cost the user.</summary>
        int OfferSide()
        {
            int u = Match.UserSeat, o = Enumerable.Range(1, N - 1).FirstOrDefault(Live);
            if (sideAsked || round != 0 || cycleNum % 3 != 2 || o == 0) return 0;
            sideAsked = true;
            string name = m.FirstName(o);
            if (cycleNum % 6 == 2)
            {
                if (stacks[u] - (currentBet - bets[u]) < 100) return 0;
                side = new JObject { ["__type"] = "GeMakeOffer", ["seat"] = o, ["code"] = 1, ["title"] = "Side Bet",
                    ["description"] = name + " offers you a side bet: pay 25 chips now, and if the river card is black you get 60 back.",
                    ["footnote"] = "Settled when the hand is over, whoever wins the pot.", ["recap"] = "Side bet on a black river",
                    ["yesTerm"] = "Take The Bet", ["noTerm"] = "No Thanks", ["cost"] = 25, ["prize"] = 60 };
            }
            else side = new JObject { ["__type"] = "GeBonusChallenge", ["seat"] = o, ["code"] = 2, ["prize"] = 40,
                ["correctIndex"] = "hdcs".IndexOf(board[0][1]), ["title"] = "Bonus Challenge",
                ["description"] = name + " challenges you: guess the suit of the first flop card and win 40 chips.",
                ["footnote"] = "A wrong guess costs nothing.", ["recap"] = "Bonus challenge on the flop",
                ["yesTerm"] = "Lock It In", ["noTerm"] = "Pass", ["options"] = new JArray("Hearts", "Diamonds", "Clubs", "Spades") };
            Add("an", new JObject { ["st"] = o, ["pb"] = 0, ["say"] = "Care for a little side action?", ["pa"] = 0.5, ["or"] = false, ["mga"] = side });
            return (int?)side["cost"] ?? 0;
        }

        /// <summary>The user's yes to this hand's offer or challenge (once, while the hand is on): a side
        /// bet's cost is paid now; a challenge pays its prize when the client reports the right guess.</summary>
        public bool TakeSide(int code, int userWon)
        {
            if (side == null || sideTaken || done || code != (int)side["code"]) return false;
            sideTaken = true;
            sideNet = code == 1 ? -(int)side["cost"] : userWon == (int)side["prize"] ? userWon : 0;
            stacks[Match.UserSeat] += sideNet;
            return true;
        }

        /// <summary>Refunds the uncalled part of the top bet, then pays each pot level to its best
        /// live hands (split evenly); the results go out as "crs" and "cr".</summary>
        void Finish()
        {
            int[] contrib = (int[])spent.Clone();
            int top = Enumerable.Range(0, N).OrderByDescending(s => contrib[s]).First();
            int second = Enumerable.Range(0, N).Where(s => s != top).Select(s => contrib[s]).DefaultIfEmpty(0).Max();
            if (contrib[top] > second) { refunded[top] = contrib[top] - second; contrib[top] = second; }
            var live = Enumerable.Range(0, N).Where(Live).ToList();
            bool showdown = live.Count > 1;
            var scores = Enumerable.Range(0, N).Select(s => Score(holes[s].Concat(board))).ToArray();
            int prev = 0;
            foreach (int level in contrib.Where(c => c > 0).Distinct().OrderBy(c => c))
            {
                int pot = contrib.Sum(c => Math.Min(c, level) - Math.Min(c, prev));
                var eligible = live.Where(s => contrib[s] >= level).ToList();
                if (eligible.Count == 0) eligible = live;
                long best = eligible.Max(s => scores[s]);
                var winners = eligible.Where(s => scores[s] == best).ToList();
                if (winners.Count > 1) splitPot = true;
                for (int i = 0; i < winners.Count; i++) won[winners[i]] += pot / winners.Count + (i == 0 ? pot % winners.Count : 0);
                prev = level;
            }
            for (int s = 0; s < N; s++)
            {
                stacks[s] += won[s] + refunded[s];
                if (showdown && Live(s)) resultStrs[s] = Describe(holes[s].Concat(board));
            }
            if (sideTaken && (int)side["code"] == 1 && "cs".IndexOf(board[4][1]) >= 0) { sideNet += (int)side["prize"]; stacks[Match.UserSeat] += (int)side["prize"]; }
            var active = new JArray(Enumerable.Range(0, N).Select(Live));
            var strs = new JArray(resultStrs);
            Add("crs", new JObject { ["active"] = active, ["reactions"] = new JArray(), ["handResultStrs"] = strs, ["splitPot"] = splitPot });
            done = true; awaiting = false; pending = null;
            Array.Copy(stacks, m.stacks, N);
            m.AfterHand(this);
            var zeros = new JArray(new int[N]);
            Add("cr", new JObject {
                ["active"] = active, ["amtsSpent"] = new JArray(spent), ["amtsWon"] = new JArray(won), ["amtsRefunded"] = new JArray(refunded),
                ["sideActionNets"] = new JArray(Enumerable.Range(0, N).Select(s => s == Match.UserSeat ? sideNet : 0)), ["afterStacks"] = new JArray(stacks), ["newUserNet"] = m.Net(Match.UserSeat),
                ["rebuysNeededOldSeats"] = zeros, ["rebuysNeededNewSeats"] = zeros, ["splitPot"] = splitPot,
                ["handResultStrs"] = strs, ["killDeadPlayers"] = m.elimination });
        }

        string[] Board() { return board.Take(round == 0 ? 0 : round + 2).ToArray(); }
        JObject Time(int seat) { return new JObject { ["roundStr"] = roundNames[round], ["seat"] = seat }; }
        static JObject Cell(string tag, JObject body) { return new JObject { ["i"] = tag, ["b"] = body.ToString(Formatting.None) }; }
        void Add(string tag, JObject body) { var c = Cell(tag, body); cells.Add(c); fresh.Add(c); }

        /// <summary>Rank groups, largest first (then highest): e.g. K K 5 5 A → [K, 5, A].</summary>
        static List<IGrouping<int, int>> Groups(IEnumerable<string> cards)
        {
            return cards.Select(c => Ranks.IndexOf(c[0])).GroupBy(r => r).OrderByDescending(g => g.Count()).ThenByDescending(g => g.Key).ToList();
        }

        /// <summary>0 high card, 1 pair, 2 two pair, 3 trips, 4 full house, 5 quads.</summary>
        static int Category(IEnumerable<string> cards)
        {
            var g = Groups(cards);
            if (g.Count == 0) return 0;
            int a = g[0].Count(), b = g.Count > 1 ? g[1].Count() : 0;
            return a >= 4 ? 5 : a == 3 && b >= 2 ? 4 : a == 3 ? 3 : a == 2 && b == 2 ? 2 : a == 2 ? 1 : 0;
        }

        static long Score(IEnumerable<string> cards)
        {
            var list = cards.ToList();
            long score = Category(list);
            int taken = 0;
            foreach (var g in Groups(list))
                foreach (int r in g) { if (taken++ < 5) score = score * 13 + r; }
            return score;
        }

        static string Describe(IEnumerable<string> cards)
        {
            var g = Groups(cards);
            string r0 = rankNames[g[0].Key], r1 = g.Count > 1 ? rankNames[g[1].Key] : string.Empty;
            switch (Category(cards))
            {
                case 5: return "Four-" + r0;
                case 4: return "Full House-" + r0 + " Over " + r1;
                case 3: return "Three-" + r0;
                case 2: return "Two Pair-" + r0 + " And " + r1;
                case 1: return "Pair Of-" + r0;
                default: return "High Card-" + rankNames[g[0].Key].TrimEnd('s').Replace("Sixe", "Six");
            }
        }

        // ---- what the client reads ----

        public JObject CycleJson()
        {
            var vis = Board();
            var players = new JArray(); var hands = new JArray(); var chairs = new JArray();
            for (int s = 0; s < N; s++)
            {
                players.Add(new JObject { ["avatar"] = s + 1, ["firstName"] = m.FirstName(s), ["lastName"] = m.LastName(s), ["seat"] = s,
                    ["origSeat"] = s, ["cycleStartingStack"] = startStacks[s], ["priorWinLoss"] = priorNets[s] });
                hands.Add(HandJson(s, vis));
                chairs.Add(new JObject { ["chair"] = (s - Match.UserSeat + N) % N });
            }
            return new JObject {
                ["cycleNum"] = cycleNum, ["series"] = Catalog.SeriesJson(m), ["seriesPlayer"] = Catalog.SeriesPlayerJson(m),
                ["players"] = players, ["hands"] = hands, ["currStacks"] = new JArray(stacks), ["userSeat"] = Match.UserSeat,
                ["seatToChairMap"] = chairs, ["buttonSeat"] = button, ["smallBlindSeat"] = sbSeat, ["time"] = time,
                ["seriesFinished"] = done && m.finished, ["currSmallBlind"] = sb, ["currBigBlind"] = bb };
        }

        public JObject HandJson(int s, string[] vis)
        {
            return new JObject { ["hole"] = new JArray(holes[s]), ["flop"] = vis.Length >= 3 ? new JArray(vis.Take(3)) : null,
                ["turn"] = vis.Length >= 4 ? vis[3] : null, ["river"] = vis.Length >= 5 ? vis[4] : null };
        }

        /// <summary>A TimelineNewsBundle: the cycle as it stands, the given cells, and the chatter
        /// shown between hands once the hand is over.</summary>
        public JObject Bundle(IEnumerable<JObject> cellsToSend, bool isResumption)
        {
            JObject chatter = null;
            if (done && sideTaken)
                chatter = new JObject { ["isSideActionSummary"] = true, ["title"] = "Side Action",
                    ["msg"] = (string)side["recap"] + ": " + (sideNet > 0 ? "+" : string.Empty) + sideNet + " chips.", ["signature"] = string.Empty };
            else if (done)
                chatter = new JObject { ["isSideActionSummary"] = false, ["title"] = "From The Rail", ["msg"] = PotStory(), ["signature"] = "The Crowd" };
            var tl = new JObject { ["cycle"] = CycleJson(), ["timeline"] = new JObject { ["cells"] = new JArray(cellsToSend.Select(c => new JObject { ["e"] = new JArray(c) })) },
                ["chatter"] = chatter, ["isResumption"] = isResumption };
            int u = Match.UserSeat;
            return new JObject { ["tl"] = tl, ["userIsDone"] = done || folded[u] || stacks[u] == 0 };
        }

        string PotStory()
        {
            int w = Enumerable.Range(0, N).OrderByDescending(s => won[s]).First();
            return m.FirstName(w) + " takes a pot of " + won.Sum() + (resultStrs[w] != string.Empty ? " with " + resultStrs[w].Replace("-", " ") : string.Empty) + ".";
        }

        /// <summary>The finished hand with commentary for a news replay: the first commentator
        /// introduces it, the second tells the result just before it is shown.</summary>
        public List<JObject> Commented()
        {
            var all = Record(false);
            all.Insert(0, Cell("an", new JObject { ["st"] = -1, ["pb"] = 0, ["pa"] = 2.5, ["or"] = true,
                ["say"] = "Here is " + m.FirstName(0) + " " + m.LastName(0) + " in hand " + (cycleNum + 1) + ". Keep an eye on the hidden camera." }));
            int i = all.FindIndex(c => (string)c["i"] == "crs");
            all.Insert(i < 0 ? all.Count : i, Cell("an", new JObject { ["st"] = -2, ["pb"] = 0, ["pa"] = 2, ["or"] = true, ["say"] = done ? PotStory() : "Still being played." }));
            return all;
        }

        /// <summary>The whole hand so far, with the pending decision request at its end.</summary>
        public List<JObject> Record(bool withPending)
        {
            var all = new List<JObject>(cells);
            if (withPending && pending != null) all.Add(pending);
            return all;
        }
    }
}
