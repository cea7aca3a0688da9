using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Globalization;
using JsonFx.Json;

/// <summary>
/// All members are static, so no instance is needed; callers start the returned IEnumerator with
/// StartCoroutine, and callbacks run on the coroutine's thread after the response arrives.
/// </summary>
public class Api
{

    /// <summary>
    /// This callback is invoked upon receipt of a successful (non-error) response, or of an
    /// untyped one (result code -2) that the caller reads itself
    /// </summary>
    public delegate void SuccessHdlr(string js);

    /// <summary>
    /// This callback is invoked upon receipt of an error response from the server
    /// or an error condition encountered in this code.
    ///
    /// When this callback is invoked, it signals that the API call terminates with an error
    /// </summary>
    public delegate void FailureHdlr(ErrResult err);


    /// <summary>
    /// This confirmation succeeds by doing nothing. Sometimes the caller doesn't care about the
    /// response data
    /// </summary>
    public static SuccessHdlr nullSuccess = js => { };

    /// <summary>
    /// This callback is invoked upon successful receipt of an error response from the server. The
    /// caller may or may not care, though often these responses can be safely ignored.
    /// </summary>
    public static FailureHdlr nullFailure = err => { };

    /// <summary>
    /// This callback logs an error message only in response to a failure from the server. 
    /// </summary>
    public static FailureHdlr logFailure = err => { Log.Debug("Logging failure in API call:" + err.resultBody[0].errMsg); };


    /// <summary>
    /// This pseudo-err result is created by us, on the client, when we know our service call
    /// isn't going to succeed. As with true service call failures, this can be handled by
    /// caller's custom code or it can be heeded globally by Utils.MainShellErrHandler. See
    /// that method's doc header for information.
    /// </summary>
    public static ErrResult networkErr = new ErrResult(0, new[]{new ErrBody(0,
            "Sorry, but we ran into an unexpected problem. Please double check that you have a good " +
            "network connection, and we'll do our best to get back on track.\n\n" +
            "If the problem continues, try exiting the game and waiting a few minutes before trying again." +
            "\n\nAnd finally, you can visit support.cardgame.example for additional help.")});



    /// <summary>
    /// Puts together version and platform info for API calls
    /// </summary>
    /// <returns></returns>
    protected static string VersionUrl()
    {
        // Both values are URL-escaped so that a platform or rev containing spaces or '&' cannot
        // split the query string; callers append the result after "?" or "&" in the endpoint URL.
        return "platform=" + WWW.EscapeURL(Config.platform) + "&rev=" + WWW.EscapeURL(Config.rev);
    }


    /// <summary>
    /// Gives an empty header dictionary when contentType is null; any non-null argument adds a
    /// Content-Type header of application/json, whatever string was passed.
    /// </summary>
    private static Dictionary<string,string> headers(string contentType=null)
    {
        Dictionary<string,string> h = new Dictionary<string, string>();
        if (contentType!=null)
        {
            h["Content-Type"] = "application/json";
        }
        return h;
    }


