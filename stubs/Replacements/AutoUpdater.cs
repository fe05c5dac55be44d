// Replacement for AutoUpdater.NET's AutoUpdater (Autoupdater.NET.Official is not served here):
// reads the update XML and offers a newer version's download.
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static string HttpUserAgent;

        /// <summary>
        /// In the background, fetches the XML at url (&lt;item&gt;&lt;version/&gt;&lt;url/&gt;&lt;/item&gt;). Where
        /// its version is newer than the running program's, asks the user and opens the download
        /// address. Any failure stays silent.
        /// </summary>
        public static void Start(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    XElement item;
                    using (var client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.UserAgent.ParseAdd(HttpUserAgent);
                        item = XElement.Parse(await client.GetStringAsync(url));
                    }

                    var version = new Version((string)item.Element("version"));
                    AssemblyName program = Assembly.GetEntryAssembly().GetName();
                    if (version <= program.Version)
                        return;

                    if (MessageBox.Show("There is a new version " + version + " of " + program.Name + ". You are using version " + program.Version + ". Do you want to update now?", "Update available", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        Process.Start((string)item.Element("url"));
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
