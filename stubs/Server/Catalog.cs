// Stand-in for the game's server: the game's settings it sends (match types, texts) and the JSON
// shapes of players, series and match listings, named as the client's classes name their members.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    public static class Catalog
    {
        public static long NowMillis() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

        const long Day = 24L * 3600 * 1000;

        static JObject MatchType(int id, string title, string description, int length, int opps, int maxBet, int fee, float pct, int freeroll)
        {
            return new JObject {
                ["id"] = id, ["title"] = title, ["description"] = description,
                ["features"] = opps + (opps == 1 ? " opponent, " : " opponents, ") + length + " hands",
                ["betDesc"] = maxBet > 0 ? "Bet up to " + maxBet + " gold coins" : "Free to play",
                ["minBet"] = 0, ["maxBet"] = maxBet, ["length"] = length, ["hiddenCamReplays"] = 0,
                ["freerollGold"] = freeroll, ["firstPayout"] = 0.5f, ["casinoFee"] = fee, ["casinoPct"] = pct,
                ["blindSteps"] = 5, ["numOpponents"] = opps, ["durationMillis"] = 3 * Day, ["acceptWithinMillis"] = Day };
        }

        /// <summary>The match types by id, as MatchType.fromId knows them.</summary>
        public static JObject TypeById(int id)
        {
            if (id == 4) return MatchType(4, "Elimination", "Last player with chips wins the prize pool.", 30, 5, 1000, 5, 0.1f, 100);
            if (id == 5) return MatchType(5, "Duplicate", "Play the same cards as a challenger; the better net wins.", 10, 3, 1000, 5, 0.1f, 0);
            if (id >= 11 && id <= 16) return MatchType(id, "Practice " + (id - 10), "A free match to practice in.", 10, Math.Min(id - 10, 5), 0, 0, 0f, 0);
            if (id >= 21 && id <= 26) return MatchType(id, "Private " + (id - 20), "A match for you and your friends.", 10, Math.Min(id - 20, 5), 0, 0, 0f, 0);
            return null;
        }

        /// <summary>GlobalSettings (User.gs).</summary>
        public static JObject GlobalSettings()
        {
            var gs = new JObject { ["matchTypeBad"] = MatchType(0, "Unknown", "No such match.", 0, 1, 0, 0, 0f, 0),
                ["matchTypeElimination"] = TypeById(4), ["matchTypeDuplicate"] = TypeById(5) };
            for (int i = 1; i <= 6; i++) { gs["matchTypePractice" + i] = TypeById(10 + i); gs["matchTypePrivate" + i] = TypeById(20 + i); }
            gs["achLevelList"] = new JArray(
                new JObject { ["groupName"] = "Rookie", ["level"] = 1, ["minGold"] = 0, ["defaultBet"] = 10 },
                new JObject { ["groupName"] = "Regular", ["level"] = 2, ["minGold"] = 1000, ["defaultBet"] = 100 },
                new JObject { ["groupName"] = "Pro", ["level"] = 3, ["minGold"] = 10000, ["defaultBet"] = 500 });
            var rest = new JObject {
                ["freerollGold"] = 100, ["casinoFee"] = 5, ["casinoPct"] = 0.1f,
                ["storeTitle"] = "Gold Coin Store", ["priceTag100"] = "100 Gold Coins", ["priceTag1000"] = "1,000 Gold Coins", ["priceTag10000"] = "10,000 Gold Coins",
                ["recruitEnabled"] = false, ["recruitTitle"] = "Recruit Friends", ["recruitMsg"] = "Invite your friends to play with you.",
                ["recruitMainMenuButton"] = "Recruit Friends", ["recruitInfoButton"] = "Recruit Friends", ["recruitDoButton"] = "Invite",
                ["recruitFbTitle"] = "Play Cards With Me", ["recruitFbMsg"] = "Come play a hand with me.",
                ["inviteButton"] = "Add Friends", ["inviteMsg"] = "Invite friends to this match.",
                ["inviteFbTitle"] = "Join My Match", ["inviteFbMsg"] = "Join my match and play the same cards.",
                ["shareContentDescription"] = "A hand worth sharing.", ["sharePhotoUrl"] = string.Empty,
                ["showSideOptions"] = true, ["showHandGuesses"] = true, ["showChatter"] = true,
                ["logCurtainMsg"] = false, ["logUnibillerProblems"] = false };
            gs.Merge(rest);
            return gs;
        }

        public static JObject UserStrings()
        {
            return new JObject { ["specialEventsString"] = "Special Events",
                ["noPaymentsTryAgainMsgString"] = "The store isn't available right now. Please try again later." };
        }

        /// <summary>UserData; the token only for the signed-in user's own replies.</summary>
        public static JObject UserData(Account a, bool withToken)
        {
            var open = a.matches.LastOrDefault(m => !m.finished && !m.Expired);
            return new JObject { ["userId"] = a.userId, ["token"] = withToken ? a.token : null, ["fbId"] = a.fbId ?? string.Empty,
                ["firstName"] = a.firstName, ["lastName"] = a.lastName, ["team"] = new JObject { ["id"] = 1 },
                ["goldBalance"] = a.gold, ["priceCohort"] = -1, ["bonusRecaps"] = new JArray(),
                ["lastPlayerId"] = open != null ? open.playerId : string.Empty };
        }

        public static JObject SeriesJson(Match m)
        {
            string kind = (string)m.matchType["title"];
            return new JObject { ["id"] = m.seriesId, ["number"] = m.seriesId, ["formattedMatchTypeDesc"] = " (" + kind + ")",
                ["isElimination"] = m.elimination, ["graded"] = m.finished, ["numOpps"] = m.numOpps, ["totCyclesToPlay"] = m.totCycles,
                ["blindSteps"] = m.blindSteps, ["expiresMillis"] = m.expiresMillis };
        }

        public static JObject SeriesPlayerJson(Match m)
        {
            return new JObject { ["id"] = m.playerId, ["numCyclesCompleted"] = m.CyclesCompleted };
        }

        /// <summary>A Competitor / UserData-like user for a seat (the opponents are not accounts).</summary>
        static JObject SeatUser(Match m, int s)
        {
            return s == Match.UserSeat ? UserData(m.owner, false)
                : new JObject { ["userId"] = "bot-" + m.seriesId + "-" + s, ["fbId"] = string.Empty, ["firstName"] = m.FirstName(s),
                    ["lastName"] = m.LastName(s), ["team"] = new JObject { ["id"] = 2 } };
        }

        public static JObject FinishJson(Match m)
        {
            return new JObject { ["playerId"] = m.playerId, ["user"] = SeatUser(m, Match.UserSeat), ["handsPlayed"] = m.CyclesCompleted,
                ["place"] = m.finished ? m.userPlace : 0, ["goldWon"] = m.userPayout, ["net"] = m.Net(Match.UserSeat),
                ["refunded"] = false, ["tied"] = false };
        }

        /// <summary>A lobby listing / history header: the members that EliminationSnapshot,
        /// DuplicateSnapshot, PracticeSnapshot and PrivateSnapshot fill (computed ones left out).</summary>
        public static JObject Snapshot(Match m, bool typed)
        {
            var o = new JObject();
            if (typed) o["__type"] = m.matchTypeId == 4 ? "EliminationSnapshot" : m.matchTypeId == 5 ? "DuplicateSnapshot"
                : m.matchTypeId >= 21 ? "PrivateSnapshot" : "PracticeSnapshot";
            o["player"] = SeriesPlayerJson(m);
            o["series"] = SeriesJson(m);
            o["finish"] = FinishJson(m);
            o["finishes"] = new JArray(FinishJson(m));
            o["userPlace"] = m.finished ? m.userPlace : 0;
            o["userPlaceStr"] = m.finished ? Ordinal(m.userPlace) : string.Empty;
            o["userPayout"] = m.userPayout;
            o["price"] = m.price;
            o["prizePool"] = m.prizePool;
            o["graded"] = m.finished;
            o["reallyGraded"] = m.finished;
            return o;
        }

        /// <summary>CycleRecap of one played hand: the user's hand and every seat's place by that hand's net.</summary>
        public static JObject CycleRecap(Match m, Hand h)
        {
            var nets = Enumerable.Range(0, m.N).Select(s => h.won[s] + h.refunded[s] - h.spent[s]).ToArray();
            var places = new JArray(Enumerable.Range(0, m.N).Select(s => {
                var u = SeatUser(m, s);
                var comp = new JObject { ["uid"] = u["userId"], ["playerId"] = s == Match.UserSeat ? m.playerId : (string)u["userId"],
                    ["fbId"] = u["fbId"], ["email"] = string.Empty, ["firstName"] = u["firstName"], ["lastName"] = u["lastName"], ["team"] = u["team"] };
                return new JObject { ["competitor"] = comp, ["place"] = 1 + nets.Count(n => n > nets[s]), ["numCompleted"] = h.cycleNum + 1,
                    ["net"] = nets[s], ["finished"] = true, ["refunded"] = false };
            }));
            return new JObject { ["userPlayerId"] = m.playerId, ["seriesId"] = m.seriesId, ["tourneyId"] = string.Empty,
                ["finalCompetitorCount"] = m.N, ["cycleNum"] = h.cycleNum, ["hand"] = h.HandJson(Match.UserSeat, h.board), ["places"] = places };
        }

        public static string Ordinal(int place)
        {
            return place <= 0 ? "N/A" : place == 1 ? "1st" : place == 2 ? "2nd" : place == 3 ? "3rd" : place + "th";
        }
    }
}
