using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using SimpleJSON;
using UHWID;
using Competitive = AOGSN.Constants.Images.Overwatch.Competitive;

namespace AOGSN
{
    /// <summary>
    /// Talks to the web service and tells the matchmaking state from the captured screen.
    /// Form1 waits on the calls from the UI thread, so no await here resumes on that thread.
    /// </summary>
    public class LANRALIAApi
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly LANRALIASettings settings = new LANRALIASettings();

        /// <summary>
        /// The action of the last call that was answered, and the answer's body. A call that gets
        /// no answer leaves LastCallAction empty.
        /// </summary>
        public string LastCallAction = "";
        public string LastCallReply = "";

        /// <summary>
        /// The form that runs the scan; set by Form1.runScan.
        /// </summary>
        public Form1 parentForm = null;

        /// <summary>
        /// The matches found in the last searched screen image, as "image|x|y".
        /// </summary>
        public List<string> recentMatches = new List<string>();

        private string detectedState = "unknown";
        private string detectedImageID = "";

        /// <summary>
        /// Reference images in the order they are searched; the first one found sets the state.
        /// A found game is matched at the tighter tolerance.
        /// </summary>
        private static readonly (string image, int tolerance, string state)[] references =
        {
            (Competitive.Found, 50, "game_found"),
            (Competitive.Found_1920, 50, "game_found"),
            (Competitive.Found_1920_qp, 50, "game_found"),
            (Competitive.PickHero_1920_qp, 50, "game_found"),
            (Competitive.RoleSelect, 70, "role_select"),
            (Competitive.RoleSelect_1920, 70, "role_select"),
            (Competitive.GroupInvite_1920, 70, "group_invite"),
            (Competitive.LargeSearch, 70, "searching_game"),
            (Competitive.SmallIngameSearch, 70, "searching_game"),
            (Competitive.SmallIngameSearch_2, 70, "searching_game"),
            (Competitive.LargeSearch_1920, 70, "searching_game"),
            (Competitive.SmallIngameSearch_1920, 70, "searching_game"),
            (Competitive.LargeSearch_1920_qp, 70, "searching_game"),
            (Competitive.SmallIngameSearch_1920_qp, 70, "searching_game"),
        };

        public void setCurrentState(string state)
        {
            detectedState = state;
        }

        public string getDetectedState()
        {
            return detectedState;
        }

        public string getDetectedImageID()
        {
            return detectedImageID;
        }

        /// <summary>
        /// Searches every reference image in the saved screen image. With none found the state is
        /// "unknown".
        /// </summary>
        public void detectState(string screenImagePath)
        {
            var matches = new List<string>();
            string state = "unknown";
            string imageID = "";

            foreach (var reference in references)
            {
                string found = Form1.galdeto_image_search_by_screen_image(reference.image, screenImagePath, 0, 0, 0, 0, reference.tolerance);
                if (found == "NOTFOUND")
                    continue;

                matches.Add(reference.image + "|" + found);
                if (imageID == "")
                {
                    state = reference.state;
                    imageID = reference.image;
                }
            }

            recentMatches = matches;
            detectedImageID = imageID;
            detectedState = state;
        }

        public Task getLoginURL(string action)
        {
            return call(action, null);
        }

        public Task checkAndRefreshAccessToken(string action, string access_token)
        {
            return call(action, access_token);
        }

        public Task sendGameStarted(string action, string access_token)
        {
            return call(action, access_token);
        }

        /// <summary>
        /// Posts {type, security, hardware_one, hardware_two[, access_token]} to the API address,
        /// which an app setting API_URL may override.
        /// </summary>
        private async Task call(string action, string access_token)
        {
            LastCallAction = "";

            JSONNode request = JSON.Parse("{}");
            request["type"] = action;
            request["security"] = action;
            request["hardware_one"] = UHWIDEngine.SimpleUid;
            request["hardware_two"] = UHWIDEngine.AdvancedUid;
            if (access_token != null)
                request["access_token"] = access_token;

            try
            {
                string url = settings.GetAppSettingValue("API_URL", Constants.App.API_URL);
                HttpResponseMessage response = await client.PostAsync(url, new StringContent(request.ToString(), Encoding.UTF8, "application/json")).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                LastCallReply = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                LastCallAction = action;
            }
            catch (Exception)
            {
                // No answer: LastCallAction stays empty, which Form1 reports as the server being down.
            }
        }
    }
}
