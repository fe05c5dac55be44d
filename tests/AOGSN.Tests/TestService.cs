using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using AOGSN;
using WebService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AOGSN.Tests
{
    /// <summary>
    /// The web service stand-in on a free port of 127.0.0.1, with the program's app settings
    /// pointing at it.
    /// </summary>
    public sealed class TestService : IDisposable
    {
        public readonly StandIn Service = new StandIn(FreePort());
        public readonly LANRALIASettings Settings = new LANRALIASettings();
        private string token;

        public TestService()
        {
            Service.Start();
            PointApiAt(Service.BaseUrl);
        }

        public void Dispose()
        {
            Service.Stop();
        }

        public void PointApiAt(string baseUrl)
        {
            Settings.CreateAppSettings("appSettings", "API_URL", baseUrl + "api/aogsn_app_call");
            Settings.CreateAppSettings("appSettings", "Autoupdate_URL", baseUrl + "static/autoupdate.xml");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Logs this machine in as a new user would: the login address from the service, the web
        /// login in the browser, then the program's token check, which stores the tokens.
        /// </summary>
        public string LogIn(Form1 form)
        {
            var api = new LANRALIAApi();
            api.getLoginURL("getLoginURL").Wait();
            new WebClient().DownloadString(SimpleJSON.JSON.Parse(api.LastCallReply)["url"].Value + "/0/1");
            form.runAccessTokenCheck("0");
            return Properties.Settings.Default.access_token;
        }

        /// <summary>
        /// A shown window of a logged-in user. Its buttons answer PerformClick only when shown.
        /// </summary>
        public Form1 LoggedInForm()
        {
            if (token == null)
            {
                using (Form1 loginForm = NewForm("0"))
                    token = LogIn(loginForm);
            }

            Form1 form = NewForm(token);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        /// <summary>
        /// Runs the action while answering every dialog it opens with its first button, OK or Yes;
        /// gives the dialogs' captions.
        /// </summary>
        public static List<string> AnswerDialogs(Action action)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(dialog.Text);
                        dialog.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        public static Form1 NewForm(string access_token)
        {
            Properties.Settings.Default.first_time_running = "no";
            Properties.Settings.Default.access_token = access_token;
            return new Form1();
        }

        public static string Console(Form form)
        {
            return form.Controls["guiFormConsole"].Text;
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<TestService>
    {
    }
}
