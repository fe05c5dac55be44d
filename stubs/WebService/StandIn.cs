// Stand-in for the program's web service, which can't be reached from here: the sign-in service
// (login address, web login, token check), the game start report and the update XML, on
// 127.0.0.1. Usage: WebService.exe PORT [UPDATE_VERSION]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using SimpleJSON;

namespace WebService
{
    public class StandIn
    {
        private class Account
        {
            public string AccessToken = Guid.NewGuid().ToString("N");
            public string RefreshToken = Guid.NewGuid().ToString("N");
            public string Email;
        }

        public readonly string BaseUrl;
        /// <summary>
        /// The version the update XML names.
        /// </summary>
        public string UpdateVersion = "0.0.2.4";
        /// <summary>
        /// The emails of the accounts whose game starts were reported, in order.
        /// </summary>
        public readonly List<string> GameStarts = new List<string>();

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> loginHardware = new Dictionary<string, string>();
        private readonly Dictionary<string, Account> accountsByHardware = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> accountsByToken = new Dictionary<string, Account>();

        public StandIn(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
        }

        public static void Main(string[] args)
        {
            var service = new StandIn(int.Parse(args[0]));
            if (args.Length > 1)
                service.UpdateVersion = args[1];
            service.Start();
            Console.WriteLine("Web service stand-in on " + service.BaseUrl + "api/aogsn_app_call");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }

                string path = context.Request.Url.AbsolutePath;
                string reply;
                lock (GameStarts)
                {
                    if (path == "/api/aogsn_app_call")
                        reply = Call(new StreamReader(context.Request.InputStream).ReadToEnd());
                    else if (path.StartsWith("/login/"))
                        reply = WebLogin(path.Split('/')[2], context.Request.QueryString["email"] ?? "player@example.com");
                    else if (path == "/static/autoupdate.xml")
                        reply = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><item><version>" + UpdateVersion + "</version><url>" + BaseUrl + "static/OPOD-setup.exe</url></item>";
                    else
                    {
                        context.Response.StatusCode = 404;
                        reply = "not found";
                    }
                }

                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The web login: gives the hardware behind the login address a new token pair.
        /// </summary>
        private string WebLogin(string loginID, string email)
        {
            string hardware;
            if (!loginHardware.TryGetValue(loginID, out hardware))
                return "Unknown login address";

            var account = new Account { Email = email };
            accountsByHardware[hardware] = account;
            accountsByToken[account.AccessToken] = account;
            return "Logged in as " + email + ". Start the program again.";
        }

        private string Call(string body)
        {
            var time = Stopwatch.StartNew();
            JSONNode request = JSON.Parse(body);
            JSONNode reply = JSON.Parse("{}");
            string hardware = request["hardware_one"].Value + "|" + request["hardware_two"].Value;
            Account account;

            switch (request["type"].Value)
            {
                case "getLoginURL":
                    if (accountsByHardware.TryGetValue(hardware, out account))
                    {
                        reply["result"] = "special";
                        reply["access_token"] = account.AccessToken;
                        reply["refresh_token"] = account.RefreshToken;
                        reply["email"] = account.Email;
                    }
                    else
                    {
                        string loginID = Guid.NewGuid().ToString("N");
                        loginHardware[loginID] = hardware;
                        reply["result"] = "ok!";
                        reply["url"] = BaseUrl + "login/" + loginID;
                        Console.WriteLine("Login address given: " + BaseUrl + "login/" + loginID);
                    }
                    break;

                case "check_access_token":
                case "sendGameStarted":
                    if (!accountsByToken.TryGetValue(request["access_token"].Value ?? "", out account))
                    {
                        reply["result"] = "error";
                        reply["message"] = "not_found";
                        break;
                    }
                    if (request["type"].Value == "sendGameStarted")
                    {
                        GameStarts.Add(account.Email);
                        Console.WriteLine("Game started: " + account.Email);
                    }
                    reply["result"] = "ok!";
                    break;

                default:
                    reply["result"] = "error";
                    reply["message"] = "unknown_type";
                    break;
            }

            reply["api_time"] = JSON.Parse(time.Elapsed.TotalSeconds.ToString("0.000000", CultureInfo.InvariantCulture));
            return reply.ToString();
        }
    }
}
