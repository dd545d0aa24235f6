// Stands in for the help desk's help-center API: a small HTTP server on 127.0.0.1 that answers
// .../api/v2/help_center/<locale>/categories.json, categories/<id>/sections.json and
// sections/<id>/articles.json from its content file, and 404 for a locale or id it does not hold.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;

namespace HelpDesk
{
    public class HelpDeskServer : IDisposable
    {
        private static readonly Regex PathPattern = new Regex(@"/api/v2/help_center/([^/]+)/(categories\.json|categories/(\d+)/sections\.json|sections/(\d+)/articles\.json)$");

        private readonly JsonNode _content;
        private readonly HttpListener _listener = new HttpListener();

        public HelpDeskServer(string contentFile)
        {
            _content = JsonNode.Parse(File.ReadAllText(contentFile));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static string DefaultContentFile
        {
            get { return Path.Combine(AppContext.BaseDirectory, "content.json"); }
        }

        public int Port { get; private set; }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var answer = Answer(context.Request.Url.AbsolutePath);
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.ContentType = "application/json";
                var body = Encoding.UTF8.GetBytes(answer ?? "{\"error\":\"RecordNotFound\"}");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Answer(string path)
        {
            var match = PathPattern.Match(path);
            var locale = match.Success ? _content[match.Groups[1].Value] : null;
            if (locale == null)
            {
                return null;
            }
            if (match.Groups[3].Success)
            {
                return Children(locale, "categories", match.Groups[3].Value, "sections", "category_id");
            }
            if (match.Groups[4].Success)
            {
                return Children(locale, "sections", match.Groups[4].Value, "articles", "section_id");
            }
            // Each answer here holds the whole list under one key; the real help-center API pages
            // its lists and adds paging fields such as count and next_page, which this stub never
            // sends.
            return new JsonObject { ["categories"] = locale["categories"].DeepClone() }.ToJsonString();
        }

        // The children of the parent with the given id, or null where the locale has no such parent.
        private static string Children(JsonNode locale, string parents, string id, string children, string parentKey)
        {
            if (!locale[parents].AsArray().Any(parent => parent["id"].ToString() == id))
            {
                return null;
            }
            var found = locale[children].AsArray().Where(child => child[parentKey].ToString() == id).Select(child => child.DeepClone());
            return new JsonObject { [children] = new JsonArray(found.ToArray()) }.ToJsonString();
        }
    }
}
