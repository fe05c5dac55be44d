/*
 * Three tests share one TestService fixture through the "service" collection. Two of them open a
 * logged-in window, click a debug button and read the console text box. The third exercises
 * SimpleJSON on its own, with no window or service.
 */
using System;
using SimpleJSON;
using Xunit;

namespace AOGSN.Tests
{
    [Collection("service")]
    public class JsonAndSettingsTests
    {
        private readonly TestService test;

        public JsonAndSettingsTests(TestService test)
        {
            this.test = test;
        }

        [Fact]
        public void TestJsonButtonReadsOverwritesAndBuilds()
        {
            using (Form1 form = test.LoggedInForm())
            {
                // The console is cleared first, so lines[0] is the debug button's first line and
                // not text written while the window started.
                form.Controls["guiFormConsole"].Text = "";
                TestService.Click(form, "guiButtonDebug");

                // The split covers both separators, so "\r\n" endings work, and empty entries are
                // dropped.
                string[] lines = TestService.Console(form).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                Assert.Equal("getLoginURL", lines[0]);
                // Only the beginning of this line, up to hardware_one, is checked.
                Assert.StartsWith("{\"type\":\"newValue\",\"security\":\"getLoginURL\",\"hardware_one\":\"{4BC87380-F700-CDD1-18A4-48282294EA47}\",", lines[1]);
                Assert.Equal("{\"hello\":\"world\"}", lines[2]);
            }
        }

        [Fact]
        public void ParsesTheServiceRepliesAndWritesThemBackCompact()
        {
            JSONNode reply = JSON.Parse(" {\"result\" : \"special\", \"email\":\"a\\\"b\\\\c\\u00e9\\n\", \"api_time\": 1.356709,\n \"list\":[1,true,null,{}], \"none\":null}");

            Assert.Equal("special", reply["result"].Value);
            Assert.Equal("a\"b\\c\u00e9\n", reply["email"].Value);
            Assert.Equal("1.356709", reply["api_time"].Value);
            // A JSON null and a missing key ("url") both give a null Value.
            Assert.Null(reply["none"].Value);
            Assert.Null(reply["url"].Value);

            reply["result"] = "ok!";
            reply["api_time"] = JSON.Parse("2");
            reply["url"] = "http://127.0.0.1/";
            // Replaced keys keep their place, and the new "url" goes last. Whitespace is dropped,
            // é is written as the raw character, and quote, backslash and newline stay escaped.
            Assert.Equal("{\"result\":\"ok!\",\"email\":\"a\\\"b\\\\c\u00e9\\n\",\"api_time\":2,\"list\":[1,true,null,{}],\"none\":null,\"url\":\"http://127.0.0.1/\"}", reply.ToString());

            // Truncated or non-JSON text throws FormatException.
            Assert.Throws<FormatException>(() => JSON.Parse("{\"result\":\"ok!\""));
            Assert.Throws<FormatException>(() => JSON.Parse("<html>"));
        }

        [Fact]
        public void AppSettingsAreSavedAndReadBackAtOnce()
        {
            using (Form1 form = test.LoggedInForm())
            {
                TestService.Click(form, "guiButtonDebug2");

                // PointApiAt wrote API_URL, so the listing shows the value the fixture set.
                Assert.Contains("Key: API_URL Value: " + test.Service.BaseUrl + "api/aogsn_app_call", TestService.Console(form));
                Assert.Equal("another_new_value", new LANRALIASettings().GetAppSettingValue("firstLoad", "default"));
                // A fresh reader sees the firstLoad value at once, while secondLoad falls back to
                // the given default.
                Assert.Equal("default", new LANRALIASettings().GetAppSettingValue("secondLoad", "default"));
            }
        }
    }
}
