using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AOGSN.Tests
{
    [Collection("service")]
    public class LoginTests
    {
        private readonly TestService test;

        public LoginTests(TestService test)
        {
            this.test = test;
        }

        [Fact]
        public void WindowShowsItsArtAndWelcomesALoggedInUser()
        {
            using (Form1 form = test.LoggedInForm())
            {
                Assert.True(form.Visible);
                Assert.NotNull(form.Icon);
                Assert.Equal(new System.Drawing.Size(123, 138), ((PictureBox)form.Controls["pictureBox1"]).Image.Size);
                Assert.Contains("We love and missed you!", TestService.Console(form));
            }
        }

        [Fact]
        public void WebLoginGivesTheTokensOnTheNextStart()
        {
            // A second TestService has an empty account table, so the "0" token leads to a fresh
            // login address. Its Dispose only stops the listener, and the settings still name its
            // address, hence the repointing in finally.
            var newService = new TestService();
            try
            {
                using (Form1 form = TestService.NewForm("0"))
                {
                    string token = newService.LogIn(form);

                    Assert.NotEqual("0", token);
                    Assert.Equal("player@example.com", Properties.Settings.Default.current_user_email);
                    Assert.Contains("Great to see you!!", TestService.Console(form));
                }
            }
            finally
            {
                newService.Dispose();
                test.PointApiAt(test.Service.BaseUrl);
            }
        }

        [Fact]
        public void UnknownTokenResetsTheLogin()
        {
            var form = TestService.NewForm("unknown");
            Properties.Settings.Default.current_user_email = "player@example.com";

            Assert.Equal(new[] { "Error" }, TestService.AnswerDialogs(() => form.runAccessTokenCheck("unknown")));

            Assert.Equal("0", Properties.Settings.Default.access_token);
            Assert.Equal("0", Properties.Settings.Default.current_user_email);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void FirstRunAsksToLogInAndRemembersIt()
        {
            // FreePort releases the port it finds, so nothing listens at this address.
            test.PointApiAt("http://127.0.0.1:" + TestService.FreePort() + "/");
            try
            {
                Form1 form = TestService.NewForm("0");
                // This is set after NewForm, because NewForm always writes "no".
                Properties.Settings.Default.first_time_running = "yes";

                Assert.Equal("First time login", TestService.AnswerDialogs(() => form.Show())[0]);

                Assert.Equal("no", Properties.Settings.Default.first_time_running);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                test.PointApiAt(test.Service.BaseUrl);
            }
        }

        [Fact]
        public void LogOutPutsBackTheFirstRunSettingsAndCloses()
        {
            Form1 form = test.LoggedInForm();

            Assert.Equal(new[] { "Reset OPOD" }, TestService.AnswerDialogs(() => TestService.Click(form, "guiButtonResetApp")));

            // Reset puts back the first-run values: flag "yes", token and email "0".
            Assert.Equal("yes", Properties.Settings.Default.first_time_running);
            Assert.Equal("0", Properties.Settings.Default.access_token);
            Assert.Equal("0", Properties.Settings.Default.current_user_email);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ExitClearsTheScreenImageAndNotifications()
        {
            Form1 form = test.LoggedInForm();
            // The file is created empty so the test can check that exit deletes it.
            File.WriteAllText(Path.GetTempPath() + "galdeto.dat", "");
            TestService.Click(form, "guiButtonTestNotification");
            NotifyIcon popup = form.listOfNotifications[0];

            Assert.Equal(new[] { "Exit OPOD" }, TestService.AnswerDialogs(() => TestService.Click(form, "guiButtonExit")));

            Assert.True(form.IsDisposed);
            Assert.False(File.Exists(Path.GetTempPath() + "galdeto.dat"));
            Assert.False(popup.Visible);
            Assert.Equal(0, form.clearNotifications);
        }

        [Fact]
        public void NoAnswerClosesWithAnErrorAndKeepsTheLogin()
        {
            test.PointApiAt("http://127.0.0.1:" + TestService.FreePort() + "/");
            try
            {
                // An unanswered check ends with one "Error" dialog and a closed window for both
                // tokens. Unlike the not_found case, the stored token is left as it was.
                foreach (string token in new[] { "0", "kept" })
                {
                    var form = TestService.NewForm(token);

                    Assert.Equal(new[] { "Error" }, TestService.AnswerDialogs(() => form.runAccessTokenCheck(token)));

                    Assert.Equal(token, Properties.Settings.Default.access_token);
                    Assert.True(form.IsDisposed);
                }
            }
            finally
            {
                test.PointApiAt(test.Service.BaseUrl);
            }
        }
    }
}
