// Stand-in for the Facebook SDK for Unity 7.x (Facebook.Unity: FB, AccessToken, the result interfaces):
// a local sign-in stand-in, no network. Log-in gives a local stand-in user (id and names from this
// machine's user name), signed in when the log-in answers; each call answers its callback on a later frame with a result built from the
// call's own arguments. Calls before FB.Init throw, as the SDK does.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIns;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface IGraphResult : IResult { }
    public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
    public interface IAppRequestResult : IResult { string RequestID { get; } IEnumerable<string> To { get; } }
    public interface IShareResult : IResult { string PostId { get; } }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string TokenString { get; internal set; }
        public string UserId { get; internal set; }
        public IEnumerable<string> Permissions { get; internal set; }
        public DateTime ExpirationTime { get; internal set; }
    }

    internal class Result : IAppRequestResult, IShareResult, IGraphResult, ILoginResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get { return ResultDictionary == null ? null : Newtonsoft.Json.JsonConvert.SerializeObject(ResultDictionary); } }
        public AccessToken AccessToken { get; set; }
        public string RequestID { get { return Get("request"); } }
        public IEnumerable<string> To { get { object to; return ResultDictionary != null && ResultDictionary.TryGetValue("to", out to) ? (IEnumerable<string>)to : null; } }
        public string PostId { get { return Get("postId"); } }
        string Get(string key) { object v; return ResultDictionary != null && ResultDictionary.TryGetValue(key, out v) ? (string)v : null; }
    }

    public static class FB
    {
        static long requestCount;
        static bool initCalled;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        /// <summary>The stand-in user's id: stable for this machine's user name.</summary>
        static string StandInUserId
        {
            get
            {
                ulong h = 14695981039346656037UL;   // FNV-1a, stable across runs
                foreach (char c in Environment.UserName) { h ^= c; h *= 1099511628211UL; }
                return (100000000000000UL + h % 900000000000000UL).ToString();
            }
        }

        /// <summary>
        /// onHideUnity and authResponse are ignored in this stub, unlike the SDK, which can call
        /// onHideUnity when a Facebook view covers the game.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            initCalled = true;
            ServiceCallbacks.Later(() => { IsInitialized = true; if (onInitComplete != null) onInitComplete(); });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            Ready();
            var token = new AccessToken {
                UserId = StandInUserId, TokenString = "standin-" + Guid.NewGuid().ToString("N"),
                Permissions = (permissions ?? new[] { "public_profile" }).ToList(), ExpirationTime = DateTime.UtcNow.AddDays(60)
            };
            var result = new Result { AccessToken = token, ResultDictionary = new Dictionary<string, object> {
                { "user_id", token.UserId }, { "access_token", token.TokenString }, { "permissions", string.Join(",", token.Permissions) } } };
            ServiceCallbacks.Later(() => { AccessToken.CurrentAccessToken = token; if (callback != null) callback(result); });
        }

        public static void LogOut() { AccessToken.CurrentAccessToken = null; }

        /// <summary>Graph calls: "/me" (or the user's id) with ?fields=..., and "/{id}/picture" with width, height.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            // formData is ignored here. Any method other than GET, or any path other than the
            // user's own profile or a picture, gives an error result, unlike the SDK, which sends
            // the request to the Graph API.
            Ready();
            var result = new Result();
            string[] parts = query.Split(new[] { '?' }, 2);
            string[] path = parts[0].Trim('/').Split('/');
            var args = new Dictionary<string, string>();
            if (parts.Length > 1)
                foreach (string kv in parts[1].Split('&')) { string[] p = kv.Split(new[] { '=' }, 2); args[p[0]] = p.Length > 1 ? Uri.UnescapeDataString(p[1]) : ""; }
            string id = path[0] == "me" && IsLoggedIn ? AccessToken.CurrentAccessToken.UserId : path[0];
            if (!IsLoggedIn) result.Error = "An active access token must be used to query information about the current user.";
            else if (method != HttpMethod.GET) result.Error = "Unsupported " + method + " request: " + parts[0];
            else if (path.Length == 1 && id == AccessToken.CurrentAccessToken.UserId)
            {
                string first = Environment.UserName, last = "Stand-in";
                var profile = new Dictionary<string, object> { { "id", id }, { "first_name", first }, { "last_name", last },
                    { "name", first + " " + last }, { "gender", "" } };
                string fields;
                result.ResultDictionary = args.TryGetValue("fields", out fields)
                    ? profile.Where(p => p.Key == "id" || fields.Split(',').Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value)
                    : profile;
            }
            else if (path.Length == 2 && path[1] == "picture")
            {
                string w, h;
                result.ResultDictionary = new Dictionary<string, object> { { "data", new Dictionary<string, object> {
                    { "url", "" }, { "is_silhouette", true },
                    { "width", args.TryGetValue("width", out w) ? int.Parse(w) : 50 }, { "height", args.TryGetValue("height", out h) ? int.Parse(h) : 50 } } } };
            }
            else result.Error = "Unknown path components: " + parts[0];
            Answer(callback, result);
        }

        /// <summary>The request dialog sends to the ids given, else to the stand-in user's friends, less the excluded ones.</summary>
        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            // No dialog is shown here: message, filters, data and title are ignored, and the
            // result is never Cancelled. In the SDK, the user picks recipients in a dialog and may
            // close it.
            Ready();
            var result = new Result();
            if (!IsLoggedIn) result.Error = "Not logged in";
            else
            {
                ulong me = ulong.Parse(AccessToken.CurrentAccessToken.UserId);
                var chosen = (to ?? new[] { (me + 1).ToString(), (me + 2).ToString() })
                    .Except(excludeIds ?? new string[0]).Take(maxRecipients ?? int.MaxValue).ToList();
                result.ResultDictionary = new Dictionary<string, object> {
                    { "request", (1000000000000000 + ++requestCount).ToString() }, { "to", chosen } };
            }
            Answer(callback, result);
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "",
            Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            // Only the callback is used, and the result is never Cancelled. In the SDK, a share
            // dialog lets the user post or cancel.
            Ready();
            var result = new Result();
            if (!IsLoggedIn) result.Error = "Not logged in";
            else result.ResultDictionary = new Dictionary<string, object> {
                { "postId", AccessToken.CurrentAccessToken.UserId + "_" + (++requestCount) } };
            Answer(callback, result);
        }

        static void Ready()
        {
            if (!initCalled) throw new InvalidOperationException("Facebook object is not yet loaded.  Did you call FB.Init()?");
        }

        static void Answer<T>(FacebookDelegate<T> callback, T result) where T : IResult
        {
            if (callback != null) ServiceCallbacks.Later(() => callback(result));
        }
    }
}
