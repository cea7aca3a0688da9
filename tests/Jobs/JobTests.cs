// One end-to-end test per job a person does in the game, through the text screen, against the server
// stand-in (see JobScreen).
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ServerStandIn;
using UnityEngine;
using Xunit;

namespace Jobs
{
    /// <summary>
    /// Every test opens its own JobScreen in a using block and drives it with text commands through
    /// Do. It waits on the drawn screen text with RunUntil, which returns that text for further
    /// asserts, and most tests end with AssertNoErrors.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartAndSignIn()
        {
            using (var g = new JobScreen())
            {
                // The first run registers a new player and shows the lobby.
                g.RunUntil("Welcome, Guest!");
                Assert.Equal("Guest", g.Player.firstName);

                // The kept player is unknown to a fresh server: the login form signs in.
                using (var again = new JobScreen(new GameServer(), g.PrefsPath))
                {
                    again.RunUntil("Login");
                    again.Do("type email " + GameServer.SeedEmail);
                    // A wrong password comes first: the rejection arrives as a message, and done
                    // must bring the form back with its Okay button before the second try.
                    again.Do("type password wrong");
                    again.Do("click okay");
                    again.RunUntil("That password is not right.");
                    again.Do("click done");
                    again.RunUntil("[button: Okay]");
                    // Only the password is typed again, so the email from the first try is
                    // expected to stay in the form.
                    again.Do("type password " + GameServer.SeedPassword);
                    again.Do("click okay");
                    Assert.Contains("Welcome, Pat!", again.RunUntil("Lobby"));
                    Assert.Equal(GameServer.SeedEmail, again.Player.email);
                    again.AssertNoErrors();
                }
            }
        }

