/*
 * Runs a tray-based watcher that pops a notification when a match starts, with the work split
 * between a polling loop and a shared api object. Start sets stringScannerRun to "true", opens a
 * hidden DxWindow that is handed the shared api, and launches runScan. runScan is an endless async
 * loop on the UI thread that reads api.getDetectedState() and reacts once to each change of state:
 * it shows tooltips, shows tray balloons, reports game start to the server and retunes the
 * window's render speed. Load and Shown check the stored access token with the server first, which
 * may open a login page in the browser and close the form. The image-search helpers wrap native
 * DLL calls and turn their '|'-separated reply into an "x|y" string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoIt;
using Win32.Shared;
using SimpleJSON;
using System.IO;
using System.Security.Cryptography;
using UHWID;
using System.Diagnostics;
using System.Management;
using Competitive = AOGSN.Constants.Images.Overwatch.Competitive;

namespace AOGSN
{
    /// <summary>
    /// Every flag in this class is the string "true" or "false", not a bool, and each check
    /// compares against those exact strings, so any new code must write them the same way.
    /// </summary>
    public class Form1 : Form
    {
        //To track time passed, compared to timeDelay to discern activated processes that need to be skipped
        private long timePassed = 0;
        /// <summary>
        /// Millisecond threshold that runScan_old compares timePassed against before it runs
        /// another round of searches.
        /// </summary>
        private long timeDelay = 0;

        /// <summary>
        /// Set by captureScreenshot and null whenever no render window is open; every
        /// setRenderSpeed call below checks for null first.
        /// </summary>
        public DxWindow d3dWindow = null;
        /// <summary>
        /// Millisecond timestamp after which the pending tray balloons are disposed; 0 means
        /// nothing is pending. popupNotification sets it, runClearNotifications resets it.
        /// </summary>
        public long clearNotifications = 0;

        private System.ComponentModel.IContainer components;
        private Button guiButtonStart;
        private RichTextBox guiFormConsole;
        private CheckBox guiChkboxScan;
        private Button guiButtonStop;
        private Button guiButtonDebug;
        private Button guiButtonDebug2;
        private Button guiButtonDebug3;
        private Button guiButtonDebug4;
        private Button guiButtonResetApp;
        private Button guiButtonTestD3D;
        private PictureBox pictureBox1;
        private Button guiButtonD3DtoBox;
        private Button button1;
        private Button guiButtonCloseD3D;
        private Button guiButtonTestNotification;
        private NotifyIcon notifyIcon1;
        private Button guiButtonClearNotifications;
        private Label labelVersion;
        private PictureBox pictureBox2;
        private Label labelMessage;
        private Button guiButtonExit;
        /// <summary>
        /// Single api instance: the render window receives it, runScan reads the detected state
        /// from it, and the token check and game-start report go through it.
        /// </summary>
        private LANRALIAApi api = new LANRALIAApi();

        /// <summary>
        /// "true" between Start and Stop. runScan keeps looping while it is "false" but skips all
        /// state handling.
        /// </summary>
        public string stringScannerRun = "false";
        /// <summary>
        /// Last detected state that runScan has already acted on. Comparing it with
        /// api.getDetectedState() makes each transition fire its notification once; Stop resets it
        /// to "unknown".
        /// </summary>
        public string stringCurrentState = "unknown";
        /// <summary>
        /// "true" once the first Start has begun runScan, whose loop runs until the process ends.
        /// </summary>
        private string stringScanLoopStarted = "false";
        /// <summary>
        /// "true" when Form1_Load has already run the first run's token check, so Form1_Shown_1
        /// does not run it again.
        /// </summary>
        private string stringTokenCheckedOnLoad = "false";


        /// <summary>
        /// Millisecond timestamp of the last search round in runScan_old, taken when the form is
        /// constructed and refreshed after each round.
        /// </summary>
        public long timerWorkAction = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
        public string refresh_token = "0";
        public string current_user_email = "0";
        /// <summary>
        /// Keeps captureScreenshot from creating a second render window; guiButtonCloseD3D_Click
        /// sets it back to "false".
        /// </summary>
        public string d3dWindowOpen = "false";
        /// <summary>
        /// Holds every temporary tray icon made by popupNotification until runClearNotifications
        /// hides and disposes them.
        /// </summary>
        public List<NotifyIcon> listOfNotifications = new List<NotifyIcon>();

        /// <summary>
        /// Reads the foreground window's title into a 256-character buffer and returns null when
        /// GetWindowText reports zero characters, whether the title is empty or the call failed.
        /// </summary>
        private string GetActiveWindowTitle()
        {
            const int nChars = 256;
            StringBuilder Buff = new StringBuilder(nChars);
            IntPtr handle = GetForegroundWindow();

            if (GetWindowText(handle, Buff, nChars) > 0)
            {
                return Buff.ToString();
            }
            return null;
        }

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        /// <summary>
        /// Native search over the live screen; it returns a pointer to an ANSI string that the
        /// helpers below parse.
        /// </summary>
        [DllImport("includes/imgsearch32")]
        static extern IntPtr ImageSearch(int x, int y, int right, int bottom, [MarshalAs(UnmanagedType.LPStr)] string imagePath);

        /// <summary>
        /// Same export name from a second DLL, bound under a new C# name, taking an extra path to a
        /// saved screen image to search in.
        /// </summary>
        [DllImport("includes/imgsearchLANRALIA", EntryPoint = "ImageSearch")]
        static extern IntPtr ImageSearchByScreenImage(int x, int y, int right, int bottom, [MarshalAs(UnmanagedType.LPStr)] string imagePath, [MarshalAs(UnmanagedType.LPStr)] string screenImagePath);


        /// <summary>
        /// Always searches the fixed area from 0,0 to 2000,2000, so a match outside that area is
        /// never reported.
        /// </summary>
        public static string galdeto_image_search(string imagefilepath, int resultingPosition, int resultingMessage, int x, int y, int tolerance, int transparency = 0)
        {
            int maxX = 2000;
            int maxY = 2000;
            return galdeto_image_search_area(imagefilepath, resultingPosition, resultingMessage, 0, 0, maxX, maxY, x, y, tolerance, transparency);
        }

        /// <summary>
        /// Returns "x|y" on a match and "NOTFOUND" otherwise. Only when resultingMessage is 1 do a
        /// missing needle file and a failing native call give "file_not_found" and "error" instead.
        /// </summary>
        public static string galdeto_image_search_area(string imagefilepath, int resultingPosition, int resultingMessage, int top, int left, int right, int bottom, int x, int y, int tolerance = 0, int transparency = 0)
        {

            if (!File.Exists(imagefilepath))
            {
                if (resultingMessage == 1)
                    return "file_not_found";
                else
                    return "NOTFOUND";
            }

            // An out-of-range tolerance becomes 0, which adds no option prefix below.
            if (tolerance < 0 || tolerance > 255)
                tolerance = 0;

            // Options go in front of the path as "*N " tokens. Transparency is added first, so
            // tolerance ends up leftmost; for example, tolerance 70 and transparency 5 on "a.png"
            // give "*70 *5 a.png".
            if (transparency != 0)
                imagefilepath = "*" + transparency.ToString() + " " + imagefilepath;

            if (tolerance > 0)
                imagefilepath = "*" + tolerance.ToString() + " " + imagefilepath;



            IntPtr pt;
            try
            {
                // The catch covers exceptions raised by the P/Invoke itself, such as a missing DLL
                // or entry point.
                pt = ImageSearch(top, left, right, bottom, imagefilepath);
            }
            catch (Exception)
            {
                if (resultingMessage == 1)
                    return "error";
                else
                    return "NOTFOUND";
            }
            if (pt == IntPtr.Zero)
                return "NOTFOUND";

            String ptStr = Marshal.PtrToStringAnsi(pt);
            // A reply whose first character is '0' means no match.
            if (ptStr[0] == '0')
                return "NOTFOUND";

            // Fields 1 and 2 are the position. With resultingPosition 1, half of fields 3 and 4
            // are added, so "1|100|50|40|20" gives "100|50" normally and "120|60" when centred.
            string[] ptArr = ptStr.Split('|');
            int x2 = int.Parse(ptArr[1]);
            int y2 = int.Parse(ptArr[2]);
            if (resultingPosition == 1)
            {
                x2 += int.Parse(ptArr[3]) / 2;
                y2 += int.Parse(ptArr[4]) / 2;
            }
            return x2.ToString() + "|" + y2.ToString();

        }

        /// <summary>
        /// Same as galdeto_image_search, but it matches against the saved screen image file
        /// instead of the live screen.
        /// </summary>
        public static string galdeto_image_search_by_screen_image(string imagefilepath, string imageScreenfilepath, int resultingPosition, int resultingMessage, int x, int y, int tolerance, int transparency = 0)
        {
            int maxX = 2000;
            int maxY = 2000;
            return galdeto_image_search_area_by_screen_image(imagefilepath, imageScreenfilepath, resultingPosition, resultingMessage, 0, 0, maxX, maxY, x, y, tolerance, transparency);
        }

        /// <summary>
        /// Keeps the same return rules and option order as galdeto_image_search_area. Only the
        /// native call differs.
        /// </summary>
        public static string galdeto_image_search_area_by_screen_image(string imagefilepath, string imageScreenfilepath, int resultingPosition, int resultingMessage, int top, int left, int right, int bottom, int x, int y, int tolerance = 0, int transparency = 0)
        {

            if (!File.Exists(imagefilepath))
            {
                if (resultingMessage == 1)
                    return "file_not_found";
                else
                    return "NOTFOUND";
            }

            if (tolerance < 0 || tolerance > 255)
                tolerance = 0;

            if (transparency != 0)
                imagefilepath = "*" + transparency.ToString() + " " + imagefilepath;

            if (tolerance > 0)
                imagefilepath = "*" + tolerance.ToString() + " " + imagefilepath;

            IntPtr pt;
            try
            {
                // Only the needle path carries the option prefixes; the screen image path is
                // passed unchanged.
                pt = ImageSearchByScreenImage(top, left, right, bottom, imagefilepath, imageScreenfilepath);
            }
            catch (Exception)
            {
                if (resultingMessage == 1)
                    return "error";
                else
                    return "NOTFOUND";
            }
            if (pt == IntPtr.Zero)
                return "NOTFOUND";

            // Parsed exactly as in galdeto_image_search_area, so both searches return results in
            // one format.
            string ptStr = Marshal.PtrToStringAnsi(pt);
            if (ptStr[0] == '0')
                return "NOTFOUND";

            string[] ptArr = ptStr.Split('|');
            int x2 = int.Parse(ptArr[1]);
            int y2 = int.Parse(ptArr[2]);
            if (resultingPosition == 1)
            {
                x2 += int.Parse(ptArr[3]) / 2;
                y2 += int.Parse(ptArr[4]) / 2;
            }
            return x2.ToString() + "|" + y2.ToString();

        }

        /// <summary>
        /// Supplies app settings such as the update URL, falling back to the Constants value when
        /// the setting is missing.
        /// </summary>
        private LANRALIASettings settings = new LANRALIASettings(); //Create instance of LANRALIASettings class

        public Form1()
        {
            // Controls must exist before the lines below touch notifyIcon1 and the picture boxes.
            InitializeComponent();
            //Fix the Icons colisions...
            notifyIcon1.Icon = new Icon("images/OPOD.ico");
            //Fix Taskbar Icon
            this.Icon = notifyIcon1.Icon;

            // Images load from paths relative to the working directory, so the app expects an
            // images folder beside where it runs.
            pictureBox1.Image = new Bitmap("images/art.png");
            pictureBox2.Image = new Bitmap("images/art_message.png");


            notifyIcon1.Text = "OPOD - An Overwatch Game Start Notification";
            notifyIcon1.Visible = true;

            // The update check starts from the constructor, before Load runs, using the configured
            // URL or the Constants default.
            AutoUpdaterDotNET.AutoUpdater.HttpUserAgent = "AOGSN-App";
            AutoUpdaterDotNET.AutoUpdater.Start(settings.GetAppSettingValue("Autoupdate_URL", Constants.App.Autoupdate_URL));

        }

        /// <summary>
        /// An empty message clears the AutoIt tooltip. With fadeOut the method returns to its
        /// caller at the await, and after 5000 ms it clears whatever tooltip is showing then,
        /// including one set by a later call.
        /// </summary>
        private async void ShowToolTipAtMouse(string message, Boolean fadeOut = false, string debugMessage = "")
        {
            if (message == "")
            {
                AutoItX.ToolTip(string.Empty);
            }
            else
            {
                AutoIt.AutoItX.ToolTip(message);

                if (fadeOut)
                {
                    await Task.Delay(5000);
                    AutoIt.AutoItX.ToolTip(string.Empty);
                }
            }
        }


        /// <summary>
        /// Polling variant that runs its own image searches against the temp file galdeto.dat
        /// instead of reading the api's detected state. It moves between "unknown",
        /// "searching_game" and "game_found" on timers.
        /// </summary>
        public async void runScan_old()
        {
            api.setCurrentState(stringCurrentState);
            //This is how to read the Application Temp Folder
            string temp = Path.GetTempPath();

            int processed = 0;

            // Each pass awaits 1 ms, which returns control to the UI message loop. The
            // continuation resumes on the UI thread, so touching controls here is allowed.
            while (true)
            {
                await Task.Delay(1);

                if (stringScannerRun == "true")
                {
                    timePassed = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - timerWorkAction);
                    timeDelay = 3000; // waiting for queue case;

                    switch (stringCurrentState)
                    {
                        case "unknown":
                            ShowToolTipAtMouse("waiting for queue");

                            timePassed = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - timerWorkAction);
                            timeDelay = 3000; // waiting for queue case;;

                            // Throttles searching to one round per timeDelay since
                            // timerWorkAction; in "unknown" that is roughly every 3 s.
                            if (timePassed > timeDelay)
                            {

                                // Any of the three queue images being found calls
                                // switchAOGSNState. Arguments read as resultingPosition 1,
                                // resultingMessage 0, x 0, y 0 and tolerance 70.
                                string l = galdeto_image_search_by_screen_image(Competitive.LargeSearch, temp + "galdeto.dat", 1, 0, 0, 0, 70);

                                if (l != "NOTFOUND")
                                {
                                    switchAOGSNState("searching_game");
                                }



                                string l2_ingame = galdeto_image_search_by_screen_image(Competitive.SmallIngameSearch, temp + "galdeto.dat", 1, 0, 0, 0, 70);

                                if (l2_ingame != "NOTFOUND")
                                {
                                    switchAOGSNState("searching_game");
                                }

                                string l3_ingame = galdeto_image_search_by_screen_image(Competitive.SmallIngameSearch_2, temp + "galdeto.dat", 1, 0, 0, 0, 70);

                                if (l3_ingame != "NOTFOUND")
                                {
                                    switchAOGSNState("searching_game");
                                }


                                // The timer restarts after every round, found or not, so the next
                                // round waits a full timeDelay.
                                timerWorkAction = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);



                                // Prints one progress dot per round. The console is wiped once
                                // processed passes 20, which is on the 21st dot.
                                guiFormConsole.AppendText(".");
                                processed++;
                                if (processed > 20)
                                {
                                    //Clears previous text in RichTextBox
                                    guiFormConsole.ResetText();

                                    processed = 0;
                                }


                            }

                            break;

                        case "searching_game":

                            timePassed = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - timerWorkAction);
                            // While searching, the match-found image is checked about every 200
                            // ms.
                            timeDelay = 200; // it's almost instant, maybe one second to start process
                            if (timePassed > timeDelay)
                            {
                                string lf = galdeto_image_search_by_screen_image(Competitive.Found, temp + "galdeto.dat", 1, 0, 0, 0, 50);

                                if (lf != "NOTFOUND")
                                {
                                    // Only this branch changes stringCurrentState, so "game_found"
                                    // is entered here alone.
                                    stringCurrentState = "game_found";

                                    ShowToolTipAtMouse("");

                                    popupNotification("Your game has started!", "Overwatch");

                                    guiFormConsole.AppendText("Game started!\r\n");
                                    // Wait() blocks the UI thread until the server call completes.
                                    api.sendGameStarted("sendGameStarted", Properties.Settings.Default.access_token).Wait();

                                    guiFormConsole.AppendText("Feels so good telling you that!\r\n");

                                    if (d3dWindow != null)
                                    {
                                        d3dWindow.setRenderSpeed(3000);
                                    }

                                }


                                timerWorkAction = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);



                                guiFormConsole.AppendText(".");
                                processed++;
                                if (processed > 20)
                                {
                                    //Clears previous text in RichTextBox
                                    guiFormConsole.ResetText();

                                    processed = 0;
                                }


                            }
                            break;

                        case "game_found":

                            timePassed = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - timerWorkAction);
                            // After a match is found, the queue images are checked every 5 s to
                            // notice a new queue.
                            timeDelay = 5000; // 5 seconds for found game
                            if (timePassed > timeDelay)
                            {
                                //Check if game is starting again after 5 seconds
                                string l = galdeto_image_search_by_screen_image(Competitive.LargeSearch, temp + "galdeto.dat", 1, 0, 0, 0, 70);

                                if (l != "NOTFOUND")
                                {
                                    switchAOGSNState("searching_game");
                                }

                                string l2_ingame = galdeto_image_search_by_screen_image(Competitive.SmallIngameSearch, temp + "galdeto.dat", 1, 0, 0, 0, 70);

                                if (l2_ingame != "NOTFOUND")
                                {
                                    switchAOGSNState("searching_game");
                                }

                                string l3_ingame = galdeto_image_search_by_screen_image(Competitive.SmallIngameSearch_2, temp + "galdeto.dat", 1, 0, 0, 0, 70);

                                if (l3_ingame != "NOTFOUND")
                                {
                                    switchAOGSNState("searching_game");
                                }

                                timerWorkAction = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);



                                guiFormConsole.AppendText(".");
                                processed++;
                                if (processed > 20)
                                {
                                    //Clears previous text in RichTextBox
                                    guiFormConsole.ResetText();

                                    processed = 0;
                                }


                            }
                            break;

                        default:

                            break;
                    }

                }

                // Checked on every pass, even while the scanner is stopped, so balloons are still
                // cleared after Stop.
                long t = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);

                if (clearNotifications > 0 && t > clearNotifications)
                {
                    runClearNotifications();
                }


            }
        }


        /// <summary>
        /// Does no image search of its own and only reacts to api.getDetectedState(); parentForm
        /// gives the api a reference back to this form.
        /// </summary>
        public async void runScan()
        {
            api.parentForm = this;
            api.setCurrentState(stringCurrentState);
            //This is how to read the Application Temp Folder
            string temp = Path.GetTempPath();


            while (true)
            {
                // Awaiting yields to the message loop, which keeps the UI responsive while this
                // loop runs until the process ends.
                await Task.Delay(1);

                if (stringScannerRun == "true")
                {

                    // Handles a state change exactly once. The new state is stored after the
                    // switch, so later passes fall into the else branch until the detected state
                    // changes again.
                    if (api.getDetectedState() != stringCurrentState)
                    {
                        switch (api.getDetectedState())
                        {
                            case "searching_game":
                                // Render speed goes to 500 while searching, 1000 for role select
                                // and group invite, 5000 after a match is found and 3000 when
                                // idle.
                                ShowToolTipAtMouse("waiting for game start", true, api.getDetectedImageID());

                                if (d3dWindow != null)
                                {
                                    d3dWindow.setRenderSpeed(500);
                                }
                                break;

                            case "role_select":

                                ShowToolTipAtMouse("Role select!", false, api.getDetectedImageID());

                                popupNotification("Your friend has asked for Role Selection!", "Overwatch");

                                if (d3dWindow != null)
                                {
                                    d3dWindow.setRenderSpeed(1000);
                                }
                                break;
                            case "group_invite":

                                ShowToolTipAtMouse("Group invitation!", false, api.getDetectedImageID());

                                popupNotification("Your friend has invited you to a Group game!", "Overwatch");


                                if (d3dWindow != null)
                                {
                                    d3dWindow.setRenderSpeed(1000);
                                }
                                break;

                            case "game_found":

                                // Clears the "waiting" tooltip before showing the start balloon.
                                ShowToolTipAtMouse("");
                                popupNotification("Your game has started!", "Overwatch");

                                guiFormConsole.AppendText("Game started!\r\n");
                                // Blocks the UI thread until the server acknowledges the game
                                // start.
                                api.sendGameStarted("sendGameStarted", Properties.Settings.Default.access_token).Wait();

                                guiFormConsole.AppendText("Feels so good telling you that!\r\n");

                                if (d3dWindow != null)
                                {
                                    d3dWindow.setRenderSpeed(5000);
                                }
                                break;
                            default:

                                break;

                        }

                        // Reads the detected state again rather than using a local copy, so if the
                        // api changed it during this pass, the newer value is recorded without
                        // being handled.
                        stringCurrentState = api.getDetectedState();
                    }
                    else
                    {
                        // Runs on every pass while the state is unchanged, so the idle tooltip and
                        // render speed are set again and again. "searching_game" and "game_found"
                        // do nothing here.
                        switch (api.getDetectedState())
                        {
                            case "role_select":
                            case "group_invite":
                            case "unknown":
                                ShowToolTipAtMouse("waiting for queue", false, api.getDetectedImageID());

                                if (d3dWindow != null)
                                {
                                    d3dWindow.setRenderSpeed(3000);
                                }
                                break;
                            default:
                                break;
                        }
                    }


                }

                long t = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);

                // Notifications are cleared once the current time passes the deadline
                // popupNotification set.
                if (clearNotifications > 0 && t > clearNotifications)
                {
                    runClearNotifications();
                }


            }
        }

        /// <summary>
        /// Only "searching_game" has an effect: it shows the fading tooltip and sets render speed
        /// 500. Any other value does nothing, and stringCurrentState is left unchanged.
        /// </summary>
        public void switchAOGSNState(string aState)
        {
            switch (aState)
            {
                case "searching_game":
                    ShowToolTipAtMouse("waiting for game start", true, api.getDetectedImageID());

                    if (d3dWindow != null)
                    {
                        d3dWindow.setRenderSpeed(500);
                    }
                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Start is hidden and disabled right after the click, so a second click cannot begin
        /// another loop while this one runs. Only the first Start begins runScan; a Start after Stop
        /// resumes that loop through stringScannerRun. runScan returns at its first await, so the
        /// lines after it still run at once.
        /// </summary>
        private void guiButtonStart_Click(object sender, EventArgs e)
        {
            stringScannerRun = "true";
            guiButtonStop.Enabled = true;
            guiButtonStop.Show();
            guiButtonStart.Enabled = false;
            guiButtonStart.Hide();

            if (stringScanLoopStarted == "false")
            {
                stringScanLoopStarted = "true";
                runScan();
            }
            pictureBox2.Show();
            labelMessage.Visible = true;

            // Opens the render window through the same handler as the "Open D3D" button; nothing
            // opens if no matching game window is found.
            guiButtonTestD3D_Click(sender, e);
        }

        private void Form1_Load(object sender, EventArgs e)
        {

            //This is how to read the Application Temp Folder
            string temp = Path.GetTempPath();

            //Clears Overwatch pixel readings
            if (File.Exists(temp + "galdeto.dat"))
            {
                File.Delete(temp + "galdeto.dat");
            }

            labelMessage.Visible = false;

            // On the first run the token check happens here. The flag is set so Form1_Shown_1 does
            // not repeat it.
            if (Properties.Settings.Default.first_time_running == "yes")
            {
                string message = "This is the first time you are running the application. Hit OK to login on the OPOD website.";
                string title = "First time login";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(message, title, buttons);
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.first_time_running = "no";
                    Properties.Settings.Default.Save();
                }
                else
                {
                    this.Close();
                }

                stringTokenCheckedOnLoad = "true";
                this.runAccessTokenCheck(Properties.Settings.Default.access_token);
            }
        }

        /// <summary>
        /// A token of "0" means none is stored: a login URL is requested from the server. Otherwise
        /// the stored token is verified. Every server call blocks with Wait().
        /// </summary>
        public void runAccessTokenCheck(string access_token)
        {

            if (access_token == "0")
            {
                api.getLoginURL("getLoginURL").Wait();

                // A LastCallAction that does not match the request is treated as the server being
                // down.
                if (api.LastCallAction == "getLoginURL")
                {
                    /*
					 * Response looks like this
					 * {
						  "result": "ok!",
						  "url": "...",
						  "api_time": 1.356709
						}
					 * */

                    JSONNode response = JSON.Parse(api.LastCallReply);

                    // On "ok!" the URL opens in the default browser and the form closes, so the
                    // user logs in on the website and starts the app again. Runs after the first
                    // one append "/0/1".
                    if (response["result"].Value == "ok!")
                    {
                        // A missing URL or one that is not http/https shows error 101 and leaves
                        // the form open.
                        if (response["url"].Value != null && IsWebUrl(response["url"].Value))
                        {
                            //this means it's not first time running
                            if (Properties.Settings.Default.first_time_running == "yes")
                            {
                                Process.Start(response["url"].Value);
                            }
                            else
                            {
                                Process.Start(response["url"].Value + "/0/1");
                            }

                            this.Close();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Oops! It seems server is down, please run the software again later! 101", "Error", MessageBoxButtons.OK);
                        }
                    }
                    else if (response["result"].Value == "special")
                    {
                        /*this is for when user is expiring... i'm logging on the server already
						*/
                        if (response["access_token"].Value != null)
                        {
                            // Each field the server returns is stored only when it is non-null, so
                            // an absent field keeps its previous setting.
                            Properties.Settings.Default.access_token = response["access_token"].Value;
                        }

                        if (response["refresh_token"].Value != null)
                        {
                            Properties.Settings.Default.refresh_token = response["refresh_token"].Value;
                        }

                        if (response["email"].Value != null)
                        {
                            Properties.Settings.Default.current_user_email = response["email"].Value;
                        }

                        guiFormConsole.AppendText("Great to see you!!\r\n");
                        /*
						 * ONLY THIS WILL WORK IF YOU SAVE THE SETTINGS! 
						 */
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        // Any other result shows error 102 and closes the form.
                        System.Windows.Forms.MessageBox.Show("Oops! It seems server is down, please run the software again later! 102", "Error", MessageBoxButtons.OK);
                        this.Close();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Oops! It seems server is down, please run the software again later! 102", "Error", MessageBoxButtons.OK);
                    this.Close();
                }
            }
            else
            {
                // A token exists, so it is sent for checking or refreshing.
                guiFormConsole.AppendText("Welcome back my friend\r\n");
                /*
				 * if it's not first time we need to check the token...
				 * */
                api.checkAndRefreshAccessToken("check_access_token", access_token).Wait();

                if (api.LastCallAction == "check_access_token")
                {
                    /*
					 * Response looks like this
					 * {
						  "result": "ok!",
						  "url": "...",
						  "api_time": 1.356709
						}
					 * */

                    JSONNode response = JSON.Parse(api.LastCallReply);

                    // On "ok!" the form stays open and nothing is stored.
                    if (response["result"].Value == "ok!")
                    {
                        guiFormConsole.AppendText("We love and missed you!\r\n");
                    }
                    else
                    {
                        // Only the "not_found" message clears the login; any other failure leaves
                        // the settings and the form as they are, with no message.
                        if (response["message"].Value == "not_found")
                        {
                            //Clear settings and tell the user to try again later
                            bool lForceClose = false;
                            // For one specific stored email the token is echoed to the console and
                            // the form is not closed after the message.
                            if (Properties.Settings.Default.current_user_email == "validation@example.com")
                            {
                                guiFormConsole.AppendText("not_found access_token : " + access_token + "\r\n");
                                lForceClose = true;
                            }
                            // Resetting to "0" sends the next launch down the login-URL path.
                            Properties.Settings.Default.access_token = "0";
                            Properties.Settings.Default.refresh_token = "0";
                            Properties.Settings.Default.current_user_email = "0";
                            Properties.Settings.Default.Save();

                            System.Windows.Forms.MessageBox.Show("Oops! It seems your login is invalid. Please run the application again! 104", "Error", MessageBoxButtons.OK);

                            if (!lForceClose)
                            {
                                this.Close();
                            }

                        }
                    }

                }
                else
                {
                    // An action mismatch shows error 103 and closes the form.
                    System.Windows.Forms.MessageBox.Show("Oops! It seems server is down, please run the software again later! 103", "Error", MessageBoxButtons.OK);
                    this.Close();
                }
            }

        }
        private static bool IsWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp);
        }

        private void guiButtonStop_Click(object sender, EventArgs e)
        {

            // Closes the render window first, which also resets d3dWindowOpen so the next Start
            // can open a new one.
            guiButtonCloseD3D_Click(sender, e);


            stringScannerRun = "false";
            stringCurrentState = "unknown";
            // Pushing "unknown" to the api keeps the api and the form in step, so a detection
            // after a later Start counts as a transition.
            api.setCurrentState(stringCurrentState);
            guiButtonStop.Enabled = false;
            guiButtonStop.Hide();
            pictureBox2.Hide();
            labelMessage.Visible = false;
            guiButtonStart.Enabled = true;
            guiButtonStart.Show();

            // Clears any tooltip still showing; the runScan loop keeps running but idles until the
            // next Start.
            ShowToolTipAtMouse("");



        }



        private void guiButtonDebug_Click(object sender, EventArgs e)
        {
            // Parses a fixed sample request to show SimpleJSON reading, overwriting and
            // serializing a field.
            JSONNode N = JSON.Parse("{\"type\":\"getLoginURL\",\"security\":\"getLoginURL\",\"hardware_one\":\"{4BC87380-F700-CDD1-18A4-48282294EA47}\",\"hardware_two\":\"{45910CD0-8E03-BC4D-FE56-E6DA3C52484C}\",\"hardware_three\":\"{0DA4125E-45FD-696D-64C1-1607CDE596BE}\",\"hardware_four\":\"{4DFF6F67-CAD8-5990-8F76-B4C501623DBD}\"}");


            // Starts from an empty object so that assigning a key shows how SimpleJSON adds a new
            // field.
            JSONNode N2 = JSON.Parse("{}");



            string f = N["type"].Value;

            guiFormConsole.AppendText(f);

            guiFormConsole.AppendText("\r\n");

            guiFormConsole.AppendText("\r\n");

            N["type"] = "newValue";
            guiFormConsole.AppendText(N.ToString());
            guiFormConsole.AppendText("\r\n");
            guiFormConsole.AppendText("\r\n");

            N2["hello"] = "world";
            guiFormConsole.AppendText(N2.ToString());
            guiFormConsole.AppendText("\r\n");
            guiFormConsole.AppendText("\r\n");
            guiFormConsole.AppendText(Constants.Messages.Error);
        }

        private void guiButtonDebug2_Click(object sender, EventArgs e)
        {
            // Reads "firstLoad" with a default, then either creates the appSettings entry when the
            // section is empty or lists every key and overwrites "firstLoad".
            guiFormConsole.AppendText("firstLoad: " + settings.GetAppSettingValue("firstLoad", "default") + "\r\n");

            NameValueCollection allSettings = settings.ReadAllAppSettings();

            if (allSettings.Count == 0)
            {
                guiFormConsole.AppendText("AppSettings section empty - adding first value\r\n");
                //add a new setting
                settings.CreateAppSettings("appSettings", "firstLoad", "no");
            }
            else
            {
                guiFormConsole.AppendText("There are appsettings, let's loop and read!\r\n");
                for (int i = 0; i < allSettings.Count; i++)
                {
                    guiFormConsole.AppendText("Key: " + allSettings.GetKey(i) + " Value: " + allSettings[i] + "\r\n");
                }

                //overwrite the value of the appsetting
                settings.CreateAppSettings("appSettings", "firstLoad", "another_new_value");
            }
        }

        private void guiButtonDebug3_Click(object sender, EventArgs e)
        {
            // Repeats the first-run prompt from Form1_Load, but closes the form on OK instead of
            // running the token check.
            if (Properties.Settings.Default.first_time_running == "yes")
            {
                string message = "This is the first time you are running the application. Hit OK to login on the OPOD website.";
                string title = "First time login";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(message, title, buttons);
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.first_time_running = "no";
                    Properties.Settings.Default.Save();
                    this.Close();
                }
            }

        }

        private void guiButtonDebug4_Click(object sender, EventArgs e)
        {
            /*
			 * Simple one is just to use for GPU
			 * */
            string simpleUID = UHWIDEngine.SimpleUid;
            /*
			 * advancedUID is a hash
			 * */
            string advancedUID = UHWIDEngine.AdvancedUid;

            // Prints the two IDs that UHWIDEngine exposes to the console.
            guiFormConsole.AppendText("Hardware SimpleUid: " + simpleUID + "\r\n");
            guiFormConsole.AppendText("Hardware AdvancedUid: " + advancedUID + "\r\n");
        }

        private void guiButtonResetApp_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("This will reset and exit OPOD app! You may have to login again. Are you sure?", "Reset OPOD", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                // Restores every first-run default, so the next launch shows the first-time prompt
                // and asks for a login URL.
                Properties.Settings.Default.first_time_running = "yes";
                Properties.Settings.Default.access_token = "0";
                Properties.Settings.Default.refresh_token = "0";
                Properties.Settings.Default.current_user_email = "0";
                Properties.Settings.Default.Save();
                // Stop runs first when scanning so the render window is closed before the form
                // closes.
                if (stringScannerRun == "true")
                {
                    guiButtonStop_Click(null, null);
                }
                this.Close();
            }


        }

        /// <summary>
        /// Shown fires after Load, once the form is first displayed. The token check runs here on
        /// every launch after the first.
        /// </summary>
        private void Form1_Shown_1(object sender, EventArgs e)
        {
            if (stringTokenCheckedOnLoad == "false")
            {
                this.runAccessTokenCheck(Properties.Settings.Default.access_token);
            }
        }

        private void guiButtonTestD3D_Click(object sender, EventArgs e)
        {

            IntPtr hWnd = IntPtr.Zero;

            // Every process is scanned, and the last one whose main window title contains the
            // matched text wins; a zero handle means none was found.
            foreach (Process pList in Process.GetProcesses())
            {
                if (pList.MainWindowTitle.Contains("Overwatch"))
                {
                    hWnd = pList.MainWindowHandle;
                }
            }


            if (hWnd != IntPtr.Zero)
            {
                captureScreenshot(hWnd);
            }
        }

        /// <summary>
        /// Always returns null. Its effect is opening the DxWindow once, with the shared api passed
        /// through LANRALIABitBlt, and storing it in d3dWindow.
        /// </summary>
        public Bitmap captureScreenshot(IntPtr hWnd)
        {

            /*
			 * --- USING D3D ---
			 * */
            if (d3dWindowOpen == "false")
            {
                //    your rendering window
                using (var window = new DxWindow("OPOD", new LANRALIABitBlt(api), 1000))
                {


                    // The reference is kept in d3dWindow so the Start, Stop and close handlers can
                    // retune or close this window.
                    d3dWindow = window;
                    d3dWindowOpen = "true";

                    window.Show("hidden");
                }
            }
            /*
			 * ---
			 * **/
            return null;

        }

        /// <summary>
        /// Shows how many entries api.recentMatches holds, and does nothing while it is null.
        /// </summary>
        private void guiButtonD3DtoBox_Click(object sender, EventArgs e)
        {
            if (api.recentMatches != null)
            {
                MessageBox.Show("Found " + api.recentMatches.Count.ToString(), "found", MessageBoxButtons.OK);

            }
        }

        public void updatePicturebox(Bitmap bitmap)
        {
            pictureBox1.Image = bitmap;
        }

        /*
		 * Only this will make sure D3D handler is closed...
		 * */
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit is reached only when a render window was open, after it has been
            // disposed and its form closed.
            if (d3dWindow != null)
            {
                d3dWindow.Dispose();
                d3dWindow.theForm.Close();
                d3dWindow = null;

                Application.Exit();
            }

            //This is how to read the Application Temp Folder
            string temp = Path.GetTempPath();

            //Clears Overwatch pixel readings
            if (File.Exists(temp + "galdeto.dat"))
            {
                // Removes the temp data file and disposes any pending balloons so none stay in the
                // tray after exit.
                File.Delete(temp + "galdeto.dat");
            }

            runClearNotifications();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Loads the queue search image into pictureBox1 so it can be viewed.
            Bitmap ds = new Bitmap(Competitive.LargeSearch);
            pictureBox1.Image = ds;
        }

        private void guiButtonCloseD3D_Click(object sender, EventArgs e)
        {
            if (d3dWindow != null)
            {
                d3dWindow.Dispose();
                d3dWindow.theForm.Close();
                d3dWindow = null;
                // Resetting the flag lets captureScreenshot create a new window next time.
                d3dWindowOpen = "false";
            }
        }

        public string getCurrentState()
        {
            return stringCurrentState;
        }

        private void guiButtonTestNotification_Click(object sender, EventArgs e)
        {
            popupNotification("Your game has started!", "Overwatch");
        }

        /// <summary>
        /// Every call adds a new tray icon. Without a title the balloon asks for 30000 ms and
        /// cleanup is set 30000 ms ahead; with a title it asks for 3000 ms and cleanup comes 4000
        /// ms ahead.
        /// </summary>
        public void popupNotification(string aMessage = "Yay!", string aTitle = "")
        {
            if (aTitle == "")
            {
                NotifyIcon notifyIconTemp = new NotifyIcon
                {
                    Visible = true,
                    Icon = this.Icon,
                    BalloonTipText = aMessage,
                };

                notifyIconTemp.ShowBalloonTip(30000);

                listOfNotifications.Add(notifyIconTemp);

                clearNotifications = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) + 30000;
            }
            else
            {
                NotifyIcon notifyIconTemp = new NotifyIcon
                {
                    Visible = true,
                    Icon = this.Icon,
                    BalloonTipTitle = aTitle,
                    BalloonTipText = aMessage,
                };

                notifyIconTemp.ShowBalloonTip(3000);

                listOfNotifications.Add(notifyIconTemp);

                // The deadline is overwritten, so all pending icons are cleared at the latest
                // call's deadline; calls at t and t+2000 with titles are both cleared after
                // t+6000.
                clearNotifications = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) + 4000;
            }

        }

        /// <summary>
        /// Hides each icon before disposing it so it leaves the tray at once, then empties the list.
        /// Resetting to 0 stops the scan loop from calling this again.
        /// </summary>
        public void runClearNotifications()
        {
            foreach (NotifyIcon notifyIconTemp in listOfNotifications)
            {
                notifyIconTemp.Visible = false;
                notifyIconTemp.Dispose();
            }
            listOfNotifications.Clear();
            clearNotifications = 0;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            // Restore minimized app to full screen
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;

            // Focus to current window if opened by user
            Activate();
        }

        private void guiButtonClearNotifications_Click(object sender, EventArgs e)
        {
            runClearNotifications();
        }

        private void guiButtonExit_Click(object sender, EventArgs e)
        {
            // Scanning is stopped before closing so the render window is shut down first.
            DialogResult dialogResult = MessageBox.Show("This will stop Game Start notifications. Are you sure?", "Exit OPOD", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                if (stringScannerRun == "true")
                {
                    guiButtonStop_Click(null, null);
                }
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns notifyIcon1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. ClientSize is 283 by 319, so controls placed at x 392 and beyond, such
        /// as the test buttons, fall outside the visible area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.guiButtonStart = new System.Windows.Forms.Button();
            this.guiFormConsole = new System.Windows.Forms.RichTextBox();
            this.guiChkboxScan = new System.Windows.Forms.CheckBox();
            this.guiButtonStop = new System.Windows.Forms.Button();
            this.guiButtonDebug = new System.Windows.Forms.Button();
            this.guiButtonDebug2 = new System.Windows.Forms.Button();
            this.guiButtonDebug3 = new System.Windows.Forms.Button();
            this.guiButtonDebug4 = new System.Windows.Forms.Button();
            this.guiButtonResetApp = new System.Windows.Forms.Button();
            this.guiButtonTestD3D = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.guiButtonD3DtoBox = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.guiButtonCloseD3D = new System.Windows.Forms.Button();
            this.guiButtonTestNotification = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.guiButtonClearNotifications = new System.Windows.Forms.Button();
            this.labelVersion = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.guiButtonExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // guiButtonStart
            // 
            this.guiButtonStart.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.guiButtonStart.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.guiButtonStart.Location = new System.Drawing.Point(182, 12);
            this.guiButtonStart.Name = "guiButtonStart";
            this.guiButtonStart.Size = new System.Drawing.Size(75, 23);
            this.guiButtonStart.TabIndex = 0;
            this.guiButtonStart.Text = "Start";
            this.guiButtonStart.UseVisualStyleBackColor = false;
            this.guiButtonStart.Click += new System.EventHandler(this.guiButtonStart_Click);
            // 
            // guiFormConsole
            // 
            this.guiFormConsole.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(226)))), ((int)(((byte)(73)))));
            this.guiFormConsole.ForeColor = System.Drawing.Color.Black;
            this.guiFormConsole.Location = new System.Drawing.Point(12, 152);
            this.guiFormConsole.Name = "guiFormConsole";
            this.guiFormConsole.Size = new System.Drawing.Size(258, 139);
            this.guiFormConsole.TabIndex = 1;
            this.guiFormConsole.Text = "";
            // 
            // guiChkboxScan
            // 
            this.guiChkboxScan.AutoSize = true;
            this.guiChkboxScan.Location = new System.Drawing.Point(392, 368);
            this.guiChkboxScan.Name = "guiChkboxScan";
            this.guiChkboxScan.Size = new System.Drawing.Size(190, 17);
            this.guiChkboxScan.TabIndex = 2;
            this.guiChkboxScan.Text = "Start monitoring Overwatch Games";
            this.guiChkboxScan.UseVisualStyleBackColor = true;
            // 
            // guiButtonStop
            // 
            this.guiButtonStop.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.guiButtonStop.Enabled = false;
            this.guiButtonStop.Location = new System.Drawing.Point(182, 64);
            this.guiButtonStop.Name = "guiButtonStop";
            this.guiButtonStop.Size = new System.Drawing.Size(75, 23);
            this.guiButtonStop.TabIndex = 3;
            this.guiButtonStop.Text = "Stop";
            this.guiButtonStop.UseVisualStyleBackColor = false;
            this.guiButtonStop.Visible = false;
            this.guiButtonStop.Click += new System.EventHandler(this.guiButtonStop_Click);
            // 
            // guiButtonDebug
            // 
            this.guiButtonDebug.Location = new System.Drawing.Point(713, 12);
            this.guiButtonDebug.Name = "guiButtonDebug";
            this.guiButtonDebug.Size = new System.Drawing.Size(75, 23);
            this.guiButtonDebug.TabIndex = 4;
            this.guiButtonDebug.Text = "Test JSON";
            this.guiButtonDebug.UseVisualStyleBackColor = true;
            this.guiButtonDebug.Click += new System.EventHandler(this.guiButtonDebug_Click);
            // 
            // guiButtonDebug2
            // 
            this.guiButtonDebug2.Location = new System.Drawing.Point(668, 50);
            this.guiButtonDebug2.Name = "guiButtonDebug2";
            this.guiButtonDebug2.Size = new System.Drawing.Size(120, 23);
            this.guiButtonDebug2.TabIndex = 5;
            this.guiButtonDebug2.Text = "Test App Settings";
            this.guiButtonDebug2.UseVisualStyleBackColor = true;
            this.guiButtonDebug2.Click += new System.EventHandler(this.guiButtonDebug2_Click);
            // 
            // guiButtonDebug3
            // 
            this.guiButtonDebug3.Location = new System.Drawing.Point(668, 98);
            this.guiButtonDebug3.Name = "guiButtonDebug3";
            this.guiButtonDebug3.Size = new System.Drawing.Size(120, 23);
            this.guiButtonDebug3.TabIndex = 6;
            this.guiButtonDebug3.Text = "Test User Settings";
            this.guiButtonDebug3.UseVisualStyleBackColor = true;
            this.guiButtonDebug3.Click += new System.EventHandler(this.guiButtonDebug3_Click);
            // 
            // guiButtonDebug4
            // 
            this.guiButtonDebug4.Location = new System.Drawing.Point(668, 203);
            this.guiButtonDebug4.Name = "guiButtonDebug4";
            this.guiButtonDebug4.Size = new System.Drawing.Size(118, 23);
            this.guiButtonDebug4.TabIndex = 7;
            this.guiButtonDebug4.Text = "Test Hardware ID";
            this.guiButtonDebug4.UseVisualStyleBackColor = true;
            this.guiButtonDebug4.Click += new System.EventHandler(this.guiButtonDebug4_Click);
            // 
            // guiButtonResetApp
            // 
            this.guiButtonResetApp.Location = new System.Drawing.Point(12, 292);
            this.guiButtonResetApp.Name = "guiButtonResetApp";
            this.guiButtonResetApp.Size = new System.Drawing.Size(73, 23);
            this.guiButtonResetApp.TabIndex = 8;
            this.guiButtonResetApp.Text = "Log Out";
            this.guiButtonResetApp.UseVisualStyleBackColor = true;
            this.guiButtonResetApp.Click += new System.EventHandler(this.guiButtonResetApp_Click);
            // 
            // guiButtonTestD3D
            // 
            this.guiButtonTestD3D.Location = new System.Drawing.Point(433, 19);
            this.guiButtonTestD3D.Name = "guiButtonTestD3D";
            this.guiButtonTestD3D.Size = new System.Drawing.Size(168, 23);
            this.guiButtonTestD3D.TabIndex = 9;
            this.guiButtonTestD3D.Text = "Open D3D";
            this.guiButtonTestD3D.UseVisualStyleBackColor = true;
            this.guiButtonTestD3D.Click += new System.EventHandler(this.guiButtonTestD3D_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ImageLocation = "";
            this.pictureBox1.Location = new System.Drawing.Point(12, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(123, 138);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // guiButtonD3DtoBox
            // 
            this.guiButtonD3DtoBox.Location = new System.Drawing.Point(668, 256);
            this.guiButtonD3DtoBox.Name = "guiButtonD3DtoBox";
            this.guiButtonD3DtoBox.Size = new System.Drawing.Size(166, 23);
            this.guiButtonD3DtoBox.TabIndex = 11;
            this.guiButtonD3DtoBox.Text = "Check Search Results";
            this.guiButtonD3DtoBox.UseVisualStyleBackColor = true;
            this.guiButtonD3DtoBox.Click += new System.EventHandler(this.guiButtonD3DtoBox_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(739, 150);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(140, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "ImageSearchTest";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // guiButtonCloseD3D
            // 
            this.guiButtonCloseD3D.Location = new System.Drawing.Point(433, 61);
            this.guiButtonCloseD3D.Name = "guiButtonCloseD3D";
            this.guiButtonCloseD3D.Size = new System.Drawing.Size(168, 23);
            this.guiButtonCloseD3D.TabIndex = 13;
            this.guiButtonCloseD3D.Text = "Close D3D";
            this.guiButtonCloseD3D.UseVisualStyleBackColor = true;
            this.guiButtonCloseD3D.Click += new System.EventHandler(this.guiButtonCloseD3D_Click);
            // 
            // guiButtonTestNotification
            // 
            this.guiButtonTestNotification.Location = new System.Drawing.Point(713, 306);
            this.guiButtonTestNotification.Name = "guiButtonTestNotification";
            this.guiButtonTestNotification.Size = new System.Drawing.Size(140, 23);
            this.guiButtonTestNotification.TabIndex = 14;
            this.guiButtonTestNotification.Text = "Test Notification";
            this.guiButtonTestNotification.UseVisualStyleBackColor = true;
            this.guiButtonTestNotification.Click += new System.EventHandler(this.guiButtonTestNotification_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // guiButtonClearNotifications
            // 
            this.guiButtonClearNotifications.Location = new System.Drawing.Point(729, 368);
            this.guiButtonClearNotifications.Name = "guiButtonClearNotifications";
            this.guiButtonClearNotifications.Size = new System.Drawing.Size(150, 23);
            this.guiButtonClearNotifications.TabIndex = 15;
            this.guiButtonClearNotifications.Text = "Test Clear Notifications";
            this.guiButtonClearNotifications.UseVisualStyleBackColor = true;
            this.guiButtonClearNotifications.Click += new System.EventHandler(this.guiButtonClearNotifications_Click);
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelVersion.Location = new System.Drawing.Point(177, 297);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(93, 13);
            this.labelVersion.TabIndex = 16;
            this.labelVersion.Text = "Version 0.0.2.4";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(122, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(91, 50);
            this.pictureBox2.TabIndex = 17;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = System.Drawing.Color.White;
            this.labelMessage.Font = new System.Drawing.Font("Impact", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new System.Drawing.Point(137, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(43, 17);
            this.labelMessage.TabIndex = 18;
            this.labelMessage.Text = "Boost!";
            // 
            // guiButtonExit
            // 
            this.guiButtonExit.Location = new System.Drawing.Point(182, 111);
            this.guiButtonExit.Name = "guiButtonExit";
            this.guiButtonExit.Size = new System.Drawing.Size(75, 23);
            this.guiButtonExit.TabIndex = 19;
            this.guiButtonExit.Text = "Exit";
            this.guiButtonExit.UseVisualStyleBackColor = true;
            this.guiButtonExit.Click += new System.EventHandler(this.guiButtonExit_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(95)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(283, 319);
            this.Controls.Add(this.guiButtonExit);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.guiButtonClearNotifications);
            this.Controls.Add(this.guiButtonTestNotification);
            this.Controls.Add(this.guiButtonCloseD3D);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.guiButtonD3DtoBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.guiButtonTestD3D);
            this.Controls.Add(this.guiButtonResetApp);
            this.Controls.Add(this.guiButtonDebug4);
            this.Controls.Add(this.guiButtonDebug3);
            this.Controls.Add(this.guiButtonDebug2);
            this.Controls.Add(this.guiButtonDebug);
            this.Controls.Add(this.guiButtonStop);
            this.Controls.Add(this.guiChkboxScan);
            this.Controls.Add(this.guiFormConsole);
            this.Controls.Add(this.guiButtonStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "OPOD - Overwatch Game Start Notification";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown_1);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