    /// <summary>
    /// Shared response path for every endpoint: it picks exactly one of the two callbacks (or
    /// neither, for a stale request) and owns disposal of the WWW, so callers must not touch the
    /// request object after calling this.
    /// </summary>
    private static void processResult(WWW www, SuccessHdlr success, FailureHdlr failure, long sent, 
            long received, string name)
    {
        // Example: a request sent at 1000 ms with the last cancellation at 1500 ms is dropped
        // here, and neither callback runs; one sent at 2000 ms carries on. The comparison uses the
        // send time captured before the request began, not the arrival time.
        if (sent < SceneMgr.lastCancellationMillis)
        {
            // This call is tossed because it was initiated before the last cancellation
            // The condition doesn't mean the response is bad; we just don't want to let
            // this result goof up the current situation.
            www.Dispose();
            return;
        }

        try
        {
            // Defaulting here means the catch block below can always call failure, even when the
            // caller passed none.
            if (failure == null)
            {
                failure = nullFailure;
            }

            // A transport-level error never reaches JSON parsing; the server text goes only to the
            // log and the caller sees the generic networkErr.
            if (www.error != null)
            {
                Log.Debug(www.error.ToString() + www.text + " on call of " + www.url);
                failure(networkErr);
                return;
            }
            else
            {
                if (Config.debugApiCalls) Log.Debug(www.text);
                // Deserializing into RawResult at first only to read resultCode; the -1 branch
                // parses the same text a second time into the richer ErrResult.
                RawResult rawResult = (RawResult)JsonReader.Deserialize(www.text, typeof(RawResult));
                switch (rawResult.resultCode)
                {
                    case -2:
                        // it can't be processed as a standard API result; the caller must
                        // do that in its success block.
                        Log.Debug("Debugging an untyped failure in API call");
                        // The caller gets the raw response text and must parse it itself, just as
                        // for code 0.
                        success(www.text);
                        break;
                    case -1:
                        // it's an API failure condition that returns an ErrResult
                        ErrResult errResult = (ErrResult)JsonReader.Deserialize(www.text, typeof(ErrResult));
                        // Reads resultBody[0]; an error body with an empty array would throw here,
                        // which the catch below turns into failure(networkErr).
                        Log.Debug("Debugging failure in API call. Msg = " + errResult.resultBody[0].errMsg);
                        failure(errResult);
                        break;
                    case 0:
                        // Only resultCode 0 counts as an ordinary success; the callback receives
                        // the full JSON text to deserialize into whatever result type it expects.
                        success(www.text);
                        break;
                    default:
                        // Any code other than -2, -1 or 0, such as 1 or -3, is treated like a
                        // network error.
                        failure(networkErr);
                        break;
                }
                return;
            }
        }
        catch (Exception ex)
        {
            // Reached by parse failures and by exceptions thrown inside success or failure, so a
            // success callback that throws part-way leads to failure(networkErr) after success
            // already ran. The message is sent to the server log with the flattened exception and
            // the response text.
            Log.DebugServer("Api " + name + " caught exception: " + Utils.FlattenException(ex) + ". www.text="
                        + (www != null && www.text != null ? www.text : "something null"));
            // this catches exceptions from executing the success and
            // failure callbacks
            failure(Api.networkErr);
            return;
        }
        finally
        {
            // this call is guaranteed to run when the function exits,
            // no matter how it exits
            www.Dispose();
        }
    }



