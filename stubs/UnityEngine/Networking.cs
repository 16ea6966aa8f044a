// Stand-in for Unity's web request (UnityEngine.Networking): a real HTTP GET through .NET's HttpClient.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly string url;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }

        // The request is done before this returns; the coroutine that yields it goes on next frame.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                downloadHandler.text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (AggregateException e)
            {
                error = e.InnerException.Message;
            }
            return new UnityWebRequestAsyncOperation();
        }
    }

    public class DownloadHandler
    {
        public string text;
    }

    public class UnityWebRequestAsyncOperation { }
}
