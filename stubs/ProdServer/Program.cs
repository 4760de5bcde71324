// Stand-in for the production server on 127.0.0.1 (options: --port N, default 10580; --data F,
// default data.json beside the program). GET /operatoriai and GET /lydrasciai answer the
// operators and the orders of the data file; POST /work records a produced unit against an
// order (its remaining count goes down; an unknown or finished order is refused with an error
// text), POST /history records a test result. Each record is printed on the output.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ProdServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = 10580;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
            }
            JObject db = JObject.Parse(File.ReadAllText(data));
            HttpListener l = new HttpListener();
            l.Prefixes.Add("http://127.0.0.1:" + port + "/");
            l.Start();
            Console.WriteLine("production server stand-in: http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext c = l.GetContext();
                string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                int code = 200;
                string answer = "OK";
                string path = c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath;
                if (path == "GET /operatoriai")
                    answer = new JObject(new JProperty("DarbList", db["DarbList"])).ToString();
                else if (path == "GET /lydrasciai")
                    answer = new JObject(new JProperty("gamPlamList", db["gamPlamList"])).ToString();
                else if (path == "POST /work")
                {
                    JObject w = JObject.Parse(body);
                    JToken order = db["gamPlamList"].FirstOrDefault(o => (string)o["lydNr"] == (string)w["lydNr"]);
                    if (order == null) { code = 404; answer = "Order " + w["lydNr"] + " not found"; }
                    else if ((int)order["likesKiekis"] <= 0) { code = 409; answer = "Order " + w["lydNr"] + " is already complete"; }
                    else
                    {
                        order["likesKiekis"] = (int)order["likesKiekis"] - 1;
                        Console.WriteLine("work: " + w.ToString(Newtonsoft.Json.Formatting.None));
                    }
                }
                else if (path == "POST /history")
                    Console.WriteLine("history: " + JObject.Parse(body).ToString(Newtonsoft.Json.Formatting.None));
                else { code = 404; answer = "No such request: " + path; }
                byte[] b = Encoding.UTF8.GetBytes(answer);
                c.Response.StatusCode = code;
                c.Response.ContentType = code == 200 && answer.StartsWith("{") ? "application/json" : "text/plain";
                c.Response.ContentLength64 = b.Length;
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }
        }
    }
}
