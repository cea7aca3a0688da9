// Stand-in for Unity's legacy UnityEngine.WWW (engine not available here): the real HTTP call, made
// with HttpClient as soon as the object is built (GET, or POST with the body and headers given). This
// machine has no network beyond itself, so an address off it fails at once, as an offline device does.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        byte[] body = new byte[0];
        string err;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) req.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (var h in headers)
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            Send(req);
        }

        async void Send(HttpRequestMessage req)
        {
            try
            {
                if (!req.RequestUri.IsLoopback) throw new HttpRequestException("Cannot resolve destination host");
                using (var resp = await client.SendAsync(req, cancel.Token).ConfigureAwait(false))
                {
                    body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception ex) { err = ex.Message; }
            done = true;
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return body; } }
        public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }
        public Texture2D texture { get { return new Texture2D { name = url, data = body }; } }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        public void Dispose() { if (!done) cancel.Cancel(); }
    }
}
