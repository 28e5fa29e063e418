// Stand-in for UnityEngine.Networking (UnityWebRequest doing real HTTP), UnityEngine.SocialPlatforms and UnityEngine.SceneManagement.
using System;
using System.Net.Http;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(data);
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    // The request runs on a worker thread; its result is applied on the frame loop (Engine.Post).
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        HttpContent _content;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool isDone { get; private set; }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest
        {
            url = uri, method = "POST", _content = new FormUrlEncodedContent(formData.fields)
        };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            var req = new HttpRequestMessage(new HttpMethod(method), url) { Content = _content };
            client.SendAsync(req).ContinueWith(async t =>
            {
                string err = null;
                long code = 0;
                byte[] body = null;
                try
                {
                    var resp = t.Result;
                    code = (long)resp.StatusCode;
                    body = await resp.Content.ReadAsByteArrayAsync();
                    if (code >= 400) err = "HTTP/1.1 " + code + " " + resp.ReasonPhrase;
                }
                catch (Exception e)
                {
                    err = (e.InnerException ?? e).Message;
                }
                Engine.Post(() =>
                {
                    responseCode = code;
                    error = err;
                    isNetworkError = code == 0;
                    if (body != null && downloadHandler != null) downloadHandler.data = body;
                    isDone = op.isDone = true;
                });
            });
            return op;
        }

        /// <summary>
        /// Dispose does nothing in this stub, whereas Unity's Dispose releases the request's native
        /// resources.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { string id { get; } }
    public interface ILocalUser : IUserProfile { bool authenticated { get; } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
