/*
 * Message keys for the game 6 history page; nameof makes each constant's value its own name, so
 * lookups use the identifier's text.
 */
namespace Global.Games.Message
{
    public static class c
    {
        public const string KEY_GAME6_HISTORYPAGE_TIPE = nameof(KEY_GAME6_HISTORYPAGE_TIPE);
        public const string KEY_GAME6_HISTORY_4Kf = nameof(KEY_GAME6_HISTORY_4Kf);
        public const string KEY_GAME6_HISTORYPAGE_BET = nameof(KEY_GAME6_HISTORYPAGE_BET);
        public const string KEY_GAME6_HISTORYPAGE_SCORE = nameof(KEY_GAME6_HISTORYPAGE_SCORE);
        public const string KEY_GAME6_HISTORYPAGE_DATE = nameof(KEY_GAME6_HISTORYPAGE_DATE);
    }
}
