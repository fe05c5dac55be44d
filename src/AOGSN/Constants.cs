/*
 * Holds fixed strings in nested static classes: application settings and endpoints, relative
 * bitmap image paths, and short messages. Each value is a const, so it is compiled into every
 * assembly that reads it, and changing one means rebuilding those callers.
 */
namespace AOGSN
{
    public static class Constants
    {
        public static class App
        {
            public const string Website = "https://app.example";
            public const string Email = "contact@app.example";
            /// <summary>
            /// EmailSubject and AppnameShort currently share the same text, but they are
            /// independent constants, so editing one leaves the other unchanged.
            /// </summary>
            public const string EmailSubject = "OPOD";
            public const string AppnameShort = "OPOD";
            public const string API_URL = "https://app.example/api/aogsn_app_call";
            public const string Autoupdate_URL = "https://app.example/static/autoupdate.xml";
        }

        public static class Images
        {
            public static class Overwatch
            {
                public static class Competitive
                {
                    /// <summary>
                    /// These paths are relative, so the file they reach depends on the working
                    /// directory or base folder that the caller resolves them against.
                    /// </summary>
                    public const string SmallIngameSearch_1920 = @"images/overwatch_searching_2_ingame_1920.bmp";
                    public const string LargeSearch_1920 = @"images/overwatch_searching_1920_1080.bmp";
                    public const string Found_1920 = @"images/overwatch_found_1920_1080.bmp";
                    public const string RoleSelect_1920 = @"images/role_select_1920.bmp";
                    public const string GroupInvite_1920 = @"images/invite_1920.bmp";
                    public const string SmallIngameSearch_1920_qp = @"images/ov_qp_search.bmp";
                    public const string LargeSearch_1920_qp = @"images/ov_qp_lsearch.bmp";
                    public const string Found_1920_qp = @"images/ov_qp_found.bmp";
                    public const string PickHero_1920_qp = @"images/ov_pick_hero.bmp";
                    public const string Found = @"images/overwatch_found.bmp";
                    public const string LargeSearch = @"images/overwatch_searching.bmp";
                    public const string SmallIngameSearch = @"images/overwatch_searching_2_ingame.bmp";
                    public const string SmallIngameSearch_2 = @"images/overwatch_searching_3_ingame.bmp";
                    /// <summary>
                    /// Leaving out the verbatim prefix makes no difference here because the path
                    /// contains no backslashes.
                    /// </summary>
                    public const string RoleSelect = "images/overwatch_role_select.bmp";
                }
            }
        }

        public static class Messages
        {
            /// <summary>
            /// These texts contain no format placeholders.
            /// </summary>
            public const string Error = "Error accessing api...";
            public const string Hello = "Hello ...";
        }
    }
}
