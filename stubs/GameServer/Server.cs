// Stand-in for the game's web server: answers the paths the game calls, on the loopback address only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;

namespace GameServer
{
    // Each request is answered by the last segment of its path, whatever comes before it. The
    // server keeps what it is sent in memory: each id's uploaded account and grid, the chips
    // awarded to each player name (granted by the server's operator, Grant) and the votes for the choices
    // listed in GameServer/VotingChoices.txt beside the assembly. The form field Message, a time
    // token, is not checked.
    public class Server
    {
        private const string ChoicesFile = "GameServer/VotingChoices.txt";
        private const string VotingVersion = "1";

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly Dictionary<string, Casino> m_Casinos = new Dictionary<string, Casino>();
        private static readonly Dictionary<string, int> s_Awards = new Dictionary<string, int>();
        private readonly List<string> m_Choices = new List<string>();
        private readonly Dictionary<string, int> m_Votes = new Dictionary<string, int>();

        public Server(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            m_Listener.Prefixes.Add(BaseUrl + "/");

            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, ChoicesFile)))
            {
                string choice = line.Trim();
                if (choice.Length > 0 && !m_Votes.ContainsKey(choice))
                {
                    m_Choices.Add(choice);
                    m_Votes[choice] = 0;
                }
            }
        }

        public string BaseUrl { get; private set; }

        /// <summary>The operator's award: the player's next award check is answered with these chips, once.</summary>
        public static void Grant(string playerName, int chips)
        {
            lock (s_Awards)
            {
                s_Awards[playerName] = chips;
            }
        }

        public void Start()
        {
            m_Listener.Start();
            Task.Run(Listen);
        }

        public void Stop()
        {
            m_Listener.Stop();
        }

        // Requests are answered one at a time, so the stored data needs no lock.
        private async Task Listen()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await m_Listener.GetContextAsync();
                }
                catch (Exception) when (!m_Listener.IsListening)
                {
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (HttpListenerException)
                {
                    // The client left before the answer was written.
                }
                catch (IOException)
                {
                    // The client left before the answer was written.
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                reply = Route(context.Request);
            }
            catch (Exception e)
            {
                reply = new Reply(500, e.Message);
            }

            byte[] body = Encoding.UTF8.GetBytes(reply.Text);
            HttpListenerResponse response = context.Response;
            response.StatusCode = reply.Status;
            response.ContentType = reply.ContentType + "; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private Reply Route(HttpListenerRequest request)
        {
            string[] segments = request.Url.Segments;
            string page = segments[segments.Length - 1];
            NameValueCollection form = ReadForm(request);

            switch (page)
            {
                case "CheckTime.php":
                    return new Reply(DateTime.Now.ToString("d/M/yyyy H:mm:ss", CultureInfo.InvariantCulture));
                case "UpdateAllSecure.php":
                    return UpdateCasino(form);
                case "PopulateDataSecure.php":
                    return OtherCasinos(form);
                case "Award.php":
                    return Award(form);
                case "VotingChoices.xml":
                    return VotingChoices();
                case "VotingUpdates.php":
                    return Vote(form);
                default:
                    return new Reply(404, "Not found: " + request.Url.AbsolutePath);
            }
        }

        // POST id, account, grid: stores the casino of that id.
        private Reply UpdateCasino(NameValueCollection form)
        {
            Reply missing = MissingField(form, "id", "account", "grid");
            if (missing != null)
            {
                return missing;
            }

            m_Casinos[form["id"]] = new Casino(form["account"], form["grid"]);
            return new Reply("Updated");
        }

        // POST id: the casinos of every other id, each as "<account>@<grid>&".
        private Reply OtherCasinos(NameValueCollection form)
        {
            Reply missing = MissingField(form, "id");
            if (missing != null)
            {
                return missing;
            }

            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, Casino> entry in m_Casinos)
            {
                if (entry.Key != form["id"])
                {
                    text.Append(entry.Value.Account).Append('@').Append(entry.Value.Grid).Append('&');
                }
            }

            return new Reply(text.ToString());
        }

        // POST Name: the chips awarded to that player, paid once; "0" when there are none.
        private Reply Award(NameValueCollection form)
        {
            Reply missing = MissingField(form, "Name");
            if (missing != null)
            {
                return missing;
            }

            int amount;
            lock (s_Awards)
            {
                s_Awards.Remove(form["Name"], out amount);
            }

            return new Reply(amount.ToString(CultureInfo.InvariantCulture));
        }

        // GET: the choices and their votes.
        private Reply VotingChoices()
        {
            XElement voting = new XElement("Voting", new XElement("Version", new XAttribute("Number", VotingVersion)));
            foreach (string choice in m_Choices)
            {
                voting.Add(new XElement("Choice", new XAttribute("Data", choice), new XAttribute("Voted", m_Votes[choice])));
            }

            return new Reply(200, voting.ToString(), "text/xml");
        }

        // POST Index: one vote for the choice with that text.
        private Reply Vote(NameValueCollection form)
        {
            Reply missing = MissingField(form, "Index");
            if (missing != null)
            {
                return missing;
            }

            string choice = form["Index"];
            if (!m_Votes.ContainsKey(choice))
            {
                return new Reply(400, "Unknown choice: " + choice);
            }

            m_Votes[choice]++;
            return new Reply("Voted");
        }

        private static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            if (!request.HasEntityBody)
            {
                return new NameValueCollection();
            }

            using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding))
            {
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
            }
        }

        // A 400 reply naming the first field the form lacks, or null when it has them all.
        private static Reply MissingField(NameValueCollection form, params string[] names)
        {
            foreach (string name in names)
            {
                if (form[name] == null)
                {
                    return new Reply(400, "Missing field: " + name);
                }
            }

            return null;
        }

        private class Casino
        {
            public Casino(string account, string grid)
            {
                Account = account;
                Grid = grid;
            }

            public string Account { get; private set; }

            public string Grid { get; private set; }
        }

        private class Reply
        {
            public Reply(string text) : this(200, text, "text/plain")
            {
            }

            public Reply(int status, string text) : this(status, text, "text/plain")
            {
            }

            public Reply(int status, string text, string contentType)
            {
                Status = status;
                Text = text;
                ContentType = contentType;
            }

            public int Status { get; private set; }

            public string Text { get; private set; }

            public string ContentType { get; private set; }
        }
    }
}
