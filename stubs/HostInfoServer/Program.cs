// Stand-in for the program's backend, which can't be had: it answers only the host-info request
// that APIHelper.GetHostInfo sends (GET /hostinfo) with result "Y" and the update fields given on
// its own command line.
// Usage: HostInfoServer <loopback address> <port> <updatePath> <isUpdateRequired>
using Newtonsoft.Json;
using System;
using System.Net;
using System.Text;

namespace HostInfoServer
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4 || !IPAddress.IsLoopback(Dns.GetHostAddresses(args[0])[0]))
            {
                Console.Error.WriteLine("usage: HostInfoServer <loopback address> <port> <updatePath> <isUpdateRequired>");
                return 2;
            }

            byte[] reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new
            {
                result = "Y",
                updatePath = args[2],
                isUpdateRequired = bool.Parse(args[3])
            }));

            string prefix = "http://" + args[0] + ":" + args[1] + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = reply;

                if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != "/hostinfo")
                {
                    context.Response.StatusCode = 404;
                    body = new byte[0];
                }

                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
