// Stand-in for the SIM system, which can't be had here: an HTTP server that answers
// GET {prefix}document?number=N&type=T with the document N.xml of its documents folder, in the
// certificate's own XML form, when that document is of form T; anything else is 404 "not found".
// Usage: SimServer.exe <prefix, e.g. http://127.0.0.1:8085/sim/> [documents folder]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SimServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "documents");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("SIM stand-in listening on " + args[0] + ", documents in " + folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string xml = Find(folder, context.Request);
                byte[] body = Encoding.UTF8.GetBytes(xml ?? "not found");
                context.Response.StatusCode = xml == null ? 404 : 200;
                context.Response.ContentType = xml == null ? "text/plain; charset=utf-8" : "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.KeepAlive = false;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string Find(string folder, HttpListenerRequest request)
        {
            string number = request.QueryString["number"] ?? "";
            if (!request.Url.AbsolutePath.EndsWith("/document") || number.Length == 0 || number.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return null;
            }
            string path = Path.Combine(folder, number + ".xml");
            if (!File.Exists(path))
            {
                return null;
            }
            string xml = File.ReadAllText(path, Encoding.UTF8);
            string type = request.QueryString["type"];
            return type == null || (string)XElement.Parse(xml).Attribute("certificateType") == type ? xml : null;
        }
    }
}
