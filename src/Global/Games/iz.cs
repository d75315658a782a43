using System.Globalization;

namespace Global.Games
{
    public static class iz
    {
        /// <summary>
        /// The number with its digits grouped in threes by commas.
        /// </summary>
        public static string bdb(long value)
        {
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        }
    }
}
