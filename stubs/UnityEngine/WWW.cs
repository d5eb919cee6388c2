// A plain stand-in for the Unity engine's WWW: reads a local file at once, or fetches an http(s) URL
// in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        volatile bool done;
        public bool isDone => done;
        public string text { get; private set; }
        public string error { get; private set; }
        /// <summary>Keyed in capitals, as Unity gives them.</summary>
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                Task.Run(() => Fetch(url));
                return;
            }
            try { text = File.ReadAllText(url.StartsWith("file://") ? url.Substring(7) : url); }
            catch (Exception e) { error = e.Message; }
            done = true;
        }

        async Task Fetch(string url)
        {
            try
            {
                using HttpResponseMessage response = await client.GetAsync(url);
                foreach (var header in response.Headers.Concat(response.Content.Headers))
                    responseHeaders[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
            finally { done = true; }
        }
    }
}

namespace UnityEngine.Networking
{
    // The game names this namespace only; it uses WWW above.
    internal static class NetworkingNamespace { }
}
