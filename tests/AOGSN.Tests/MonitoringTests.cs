using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Competitive = AOGSN.Constants.Images.Overwatch.Competitive;

namespace AOGSN.Tests
{
    [Collection("service")]
    public class MonitoringTests
    {
        private readonly TestService test;

        public MonitoringTests(TestService test)
        {
            this.test = test;
        }

        /// <summary>
        /// Saves a grey 640x480 screen image showing the reference image at (100, 50), or nothing;
        /// with veil, under a grey veil that moves every channel by about 20.
        /// </summary>
        private static string Screen(string image, bool veil = false)
        {
            // Every call writes this one path, so a returned path holds only the latest image.
            string path = Path.GetTempPath() + "aogsn_test_screen.bmp";
            using (var screen = new Bitmap(640, 480))
            using (Graphics g = Graphics.FromImage(screen))
            {
                g.Clear(Color.Gray);
                if (image != null)
                {
                    using (var reference = new Bitmap(image))
                        g.DrawImageUnscaled(reference, 100, 50);
                }
                if (veil)
                {
                    // Alpha 40 of 255 moves each channel toward 128 by about (128 − c)·40/255.
                    // Black goes to about 20 and white to about 235.
                    using (var brush = new SolidBrush(Color.FromArgb(40, 128, 128, 128)))
                        g.FillRectangle(brush, 0, 0, 640, 480);
                }
                screen.Save(path, ImageFormat.Bmp);
            }
            return path;
        }

        [Fact]
        public void ImageSearchInASavedScreenImage()
        {
            string screen = Screen(Competitive.Found);

            // With the third argument 1, the result lies 16 and 12 beyond the top-left match (100,
            // 50) that 0 gives.
            Assert.Equal("116|62", Form1.galdeto_image_search_by_screen_image(Competitive.Found, screen, 1, 0, 0, 0, 0));
            Assert.Equal("100|50", Form1.galdeto_image_search_by_screen_image(Competitive.Found, screen, 0, 0, 0, 0, 0));
            // The area call finds the match with 200, 100 in these argument positions and expects
            // NOTFOUND with 120, 70.
            Assert.Equal("100|50", Form1.galdeto_image_search_area_by_screen_image(Competitive.Found, screen, 0, 0, 0, 0, 200, 100, 0, 0));
            Assert.Equal("NOTFOUND", Form1.galdeto_image_search_area_by_screen_image(Competitive.Found, screen, 0, 0, 0, 0, 120, 70, 0, 0));
            // LargeSearch is not drawn on this screen.
            Assert.Equal("NOTFOUND", Form1.galdeto_image_search_by_screen_image(Competitive.LargeSearch, screen, 0, 0, 0, 0, 70));
            // A missing reference gives "file_not_found" only with the fourth argument 1, and
            // NOTFOUND with 0. A missing screen file also gives NOTFOUND.
            Assert.Equal("file_not_found", Form1.galdeto_image_search_by_screen_image("images/missing.bmp", screen, 0, 1, 0, 0, 70));
            Assert.Equal("NOTFOUND", Form1.galdeto_image_search_by_screen_image("images/missing.bmp", screen, 0, 0, 0, 0, 70));
            Assert.Equal("NOTFOUND", Form1.galdeto_image_search_by_screen_image(Competitive.Found, Path.GetTempPath() + "missing.dat", 0, 0, 0, 0, 70));

            string veiled = Screen(Competitive.Found, true);
            // The veil shifts channels by up to about 20, so a match is expected with 50 as the
            // last argument and none with 10.
            Assert.Equal("100|50", Form1.galdeto_image_search_by_screen_image(Competitive.Found, veiled, 0, 0, 0, 0, 50));
            Assert.Equal("NOTFOUND", Form1.galdeto_image_search_by_screen_image(Competitive.Found, veiled, 0, 0, 0, 0, 10));
        }

        [Fact]
        public void EachStateIsDetectedFromTheScreenImage()
        {
            // One api serves every case, so each detectState must replace the earlier state, image
            // ID and matches. The null screen, tested last, must give "unknown", an empty ID and
            // no matches.
            var api = new LANRALIAApi();
            var cases = new[]
            {
                (Competitive.Found, "game_found"),
                (Competitive.PickHero_1920_qp, "game_found"),
                (Competitive.RoleSelect_1920, "role_select"),
                (Competitive.GroupInvite_1920, "group_invite"),
                (Competitive.LargeSearch, "searching_game"),
                (Competitive.SmallIngameSearch_1920_qp, "searching_game"),
                (null, "unknown"),
            };

            foreach (var (image, state) in cases)
            {
                api.detectState(Screen(image));

                Assert.Equal(state, api.getDetectedState());
                Assert.Equal(image ?? "", api.getDetectedImageID());
                Assert.Equal(image == null ? 0 : 1, api.recentMatches.Count);
            }
        }

        [Fact]
        public void GameFoundWhileMonitoringIsReportedToTheService()
        {
            // This 64x48 borderless window puts the unscaled found image at (400, 300) on the real
            // screen for the capture to see.
            using (Form1 form = test.LoggedInForm())
            using (var game = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(400, 300), ClientSize = new Size(64, 48), BackgroundImage = new Bitmap(Competitive.Found), BackgroundImageLayout = ImageLayout.None })
            using (var timer = new Timer { Interval = 100 })
            {
                // The count is taken before starting, so a single new report ends the run. Failing
                // that, Stop is clicked after 30 seconds.
                int reported = test.Service.GameStarts.Count;
                DateTime giveUp = DateTime.Now.AddSeconds(30);
                // A Windows Forms timer ticks only while messages are pumped. The capture window's
                // loop must therefore pump them while captureScreenshot blocks.
                timer.Tick += (sender, e) =>
                {
                    if (test.Service.GameStarts.Count > reported || DateTime.Now > giveUp)
                        TestService.Click(form, "guiButtonStop");
                };
                game.Show();
                TestService.Click(form, "guiButtonStart");
                timer.Start();

                // Mono can't tell window titles, so the capture window is opened directly; it runs
                // until Stop closes it.
                form.captureScreenshot(IntPtr.Zero);

                // Exactly one report is expected, and after Stop the capture window is cleared.
                Assert.Equal(reported + 1, test.Service.GameStarts.Count);
                Assert.Contains("Game started!", TestService.Console(form));
                Assert.Contains("Feels so good telling you that!", TestService.Console(form));
                Assert.Null(form.d3dWindow);
                form.Close();
            }
        }
    }
}