        [Fact]
        public void MainMenu()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Main Menu]");
                g.Do("click main menu");
                // Waiting for Your Account marks the menu as drawn; the other entries are then
                // checked in that same screen text.
                string menu = g.RunUntil("[button: Your Account]");
                foreach (string item in new[] { "Lobby and New Match Setup", "Options and Settings", "Store", "FAQ", "Back" })
                    Assert.Contains("[button: " + item + "]", menu);
                // The menu's Back button, the device back key and the menu's lobby entry are tried
                // in turn, each from a freshly opened menu and each expected to end at the lobby.
                g.Do("click back");
                g.RunUntil("[button: Refresh Lobby]");
                g.Do("click main menu");
                g.RunUntil("[button: Your Account]");
                g.Do("back");   // the device's back key closes the menu too
                g.RunUntil("[button: Refresh Lobby]");
                g.Do("click main menu");
                g.RunUntil("[button: Your Account]");
                g.Do("click lobby and new match setup");
                g.RunUntil("[button: Refresh Lobby]");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void Statuses()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Main Menu]");
                g.Do("click main menu");
                g.RunUntil("[button: Status Levels]");
                g.Do("click status levels");
                // The wait targets the 10,000 line, and the 1,000 line is then expected in the
                // same returned screen, so both levels are read from one drawing of the page.
                string levels = g.RunUntil("Lifetime Gold: 10,000");
                Assert.Contains("Lifetime Gold: 1,000", levels);
                g.Do("click back");
                g.RunUntil("[button: Your Account]");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void Lobby()
        {
            using (var g = new JobScreen())
            {
                // RunUntil returns the screen that first held the greeting, so the empty history
                // must be shown together with it.
                Assert.Contains("No Match History Available", g.RunUntil("Welcome, Guest!"));
                // Adds at the server a match of type 11, which the lobby lists as Practice 1, with
                // one hand played. The lobby shows it only after the refresh, and resuming it
                // lands after hand 1 with Next Hand offered.
                g.ServerMatch(11, 0, 1);
                g.Do("click refresh lobby");
                string lobby = g.RunUntil("Your Current and Recent Matches");
                Assert.Contains("(Practice 1)", lobby);
                g.Do("click resume match");
                Assert.Contains("Hand 1 of 10", g.RunUntil("[button: Next Hand]"));
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void NewMatchSetup()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: New Match]");
                g.Do("click new match");
                g.RunUntil("New Match Setup");
                g.Do("toggle elimination on");
                g.Do("click continue");
                string price = g.RunUntil("Select Your Bet");
                Assert.Contains("You have 1,000 Gold Coins", price);
                Assert.Contains("Bet 100 To Win", price);
                g.Do("slide bet 0.8");   // the slider is cubic: 0.8 is about half the range
                // Read straight from Screen with no RunUntil, so the bet label must change within
                // the slide command itself.
                Assert.Contains("Bet 510 To Win", g.Screen);
                g.Do("click continue");
                string confirm = g.RunUntil("Match Confirmation");
                Assert.Contains("Match Type  Elimination", confirm);
                Assert.Contains("510 Gold Coins", confirm);
                g.Do("click confirm");
                Assert.Contains("Elimination", g.RunUntil("[button: Start Playing]"));
                // Single fails unless the confirm made exactly one match at the server.
                Match m = g.Player.matches.Single();
                // Type id 4 is the elimination chosen above, the same id that ServerMatch takes
                // for the elimination match in MatchHistories.
                Assert.Equal(4, m.matchTypeId);
                Assert.Equal(510, m.price);
                // The balance falls by the bet and 5 coins more: 1,000 - 510 - 5 = 485.
                Assert.Equal(1000 - 510 - 5, g.Player.gold);
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void PlayingHands()
        {
            using (var g = new JobScreen())
            {
                string table = g.StartMatch("practice 1");
                Assert.Contains("Hand 1 of 10", table);
                Assert.Contains("(Blind)", table);
                var fromPot = new System.Collections.Generic.List<float>();   // of the chip that takes a pot to its winner
                // Runs once per frame: while chair 0 or chair 1 has a pull chips object, the Chip
                // child's distance from Config.potSpritePos, summed over x and y, is recorded. The
                // list then traces the chip's path relative to the pot.
                JobScreen.EachFrame = () => {
                    GameObject pull = GameObject.Find("Chair 0 pull chips") ?? GameObject.Find("Chair 1 pull chips");
                    if (pull == null) return;
                    Vector3 chip = pull.transform.Find("Chip").localPosition;
                    fromPot.Add(System.Math.Abs(chip.x - Config.potSpritePos.x) + System.Math.Abs(chip.y - Config.potSpritePos.y));
                };
                float speed = Table.i.playSpeed;
                g.Do("slide speed 1");
                Assert.True(Table.i.playSpeed > speed, "the speed slider did not speed up play");

                // A raise of three big blinds goes to the server; the server's next timeline plays.
                g.Do("click raise");
                g.RunUntil("and Raise");
                g.Do("click 3 bb");
                g.Do("click confirm");
                // The raise is checked where it lands, on the request the server recorded, and its
                // addlAmt must be exactly 60.
                g.RunUntil(s => g.Sent("raise") != null, "the raise at the server");
                Assert.Equal(60, (int)g.Sent("raise")["addlAmt"]);
                // The hand played out: its winner takes the pot, the chip pulled from the pot to the winner's spot.
                while (!g.RunUntil(s => s.Contains("[button: Fold]") || s.Contains("[button: Check]") || s.Contains("[button: Next Hand]"), "the next decision or the end of the hand").Contains("[button: Next Hand]"))
                    g.Do(g.Screen.Contains("[button: Check]") ? "click check" : "click fold");
                // Waits until at least one sample exists and both pull chips objects are gone, so
                // the list covers the whole movement before it is compared.
                g.RunUntil(s => fromPot.Count > 0 && GameObject.Find("Chair 0 pull chips") == null && GameObject.Find("Chair 1 pull chips") == null, "the pot pulled to its winner");
                // The first sample must be closer to the pot than the last one, which holds only
                // if the chip moved away from the pot.
                Assert.True(fromPot[0] < fromPot[fromPot.Count - 1], "the won chips did not leave the pot");

                // The next hand, and the opponent's side bet in the third.
                g.PlayUntil("Hand 2 of 10");
                // PlayUntil plays on until the side bet offer appears; that it shows in hand 3 is
                // checked on the same screen.
                g.PlayUntil("[button: Take The Bet]");
                Assert.Contains("Hand 3 of 10", g.Screen);
                Assert.DoesNotContain("[button: Fold]", g.Screen);   // the table waits on the offer
                g.Do("click take the bet");
                // Taking the bet must reach the server as a sideAction request before play goes on
                // to hand 4.
                g.RunUntil(s => g.Sent("sideAction") != null, "the side bet at the server");
                g.PlayUntil("Hand 4 of 10");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void ResumingAMatch()
        {
            using (var g = new JobScreen())
            {
                // Two hands played, then the program ends.
                g.StartMatch("practice 1");
                // The match is left at the start of hand 3, after two hands and a click on Next
                // Hand, so the second start must pick up there.
                g.PlayUntil("Hand 2 of 10");
                g.PlayUntil("[button: Next Hand]");
                g.Do("click next hand");
                g.RunUntil("Hand 3 of 10");

                // A second start as the README gives it, against the same server stand-in: no login
                // form, the match's next hand at the table, and a decision in it reaches the server.
                var start = new ProcessStartInfo("bash", "start.sh --server " + g.Server.BaseUrl)
                    { WorkingDirectory = Root(), RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
                // The child process reads the same prefs file, so it starts as the kept player. It
                // runs start.sh from Root(), which climbs two folders from this source file's
                // folder to the one holding tests. That path comes from CallerFilePath at compile
                // time, so the sources must be where they were built.
                start.Environment["PLAYERPREFS_PATH"] = g.PrefsPath;
                start.Environment["CLIENT_LOG"] = g.PrefsPath + ".log";
                string output;
                using (var p = Process.Start(start))
                {
                    // The commands go in on standard input as one script: speed up, wait 12, fold,
                    // wait 3, then quit. Closing the input marks the end of the script.
                    p.StandardInput.Write("slide speed 1\nwait 12\nclick fold\nwait 3\nquit\n");
                    p.StandardInput.Close();
                    // Standard error is drained in the background while standard output is read to
                    // its end. Reading the two in turn could stall the child once the unread pipe
                    // fills.
                    var err = p.StandardError.ReadToEndAsync();
                    output = p.StandardOutput.ReadToEnd();
                    // 120000 ms is two minutes; on failure, the exit-code assert's message carries
                    // both outputs.
                    Assert.True(p.WaitForExit(120000), "the start did not end");
                    Assert.True(p.ExitCode == 0, output + err.Result);
                }
                Assert.DoesNotContain("Login", output);
                Assert.Contains("Hand 3 of 10", output);
                Assert.Contains("clicked [button: Fold]", output);
                Assert.StartsWith("2-", (string)g.Sent("fold")["time"]);
                // There is still one match at the server, so the second start resumed the match
                // and did not create one.
                Assert.Single(g.Player.matches);
            }
        }

        // The checkout (this file's folder's parent).
        static string Root([CallerFilePath] string here = "") { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..")); }

        [Fact]
        public void LeavingAMatchForTheLobby()
        {
            using (var g = new JobScreen())
            {
                g.StartMatch("practice 1");
                g.Do("slide speed 1");
                g.PlayUntil("Standings");   // after hand 5
                // Leaves from the standings page through the menu; the lobby must then list the
                // match as the current table.
                g.Do("click main menu");
                g.Do("click lobby and new match setup");
                Assert.Contains("(Current Table)", g.RunUntil("[button: Resume Match]"));
                g.Do("click resume match");
                // Resuming goes on at hand 6, after the five hands already played, and the match
                // is then played to its end.
                g.RunUntil("Hand 6 of 10");
                g.PlayUntil("Match Complete");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void DecisionFailingOnTheNetwork()
        {
            using (var g = new JobScreen())
            {
                string table = g.StartMatch("practice 1");
                // The port is kept so the server can be started again at the same address the
                // client already uses.
                int port = g.Server.Port;
                g.Server.Stop();
                // Matched without the closing bracket, so any button label starting with Call
                // counts; otherwise the player checks.
                g.Do(table.Contains("[button: Call") ? "click call" : "click check");
                g.RunUntil("System Message");
                // The server is back before done is clicked, so whatever the client sends after
                // the message reaches it.
                g.Server.Start(port);
                g.Do("click done");
                // The table shows the hand as the server has it, with the decision still owed.
                g.RunUntil(s => s.Contains("[button: Fold]") && !SceneMgr.curtainUp, "the decision again");
                // h is the match's current hand as the server holds it. The pot amount and each
                // player's stack read through Table.i must equal the sum of h.spent and the
                // h.stacks entry for that seat.
                Hand h = g.Player.matches.Single().Current;
                Assert.Equal(h.spent.Sum(), Table.i.potImage.amt);
                foreach (Player p in Table.i.players) Assert.Equal(h.stacks[p.seat], p.stack);
                g.PlayUntil("Hand 2 of 10");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void CurtainTimeOutWhileStarting()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: New Match]");
                // While the server stays silent, a second start (Build) waits one second beyond
                // Config.revealCurtainSeconds, by which point the no-response message must show.
                g.WhileServerSilent(() => {
                    g.Build();   // a second start, with the kept player
                    g.Do("wait " + (Config.revealCurtainSeconds + 1));
                    g.RunUntil("not getting a response from our servers");
                });
                Thread.Sleep(500);   // the message is read: replies to calls sent just after the time-out are dropped
                g.Do("click done");
                g.RunUntil("[button: New Match]");
                g.Do("click new match");
                g.RunUntil("New Match Setup");
                // After the time-out the launcher must still reach Ready, so the New Match page
                // opened above works.
                Assert.True(THS.i.launcher.CurrStateIs(LaunchStates.Ready));
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void Settings()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Main Menu]");
                g.Do("click main menu");
                g.Do("click options and settings");
                // A ticked box reads [x] and a cleared one [ ]; the check is made on the screen
                // that first shows the label.
                Assert.Contains("Show Player Emotions:  [x]", g.RunUntil("Show Player Emotions:"));
                g.Do("toggle show player emotions off");
                g.Do("click apply changes");
                g.RunUntil("Your settings have been updated.");   // shown without waiting for the reply
                // Then waits until showEmotions is false in g.Player.settings, the setting at the
                // server.
                g.RunUntil(s => !(bool)g.Player.settings["showEmotions"], "the setting at the server");
                g.Do("click done");
                g.RunUntil("Show Player Emotions:");
                g.Do("click back");
                g.RunUntil("[button: Your Account]");
                g.Do("click options and settings");
                // Reopened from the menu, the box must now be cleared, so the page shows the
                // changed setting.
                Assert.Contains("Show Player Emotions:  [ ]", g.RunUntil("Show Player Emotions:"));
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void Account()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Main Menu]");
                // Both values are set on g.Player after the lobby is up, so the account page must
                // read them when it opens rather than at start.
                g.Player.gold = 1234;
                g.Player.matchWins = 3;
                g.Do("click main menu");
                g.Do("click your account");
                string account = g.RunUntil("Account: Guest");
                // 1234 must be drawn with a thousands separator.
                Assert.Contains("Balance of Gold Coins  1,234", account);
                Assert.Contains("Matches Won  3", account);
                g.Do("click back");
                g.RunUntil("[button: Your Account]");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void Store()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Main Menu]");
                g.Do("click main menu");
                g.Do("click store");
                string store = g.RunUntil("Gold Coin Store");
                Assert.Contains("Pack of 500 coins  $4.99", store);
                // Buy now must take the player back to the menu at once, with no curtain and no
                // Loading text left on screen.
                g.Do("click buy now");
                string after = g.RunUntil("[button: Your Account]");
                Assert.DoesNotContain("Gold Coin Store", after);
                Assert.False(SceneMgr.curtainUp);
                Assert.DoesNotContain("Loading...", g.Screen);
                // Thirty more frames run, after which no purchase may be recorded and the gold
                // must still be the starting 1,000.
                g.Frames(30);
                Assert.Empty(g.Player.purchases);
                Assert.Equal(1000, g.Player.gold);
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void SystemMessages()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Refresh Lobby]");
                int port = g.Server.Port;
                // The server is stopped with the port kept, so the refresh fails and the same
                // address can be served again.
                g.Server.Stop();
                g.Do("click refresh lobby");
                g.RunUntil("System Message");
                Assert.Contains("Please double check that you have a good network connection", g.Screen);
                g.Server.Start(port);
                g.Do("click done");
                // The wait asks for the lobby button with the message gone, not for the button
                // text alone.
                g.RunUntil(s => s.Contains("[button: Refresh Lobby]") && !s.Contains("System Message"), "the lobby again");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void LoadingCurtainTimeOut()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Refresh Lobby]");
                g.WhileServerSilent(() => {
                    g.Do("click refresh lobby");
                    // Each assert reads Screen straight after its command, so a wait command must
                    // move the curtain on before it returns.
                    Assert.Contains("Loading...", g.Screen);
                    // The waits are differences, so the time since the click reaches each Config
                    // threshold in turn: stillWorkingCurtainSeconds, then bitMoreCurtainSeconds,
                    // then revealCurtainSeconds.
                    g.Do("wait " + Config.stillWorkingCurtainSeconds);
                    Assert.Contains("Still working...", g.Screen);
                    g.Do("wait " + (Config.bitMoreCurtainSeconds - Config.stillWorkingCurtainSeconds));
                    Assert.Contains("Just a bit more...", g.Screen);
                    g.Do("wait " + (Config.revealCurtainSeconds - Config.bitMoreCurtainSeconds));
                    string message = g.RunUntil("System Message");
                    Assert.Contains("not getting a response from our servers", message);
                    // The message replaces the curtain: Loading... must be gone from the screen
                    // that shows it.
                    Assert.DoesNotContain("Loading...", message);
                });
                g.Do("click done");
                g.RunUntil(s => s.Contains("[button: Refresh Lobby]") && !s.Contains("System Message"), "the lobby again");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void HandReplays()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Refresh Lobby]");
                g.ServerMatch(11, 0, 2);
                g.Do("click refresh lobby");
                g.RunUntil("[button: Hand History 2 Hands Played]");
                g.Do("click hand history");
                g.RunUntil("[button: Replay]");
                // #2 picks the second Replay button, the one whose replay shows hand 2 of 10.
                g.Do("click replay#2");
                string replay = g.RunUntil("(Fold)");   // the player's own fold, as played
                Assert.Contains("Replay", replay);
                Assert.Contains("Hand 2 of 10", replay);
                // The replay must run on to a WIN before it is closed.
                g.RunUntil("WIN");
                g.Do("click close");
                g.RunUntil("[button: Replay]");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void MatchHistories()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: Refresh Lobby]");
                // Practice, private, duplicate and elimination matches, played to their end; the
                // lobby lists the latest first.
                g.ServerMatch(11, 0, 10);
                g.ServerMatch(21, 0, 10);
                g.ServerMatch(5, 100, 10);
                g.ServerMatch(4, 100, 30);
                g.Do("click refresh lobby");
                g.RunUntil("Your Current and Recent Matches");
                // The lobby lists the newest first, so the kinds run in the opposite order to the
                // ServerMatch calls above.
                string[] kinds = { "(Elimination)", "(Duplicate)", "(Private 1)", "(Practice 1)" };
                for (int n = 1; n <= 4; n++)
                {
                    // Splitting on the history button text puts each match's label in the piece
                    // before its own button. For n = 1 that piece is everything up to the first
                    // button and must hold (Elimination).
                    Assert.Contains(kinds[n - 1], g.Screen.Split(new[] { "[button: Hand History" }, System.StringSplitOptions.None)[n - 1]);
                    g.Do("click hand history#" + n);
                    string history = g.RunUntil("[button: Hidden Cam");
                    Assert.Contains("Hand History", history);
                    // Only the duplicate match, the second listed, offers a compare instead of a
                    // replay.
                    Assert.Contains(n == 2 ? "[button: Hidden Cam Compare]" : "[button: Hidden Cam Replay]", history);
                    g.Do("back");
                    g.RunUntil("Your Current and Recent Matches");
                }
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void InterstitialsAndSeriesMessages()
        {
            using (var g = new JobScreen())
            {
                g.StartMatch("practice 1");   // through the match's welcome
                g.Do("slide speed 1");
                string standings = g.PlayUntil("Standings");   // after the first level of blinds
                // The rank #1 followed by a space, and the player's full name from the server
                // record, must both appear on the standings.
                Assert.Contains("#1 ", standings);
                Assert.Contains("Guest " + g.Player.lastName + " With ", standings);
                g.Do("click next hand");
                g.RunUntil("Hand 6 of 10");
                // After hand 6 the match is played out until the end page offers Another Match.
                string end = g.PlayUntil("[button: Another Match!]");
                Assert.Contains("You finished with a net of", end);
                g.Do("click main menu");
                g.Do("click lobby and new match setup");
                g.RunUntil("[button: New Match]");
                g.Do("click new match");
                string casino = g.RunUntil("Around The Casino");   // the series' messages before the selector
                Assert.Contains("You have finished 1 match and won", casino);
                g.Do("click continue");
                g.RunUntil("New Match Setup");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void NewsAndCongratulations()
        {
            using (var g = new JobScreen())
            {
                g.RunUntil("[button: New Match]");
                g.ServerMatch(11, 0, 10);   // after a finished match, New Match first shows the news
                g.Do("click new match");
                string news = g.RunUntil("Watch Your Teammate In Action...");
                Account mate = g.Server.mate, other = g.Server.other;
                Assert.Contains(mate.firstName + " " + mate.lastName + " won", news);
                Assert.Contains(other.firstName + " " + other.lastName, news);
                g.Do("click news button#2");   // congratulate
                // Read at once after the click: the button must show as disabled before any reply
                // arrives.
                Assert.Contains("[button: News Button (disabled)]", g.Screen);
                g.RunUntil(s => g.Player.events.ToArray().Any(e => (string)e["call"] == "/ws/1/congratulate"), "the congratulation at the server");
                g.Do("click news button#1");   // watch the teammate's hand, with commentary
                string replay = g.RunUntil("Commentator");
                Assert.Contains("Replay", replay);
                Assert.Contains("Here is " + mate.firstName + " " + mate.lastName, replay);
                g.Do("click close");
                g.RunUntil("Watch Your Teammate In Action...");
                g.AssertNoErrors();
            }
        }

        [Fact]
        public void FacebookFlows()
        {
            using (var g = new JobScreen())
            {
                // Connect from the main menu: the server learns the player's Facebook id.
                g.RunUntil("[button: Main Menu]");
                g.Do("click main menu");
                // The first click opens a page with Skip Facebook, and the second click uses that
                // page's own connect button. After that the server must hold a Facebook id.
                g.Do("click connect with facebook");
                g.RunUntil("[button: Skip Facebook]");
                g.Do("click connect with facebook");
                g.RunUntil(s => !string.IsNullOrEmpty(g.Player.fbId), "the Facebook id at the server");
                Assert.DoesNotContain("Connect With Facebook", g.RunUntil("[button: Your Account]"));

                // Recruit friends: the Facebook request's invitees go to the server.
                g.Do("click recruit friends");
                g.RunUntil("[button: Invite]");
                g.Do("click invite");
                // The invite is checked as a /ws/1/recruit call among the recorded events, after
                // which the lobby must come back.
                g.RunUntil(s => System.Array.Exists(g.Player.events.ToArray(), e => (string)e["call"] == "/ws/1/recruit"), "the recruit call");
                g.RunUntil("[button: Refresh Lobby]");
                g.Do("click main menu");

                // Share a finished match's result.
                g.ServerMatch(11, 0, 9);
                g.Do("click lobby and new match setup");
                g.RunUntil("[button: Resume Match]");
                g.Do("click resume match");
                g.PlayUntil("[button: Post This One]");
                // #1 picks the first Post This One button; the share must then appear as a
                // /ws/1/doShare call.
                g.Do("click post this one#1");
                g.RunUntil("[button: Refresh Lobby]");
                Assert.Contains(g.Player.events.ToArray(), e => (string)e["call"] == "/ws/1/doShare");

                // Invite friends to a new private match (after the news and casino pages that follow a
                // finished match): the request goes out, nothing to the server.
                g.Do("click new match");
                g.RunUntil("Late Breaking News");
                g.Do("click continue");
                g.RunUntil("Around The Casino");
                g.Do("click continue");
                g.RunUntil("New Match Setup");
                // Private 1 is switched on before continuing; confirm then leads to the Add
                // Friends offer.
                g.Do("toggle private 1 on");
                g.Do("click continue");
                g.RunUntil("[button: Confirm]");
                g.Do("click confirm");
                g.RunUntil("[button: Add Friends]");
                g.Do("click add friends");
                string after = g.RunUntil("[button: Start Playing]");
                // Sending the invite must not raise a system message on the way to Start Playing.
                Assert.DoesNotContain("System Message", after);
                g.AssertNoErrors();
            }
        }
    }
}