    public static IEnumerator Register(Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The body is a fixed object: doubled braces in the format string emit literal { and },
        // and the only placeholder is filled with a constant string.
        string content = string.Format(@"{{ ""rights"": [""playhc""], ""uuid"": ""{0}"" }}", "uuid not used anymore");
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        // The send time is taken before the request starts, so processResult compares the true
        // start of this call with the last cancellation.
        long sent = Utils.NowMillis();
        // Passing postBytes makes WWW issue a POST; the version parameters follow "?" because this
        // URL has no other query arguments.
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/register2?{0}", VersionUrl()), 
            postBytes, headers(contentType: "application/json"));
        // Yielding the WWW suspends the coroutine until the download finishes; the isDone check
        // skips the wait if it has already completed.
        if (!www.isDone) yield return www;
        processResult(www, success, failure, sent, Utils.NowMillis(), "register");    
    }


    public static IEnumerator Login(string email, string password,
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // JsonWriter.Serialize returns each string as a quoted, escaped JSON literal, which is why
        // the template has no quotes around {0} and {1}; UTF-8 encoding keeps any non-ASCII
        // characters in the credentials intact.
        string content = string.Format(@"{{ ""email"": {0}, ""pwd"": {1} }}", JsonWriter.Serialize(email),
            JsonWriter.Serialize(password));
        byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/login?{0}", VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;
        processResult(www, success, failure, sent, Utils.NowMillis(), "login");
    }


    public static IEnumerator FacebookLogin(string fbId, string firstName, string lastName, string gender,
            Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // These values are placed between literal quotes without JSON escaping, and the body is
        // UTF-8 encoded so that non-ASCII names survive.
        string content = string.Format(@"{{ ""fbId"": ""{0}"", ""firstName"": ""{1}"",  ""lastName"": ""{2}"", ""gender"": ""{3}"" }}",
            fbId, firstName, lastName, gender);
        byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(content);

        long sent = Utils.NowMillis();
        // Unlike register and login, this call already carries the user's token from
        // User.GetTokenUrl along with the version parameters.
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/facebookLogin?game=hc&{0}&{1}", User.GetTokenUrl(),
            VersionUrl()), postBytes, headers("application/json"));
        if (!www.isDone) yield return www;
        processResult(www, success, failure, sent, Utils.NowMillis(), "facebookLogin");
    }


    public static IEnumerator Init(Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Sends the same fixed uuid placeholder as Register, but to the init endpoint.
        string content = string.Format(@"{{ ""uuid"": ""{0}"" }}", "uuid not used anymore");
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/init?game=hc&{0}", VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;
        processResult(www, success, failure, sent, Utils.NowMillis(), "init");    
    }


    public static IEnumerator UserState(string userId, bool forNewMatch,
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // bool.ToString gives "True"/"False", so ToLower turns it into the JSON literals
        // true/false; forNewMatch is sent unquoted.
        string content = string.Format(@"{{ ""userId"": ""{0}"", ""forNewMatch"": {1} }}",
                userId, forNewMatch.ToString().ToLower());
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/userState?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
                "userState");
    }


    public static IEnumerator Lobby(Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        string content = string.Format(@"{{}}");
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        // The lobby is the only endpoint here on the /ws/2/ path; the rest use /ws/1/.
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/2/lobby?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(), "lobby");
    }


    public static IEnumerator GetSettings(Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The settings endpoint is shared with ApplySettings; an empty object body here is what
        // separates reading the settings from writing them.
        string content = string.Format(@"{{}}");
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/settings?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www,success,failure,sent,Utils.NowMillis(),
            "settings (get)");
    }


    public static IEnumerator ApplySettings(bool mvmt, bool speech, bool peek, bool guess, bool split, bool side,
        bool emotions, bool effects, bool chatter, bool sound, bool crowd, float volume,
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Every bool is lowercased into a JSON literal, and InvariantCulture makes the "g" format
        // of volume use a '.' decimal separator, so 0.5f is written as 0.5 in any locale rather
        // than 0,5.
        string content = string.Format(CultureInfo.InvariantCulture,
@"{{ ""movement"": {0}, ""speech"": {1}, ""peek"": {2}, ""guess"": {3}, ""split"": {4}, ""side"": {5}, ""emotions"": {6}, ""effects"": {7}, ""chatter"": {8}, ""sound"": {9}, ""crowd"": {10}, 
""volume"": {11:g} }}", mvmt.ToString().ToLower(), speech.ToString().ToLower(), peek.ToString().ToLower(),
        guess.ToString().ToLower(), split.ToString().ToLower(), side.ToString().ToLower(),
        emotions.ToString().ToLower(), effects.ToString().ToLower(), chatter.ToString().ToLower(), 
        sound.ToString().ToLower(), crowd.ToString().ToLower(), volume);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/settings?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www,success,failure,sent,Utils.NowMillis(),
            "settings (apply)");
    }


    public static IEnumerator Account(Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Empty object body; the user is identified only by the token in the query string.
        string content = string.Format(@"{{}}");
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/account?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www,success,failure,sent,Utils.NowMillis(),
            "account");
    }

    public static IEnumerator StartSeries(string playerId, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // playerId is inserted between quotes without escaping, so it is expected to contain no
        // quote or backslash characters.
        string content = string.Format(@"{{ ""playerId"": ""{0}"" }}", playerId);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/startSeries?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www,success,failure,sent,Utils.NowMillis(),
            "startSeries");
    }


    public static IEnumerator NewMatch(int matchType, int price, string seriesId, int casinoFee, float casinoPct,
            Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The OneSignal id lookup is started before the match request, and any exception it throws
        // is only logged to the server so that starting a match still goes ahead.
        try
        {
            OneSignal.GetIdsAvailable(OneSignalHandler.IdsAvailable);                
        }
        catch (Exception e)
        {
            Log.ErrorServer("Error from OneSignal.GetIdsAvailable: " + e.Message);
        }

        // InvariantCulture keeps casinoPct's decimal separator a '.', so the float stays a valid
        // JSON number; the integer fields and the quoted seriesId are not affected by culture.
        string content = string.Format(CultureInfo.InvariantCulture, @"{{ ""matchTypeId"": {0}, ""price"": {1}, ""seriesId"": ""{2}"", ""casinoFee"": {3}, ""casinoPct"": {4} }}",
            matchType, price, seriesId, casinoFee, casinoPct);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();

        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/newMatch?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www,success,failure,sent,Utils.NowMillis(),
            "newMatch");
    }


    public static IEnumerator GetSeries(string playerId, bool isVirgin, bool camplay, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Both flags are sent as lowercase JSON booleans next to the quoted playerId.
        string content = string.Format(@"{{ ""playerId"": ""{0}"", ""isVirgin"": {1}, ""camplay"": {2} }}",
            playerId, isVirgin.ToString().ToLower(), camplay.ToString().ToLower());
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/getSeries?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www,success,failure,sent,Utils.NowMillis(),
            "getSeries");
    }


    public static IEnumerator NextHand(string playerId, string time, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The time value is passed through as an opaque quoted string; this coroutine does not
        // parse or check it.
        string content = string.Format(@"{{ ""playerId"": ""{0}"", ""time"": ""{1}"" }}", playerId, time);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        // The client-side name is NextHand, but the server endpoint and the logged call name are
        // nextCycle.
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/nextCycle?game=hc&{0}&{1}", User.GetTokenUrl(),
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "nextCycle");
    }

    public static IEnumerator ReplayHand(ReplayId id, int commentate, 
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The replay is identified by the three fields of ReplayId; cycleNum and commentate are
        // sent as unquoted integers.
        string content = string.Format(@"{{ ""playerId"": ""{0}"", ""seriesId"": ""{1}"", ""cycleNum"": {2}, ""commentate"": {3} }}",
                id.playerId, id.seriesId, id.cycleNum, commentate);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/replayCycle?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()), 
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "replayCycle");
    }


	public static IEnumerator PlayHand(string playerId, string time, string choice, int baseAmt, int addlAmt,
            Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Besides the caller's arguments, the body captures the static DecisionMgr.bbShown and
        // saShown flags as they stand when this coroutine begins, lowercased into JSON booleans.
        string content = string.Format(
@"{{ ""playerId"": ""{0}"", ""time"": ""{1}"", ""choice"": ""{2}"",
""baseAmt"": {3}, ""addlAmt"": {4}, ""bbShown"": {5}, ""saShown"": {6} }}", playerId, time, choice, baseAmt, addlAmt,
        DecisionMgr.bbShown.ToString().ToLower(), DecisionMgr.saShown.ToString().ToLower());
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();

        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/playCycle?game=hc&{0}&{1}", User.GetTokenUrl(), 
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "playCycle");
    }


    public static IEnumerator DoSideAction(string playerId, string time, int seat, int code, string desc, int userSpent, int userWon,
            Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The side action goes in as a nested object under "sideAction", and the top-level choice
        // is always the fixed string "sideAction"; the doubled braces in the template produce both
        // object levels.
        string content = string.Format(
@"{{ ""playerId"": ""{0}"", ""time"": ""{1}"", ""seat"": {2}, ""choice"": ""sideAction"", ""sideAction"": {{
""code"": {3}, ""desc"": ""{4}"", ""userSpent"": {5}, ""userWon"": {6} }} }}", playerId, time, seat, code, desc, userSpent, userWon);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();

        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/doSideAction?game=hc&{0}&{1}", User.GetTokenUrl(), 
                VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "playCycle");
    }


    public static IEnumerator MatchHistory(string playerId, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Single-field body; the history returned depends on the playerId and the token.
        string content = string.Format(@"{{ ""playerId"": ""{0}"" }}", playerId);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();

        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/matchHistory?game=hc&{0}&{1}", User.GetTokenUrl(),
            VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "matchHistory");
    }

    public static IEnumerator News(Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // The body carries one placeholder field and no real parameters.
        string content = string.Format(@"{{ ""dummy"": ""{0}""}}", "nothing");
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();

        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/news?game=hc&{0}&{1}", User.GetTokenUrl(),
            VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "news");
    }

    public static IEnumerator Interstitial(string playerId, string time, 
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Same body shape as NextHand, with playerId and time, but sent to the interstitial
        // endpoint.
        string content = string.Format(@"{{ ""playerId"": ""{0}"", ""time"": ""{1}"" }}", playerId, time);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/interstitial?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()), 
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "interstitial");
    }

    public static IEnumerator Congratulate(string forUserId, int supportForTeamId, string msg, string aboutMsgId, 
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // msg goes through JsonWriter.Serialize, which quotes and escapes it, so user text with
        // quotes or non-ASCII characters stays valid JSON; UTF-8 encoding keeps those characters,
        // while the other fields are inserted raw.
        string content = string.Format(@"{{ ""forUserId"": ""{0}"", ""supportForTeamId"" : {1}, ""msg"": {2}, ""aboutMsgId"": ""{3}"" }}",
                forUserId, supportForTeamId, JsonWriter.Serialize(msg), aboutMsgId);
        byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/congratulate?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "congratulate");
    }

    public static IEnumerator DoShare(int shareId, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // shareId is the only field and is sent as an unquoted number.
        string content = string.Format(@"{{ ""shareId"": {0} }}", shareId);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/doShare?game=hc&{0}&{1}",
                User.GetTokenUrl(), VersionUrl()),
                postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
                "doShare");    
    }

    public static IEnumerator Recruit(Invitee[] invitees, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Builds a JSON array by hand, adding a comma before every element except the first; for
        // example, two invitees give [{...},{...}] and an empty array gives [].
        string inviteeBlock = "[";
        for (int x=0; x<invitees.Length; x++)
        {
            Invitee i = invitees[x];
            if (x > 0) inviteeBlock += ",";
            inviteeBlock += string.Format(@"{{ ""uid"": ""{0}"", ""fbId"": ""{1}"", ""fbRequestId"": ""{2}"", ""email"": ""{3}"" }}",
                    i.uid, i.fbId, i.fbRequestId, i.email);
        }
        inviteeBlock += "]";
        // The array is wrapped in an object beside a fixed placeholder field, so the body is never
        // a bare array.
        string content = string.Format(@"{{ ""dummy"": ""xxx"", ""invitees"": {0} }}", inviteeBlock);

        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/recruit?game=hc&{0}&{1}",
                User.GetTokenUrl(), VersionUrl()),
                postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "recruit");
    }

    // Game credit store purchase
    public static IEnumerator Store(string sku, int numCredits, int numCoins, double localPricePaid, string currencySymbol,
            Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // localPricePaid is formatted with the current culture, since no IFormatProvider is
        // passed, and currencySymbol is inserted between quotes before ASCII encoding.
        string content = string.Format(@"{{ ""sku"": ""{0}"", ""numCredits"" : {1}, ""numCoins"" : {2}, ""localPricePaid"": {3}, ""currencySymbol"": ""{4}"" }}",
                sku, numCredits, numCoins, localPricePaid, currencySymbol);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/store?game=hc&{0}&{1}",
                User.GetTokenUrl(), VersionUrl()),
                postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "store");
    }

    public static IEnumerator SimpleEvent(int code, int value, 
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Same event endpoint as MsgEvent; a simple event is a code and value with no msgId field.
        string content = string.Format(@"{{ ""code"": {0}, ""value"" : {1} }}",
                code, value);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/event?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "event (simple)");
    }

    public static IEnumerator MsgEvent(int code, int value, int msgId,
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Adds msgId to the code and value and posts to the same event endpoint; the name passed
        // to processResult sets the two apart in logs.
        string content = string.Format(@"{{ ""code"": {0}, ""value"" : {1}, ""msgId"" : {2} }}",
                code, value, msgId);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/event?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "event (msg)");
    }

    public static IEnumerator LogMsg(int severity, string msg, 
        Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // msg is URL-escaped before going inside quotes, so quotes and non-ASCII characters become
        // percent sequences and the body stays ASCII-safe; the server receives the escaped form.
        string content = string.Format(@"{{ ""severity"": {0}, ""msg"" : ""{1}"" }}",
                severity, WWW.EscapeURL(msg));
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/log?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "log");
    }


    public static IEnumerator Broadcast(int action, string seriesId, string playerId, int cycleNum,
            string comment, Api.SuccessHdlr success, Api.FailureHdlr failure = null)
    {
        // Every string argument, comment included, is inserted between quotes without escaping;
        // action and cycleNum are unquoted numbers.
        string content = string.Format(@"{{ ""action"": {0}, ""seriesId"" : ""{1}"", ""playerId"" : ""{2}"", ""cycleNum"": {3}, ""comment"": ""{4}"" }}",
                action, seriesId, playerId, cycleNum, comment);
        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/broadcast?game=hc&{0}&{1}",
            User.GetTokenUrl(), VersionUrl()),
            postBytes, headers("application/json"));
        if (!www.isDone) yield return www;

        processResult(www, success, failure, sent, Utils.NowMillis(),
            "broadcast");
    }

    /// <summary>
    /// failure comes before the params array, so it has no default value, and any number of
    /// key/value pairs may follow.
    /// </summary>
    public static IEnumerator Attributes(Api.SuccessHdlr success, Api.FailureHdlr failure, params AttrPair[] pairs)
    {
        string attrsBlock = "[";
        // secondPass becomes true after the first pair, so each later pair gets a comma before it;
        // zero pairs give {"pairs": []}.
        bool secondPass = false;
        foreach (AttrPair ap in pairs)
        {
            if (secondPass) attrsBlock += ",";
            // Each pair is written as an object with both key and value quoted as JSON strings.
            attrsBlock += @"{ ""key"": """ + ap.key + @""",""value"":""" + ap.value + @"""}";
            secondPass = true;
        }

        attrsBlock += "]";
        string content = string.Format(@"{{ ""pairs"": {0} }}",attrsBlock);

        byte[] postBytes = System.Text.Encoding.ASCII.GetBytes(content);

        long sent = Utils.NowMillis();
        WWW www = new WWW(string.Format(Config.serverAddress + "/ws/1/attributes?game=hc&{0}&{1}",
                User.GetTokenUrl(), VersionUrl()),
                postBytes, headers("application/json"));
        // Only waits for the request to finish; this coroutine does not call processResult, so
        // neither callback is run here.
        if (!www.isDone) yield return www;
    }



}

/// <summary>
/// This class wraps a sequence of mecsprite animations that should be followed
/// sequentially or simultaneously.
/// </summary>
public class AnimSeq
{
    /// <summary>
    /// This is Animator trigger variable that sequences/determines the animation.
    /// </summary>
    [UnityEngine.SerializeField]
    public string animationName;

    /// <summary>
    /// Frame sequences for this animation; SerializeField keeps them editable in the Unity
    /// Inspector and stored with the asset.
    /// </summary>
    [UnityEngine.SerializeField]
    public FrameSeq[] frameSeqs;

    /// <summary>
    /// Emotion names kept with the sequence as serialized data for the rest of the program to read.
    /// </summary>
    [UnityEngine.SerializeField]
    public string[] emotions;

    /// <summary>
    /// If this field is zero, the AnimSeq will never get chosen unless it is tagged
    /// true for "guarantee".  If nonzero, this field determines whether the AnimSeq is
    /// included in the options to be randomly selected.
    /// </summary>
    [UnityEngine.SerializeField]
    public float choosePct = 1.0f;

}
