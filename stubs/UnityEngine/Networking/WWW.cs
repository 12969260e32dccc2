// Stand-in for UnityEngine.WWW (the legacy web request): real HTTP, run off the player loop.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    // GET for a bare URL, a form-urlencoded POST with a form. The request starts at construction
    // on the thread pool; `yield return www` waits until it is done. When the setting
    // CASINO_SERVER is set, its scheme, host and port replace those of every URL.
    public class WWW : CustomYieldInstruction, IPendingRequest
    {
        private const string ServerSetting = "CASINO_SERVER";

        private static readonly HttpClient s_Client = new HttpClient();

        private volatile bool m_IsDone;
        private Task m_Request;

        public WWW(string url)
        {
            Start(new HttpRequestMessage(HttpMethod.Get, Redirect(url)));
        }

        public WWW(string url, WWWForm form)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Redirect(url));
            request.Content = new FormUrlEncodedContent(form.fields);
            Start(request);
        }

        // The body of the reply; "" until done and after a failure.
        public string text { get; private set; } = "";

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public override bool keepWaiting
        {
            get { return !m_IsDone; }
        }

        private static Uri Redirect(string url)
        {
            string server = Environment.GetEnvironmentVariable(ServerSetting);
            if (string.IsNullOrEmpty(server))
            {
                return new Uri(url);
            }

            Uri target = new Uri(server);
            UriBuilder builder = new UriBuilder(url);
            builder.Scheme = target.Scheme;
            builder.Host = target.Host;
            builder.Port = target.Port;
            return builder.Uri;
        }

        private void Start(HttpRequestMessage request)
        {
            m_Request = Task.Run(() => Send(request));
        }

        // A coroutine that waits on this request gets its reply within the frame: no frame here
        // takes real time, so a reply would otherwise always come many frames late.
        void IPendingRequest.WaitUntilDone()
        {
            m_Request.Wait(TimeSpan.FromSeconds(10));
        }

        private async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (request)
                using (HttpResponseMessage response = await s_Client.SendAsync(request))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        text = body;
                    }
                }
            }
            catch (Exception)
            {
                // A failed request leaves the text empty, as the game expects.
            }
            finally
            {
                m_IsDone = true;
            }
        }
    }
}
