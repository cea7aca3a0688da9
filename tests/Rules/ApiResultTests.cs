// Api's handling of the server's replies (each reply reaches the handler its result code calls for) and
// the request bodies it sends (valid JSON carrying the values as given).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Rules;

/// <summary>
/// Each test gets its own local HttpListener as the server; Dispose closes it and resets the shared
/// cancellation time.
/// </summary>
public class ApiResultTests : IDisposable
{
    /// <summary>
    /// An empty component, needed only to start the Api coroutines on a GameObject.
    /// </summary>
    class Host : MonoBehaviour { }

    readonly HttpListener listener = new HttpListener();
    readonly string server;
    /// <summary>
    /// Serve writes back whatever reply holds when the request arrives, so tests set it before
    /// calling; requestLine and requestBody are written on the server thread and read by the test.
    /// </summary>
    string reply = "{}", requestLine, requestBody;

    public ApiResultTests()
    {
        GameScene.Reset();
        server = GameScene.FreeAddress();
        // HttpListener requires every prefix to end in a slash.
        listener.Prefixes.Add(server + "/");
        listener.Start();
        // The server loop runs on a pool thread, so the test thread stays free to step the engine
        // while it waits.
        Task.Run(() => Serve());
    }

    public void Dispose()
    {
        // Closing makes GetContext throw, which ends the Serve loop.
        listener.Close();
        // The field is static, and the last test sets it a minute ahead; left set, it would drop
        // the replies in other tests.
        SceneMgr.lastCancellationMillis = 0;
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            // Requests are handled one at a time; the request line keeps the method, path and
            // query.
            try { ctx = listener.GetContext(); } catch (Exception) { return; }
            requestLine = ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery;
            requestBody = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            byte[] b = Encoding.UTF8.GetBytes(reply);
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            // Closing the response completes the reply, so the client can read it.
            ctx.Response.Close();
        }
    }

    // Runs Api.Login against the given server; returns after a handler ran or after the wait ran out.
    void Login(string at, Api.SuccessHdlr success, Api.FailureHdlr failure, Func<bool> done)
    {
        GameScene.LoadConfig(at);
        new GameObject("host").AddComponent<Host>().StartCoroutine(Api.Login("a@b.example", "pw", success, failure));
        GameScene.StepUntil(done);
    }

    [Fact]
    public void ResultCodeZeroReachesSuccessWithTheReplyText()
    {
        reply = "{\"resultCode\": 0, \"resultBody\": {\"x\": 1}}";
        string got = null; ErrResult err = null;
        // The success handler gets the whole reply text, not just resultBody.
        Login(server, js => got = js, e => err = e, () => got != null || err != null);
        Assert.Null(err);
        Assert.Equal(reply, got);
        Assert.Equal("POST /ws/1/login?platform=android&rev=1", requestLine);
        Assert.Contains("\"email\": \"a@b.example\"", requestBody);
    }

    [Fact]
    public void ResultCodeMinusOneReachesFailureWithItsMessage()
    {
        // resultBody on failure is an array of errors, each with a code and a message.
        reply = "{\"resultCode\": -1, \"resultBody\": [{\"errCode\": 7, \"errMsg\": \"Unknown login\"}]}";
        bool ok = false; ErrResult err = null;
        Login(server, js => ok = true, e => err = e, () => ok || err != null);
        Assert.False(ok);
        Assert.Equal(-1, err.resultCode);
        Assert.Equal("Unknown login", err.resultBody[0].errMsg);
        Assert.Equal(7, err.resultBody[0].errCode);
    }

    [Theory]
    [InlineData(-2, true)]    // untyped: the caller reads it in its success handler
    [InlineData(5, false)]    // a code that Api does not know
    public void OtherResultCodesReachAHandlerToo(int code, bool toSuccess)
    {
        // These replies have no resultBody at all.
        reply = "{\"resultCode\": " + code + "}";
        string got = null; ErrResult err = null;
        Login(server, js => got = js, e => err = e, () => got != null || err != null);
        // Unknown codes go to the failure handler with the shared networkErr instance, which is
        // why Assert.Same is used.
        if (toSuccess) Assert.Equal(reply, got);
        else Assert.Same(Api.networkErr, err);
    }

    // Runs the call against this test's server; the body it sent, read as JSON.
    JObject Sent(IEnumerator call)
    {
        GameScene.LoadConfig(server);
        // Clearing the body makes the wait below stop on this call's request, not on an earlier
        // one.
        requestBody = null;
        new GameObject("host").AddComponent<Host>().StartCoroutine(call);
        GameScene.StepUntil(() => requestBody != null);
        // Parsing throws if the body is not valid JSON, so the quotes and backslashes in the
        // values must have been escaped.
        return JObject.Parse(requestBody);
    }

    [Fact]
    public void RequestBodiesCarryTheValuesAsGiven()
    {
        Assert.Equal("pa\"ss\\word", (string)Sent(Api.Login("a@b.example", "pa\"ss\\word", Api.nullSuccess))["pwd"]);
        Assert.Equal("Way to go, \"Doc\"!", (string)Sent(Api.Congratulate("9", 1, "Way to go, \"Doc\"!", "m1", Api.nullSuccess))["msg"]);
        // The non-ASCII names must come through as given; the last name argument is an empty
        // string.
        Assert.Equal("José", (string)Sent(Api.FacebookLogin("7", "José", "Ünal", "", Api.nullSuccess))["firstName"]);
        Assert.Equal("s1", (string)Sent(Api.Broadcast(1, "s1", "p1", 0, "Nice hand", Api.nullSuccess))["seriesId"]);
    }

    [Fact]
    public void DecimalsAreSentWithAPointInACommaCulture()
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, which would break the JSON numbers if the current
        // culture were used to format them.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // The finally block restores the culture, so other tests keep the one they expect.
        try
        {
            Assert.Equal(0.5, (double)Sent(Api.ApplySettings(true, true, true, true, true, true, true, true, true, true, true,
                0.5f, Api.nullSuccess))["volume"]);
            // 0.1f widened to double is 0.100000001…, so this is compared to six places.
            Assert.Equal(0.1, (double)Sent(Api.NewMatch(4, 100, "s1", 5, 0.1f, Api.nullSuccess))["casinoPct"], 6);
        }
        finally { CultureInfo.CurrentCulture = before; }
    }

    [Fact]
    public void UnreachableServerGivesTheNetworkError()
    {
        bool ok = false; ErrResult err = null;
        Login(GameScene.NoServer, js => ok = true, e => err = e, () => ok || err != null);
        Assert.False(ok);
        Assert.Same(Api.networkErr, err);
    }

    [Fact]
    public void SuccessHandlerThatThrowsEndsInTheNetworkError()
    {
        reply = "{\"resultCode\": 0}";
        ErrResult err = null;
        // A throw inside the success handler is caught and sent to the failure handler as
        // networkErr.
        Login(server, js => { throw new InvalidOperationException("bad reply"); }, e => err = e, () => err != null);
        Assert.Same(Api.networkErr, err);
    }

    [Fact]
    public void ReplyToACallSentBeforeTheLastCancellationIsDropped()
    {
        reply = "{\"resultCode\": 0}";
        // With the cancellation time a minute ahead, the login sent now counts as sent before the
        // last cancellation.
        SceneMgr.lastCancellationMillis = Utils.NowMillis() + 60000;
        bool called = false;
        // Stops stepping once the request reaches the server, then steps for another 300 ms,
        // leaving time for a reply to reach either handler.
        Login(server, js => called = true, e => called = true, () => requestLine != null);
        DateTime until = DateTime.Now.AddMilliseconds(300);
        GameScene.StepUntil(() => DateTime.Now > until);
        Assert.NotNull(requestLine);
        Assert.False(called);
    }
}
