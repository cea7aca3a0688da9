// Stand-in for the game's server: the game's settings it sends (match types, texts) and the JSON
// shapes of players, series, match listings and interstitial messages (news, wall of fame, share,
// survey ...), named as the client's classes name their members.
using System;
using System.Collections.Generic;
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
                ["storeTitle"] = "Gold Coin Store", ["priceTag100"] = "\n100 Gold Coins", ["priceTag1000"] = "\n1,000 Gold Coins", ["priceTag10000"] = "\n10,000 Gold Coins",
                ["recruitEnabled"] = true, ["recruitTitle"] = "Recruit Friends", ["recruitMsg"] = "Invite your friends to play with you.",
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
            var open = a.matches.LastOrDefault(m => !m.finished && !m.Expired && !m.Pending);
            return new JObject { ["userId"] = a.userId, ["token"] = withToken ? a.token : null, ["fbId"] = a.fbId ?? string.Empty,
                ["firstName"] = a.firstName, ["lastName"] = a.lastName, ["team"] = new JObject { ["id"] = a.teamId },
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

        /// <summary>A seat's Finish: the user's, or (seat 1) a duplicate match's challenger.</summary>
        public static JObject FinishJson(Match m, int s = Match.UserSeat)
        {
            bool u = s == Match.UserSeat;
            var user = SeatUser(m, s);
            return new JObject { ["playerId"] = u ? m.playerId : (string)user["userId"], ["user"] = user, ["handsPlayed"] = m.CyclesCompleted,
                ["place"] = !m.finished ? 0 : u ? m.userPlace : m.PlaceOf(s), ["goldWon"] = u ? m.userPayout : 0, ["net"] = m.Net(s),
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
            var finishes = new JArray(FinishJson(m));
            if (m.matchTypeId == 5) finishes.Add(FinishJson(m, 1));   // the challenger: seat 1's results stand in for its play of the same cards
            if (m.invite != null) finishes.Add(FinishJson(m.invite));
            o["finishes"] = finishes;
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

        /// <summary>A private match invitation (PrivateInvite) for the lobby.</summary>
        public static JObject InviteJson(Match m)
        {
            var from = m.invite.owner;
            return new JObject { ["fromName"] = from.firstName + " " + from.lastName, ["fromFbId"] = from.fbId, ["series"] = SeriesJson(m), ["player"] = SeriesPlayerJson(m) };
        }

        /// <summary>An InterstitialSet of one chunk.</summary>
        public static JObject Set(int id, string title, IEnumerable<JObject> msgs)
        {
            return new JObject { ["id"] = id, ["title"] = title, ["chunks"] = new JArray(new JObject { ["title"] = title, ["msgs"] = new JArray(msgs) }) };
        }

        static JObject About(Account s) { return new JObject { ["userId"] = s.userId, ["fbId"] = s.fbId, ["team"] = new JObject { ["id"] = s.teamId } }; }
        static int HandNet(Hand h) { return h.won[0] + h.refunded[0] - h.spent[0]; }

        /// <summary>The news about the stand-in players (InterNews): the teammate's best recorded hand
        /// (code 2, replayed with commentary from its button) and the other's match or best pot (code 1,
        /// to congratulate).</summary>
        public static List<JObject> News(Account mate, Account other)
        {
            Match rm = mate.matches[0], sm = other.matches[0];
            Hand rh = rm.hands.OrderByDescending(HandNet).First(), sh = sm.hands.OrderByDescending(HandNet).First();
            var watch = new JObject { ["code"] = 2, ["userId"] = mate.userId, ["teamId"] = mate.teamId, ["aboutUser"] = About(mate),
                ["msg"] = mate.firstName + " " + mate.lastName + " won " + HandNet(rh) + " chips in hand " + (rh.cycleNum + 1) + " of a " + rm.matchType["title"] + " match.",
                ["addl"] = rh.resultStrs[0] != string.Empty ? "Showdown with " + rh.resultStrs[0].Replace("-", " ") + "." : "Everyone else folded.",
                ["aboutHand"] = new JObject { ["seriesId"] = rm.seriesId, ["playerId"] = rm.playerId, ["cycleNum"] = rh.cycleNum }, ["canCongratulate"] = false };
            var cheer = new JObject { ["code"] = 1, ["userId"] = other.userId, ["teamId"] = other.teamId, ["aboutUser"] = About(other),
                ["msg"] = other.firstName + " " + other.lastName + (sm.userPlace == 1 ? " won a " + sm.matchType["title"] + " match with a net of " + sm.Net(0) + " chips."
                    : " took a pot of " + sh.won.Sum() + " chips in a " + sm.matchType["title"] + " match."),
                ["addl"] = string.Empty, ["canCongratulate"] = true, ["congratulatoryText"] = "Way to go, " + other.firstName + "!" };
            return new List<JObject> { new JObject { ["__type"] = "InterNews", ["id"] = 5, ["news"] = watch, ["aboutFollowee"] = true },
                new JObject { ["__type"] = "InterNews", ["id"] = 5, ["news"] = cheer, ["aboutFollowee"] = false } };
        }

        /// <summary>The page shown before the match selector once the user has finished a match: the
        /// wall of fame (id 2, which asks players without Facebook to connect), a bonus recap and a tip.</summary>
        public static List<JObject> Casino(Account a, IEnumerable<Account> others)
        {
            var fames = new[] { a }.Concat(others).OrderByDescending(x => x.matchWins).Select(x => new JObject { ["userId"] = x.userId,
                ["firstName"] = x.firstName, ["lastName"] = x.lastName, ["fbId"] = x.fbId ?? string.Empty, ["teamId"] = x.teamId,
                ["description"] = x.matchWins + (x.matchWins == 1 ? " Match Win" : " Match Wins") + (x.cheers > 0 ? "\n" + x.cheers + (x.cheers == 1 ? " Cheer" : " Cheers") : string.Empty) });
            int done = a.matches.Count(m => m.finished);
            var bonus = new JObject { ["shortDesc"] = "Winner's Circle", ["footnote"] = "Every match win puts you higher on the Wall Of Fame.",
                ["recapBody"] = "You have finished " + done + (done == 1 ? " match" : " matches") + " and won " + a.matchWins + "." };
            return new List<JObject> {
                new JObject { ["__type"] = "InterWallOfFame", ["id"] = 2, ["fames"] = new JArray(fames) },
                new JObject { ["__type"] = "InterBonusRecap", ["id"] = 6, ["msgId"] = 61, ["bonus"] = bonus },
                new JObject { ["__type"] = "InterTextMessage", ["id"] = 7, ["msgId"] = 71, ["channel"] = 3, ["actionId"] = 0,
                    ["msg"] = "Every hand of a match can be replayed from its Hand History in the lobby.", ["addl"] = string.Empty,
                    ["link"] = "http://www.cardgame.example/faq/", ["buttonText"] = "Read The FAQ" } };
        }

        /// <summary>Sharing a finished match's result (id 2).</summary>
        public static JObject Share(Match m)
        {
            return new JObject { ["__type"] = "InterShare", ["id"] = 2, ["offerMsg"] = "Tell your friends how your match went!",
                ["shareOptions"] = new JArray(new JObject { ["shareId"] = 1, ["shareText"] = "I just finished " + Ordinal(m.userPlace) + " in a " + m.matchType["title"] + " match!" },
                    new JObject { ["shareId"] = 2, ["shareText"] = "Come play a hand of cards with me." }) };
        }

        public static JObject Survey()
        {
            return new JObject { ["__type"] = "InterRatingSurvey", ["id"] = 8, ["msgId"] = 81, ["msg"] = "Are you enjoying the game?",
                ["addl"] = "Your answer helps us make it better." };
        }

        public static string Ordinal(int place)
        {
            return place <= 0 ? "N/A" : place == 1 ? "1st" : place == 2 ? "2nd" : place == 3 ? "3rd" : place + "th";
        }
    }
}
