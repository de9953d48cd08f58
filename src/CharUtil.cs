namespace PasswordButtons
{
    internal static class CharUtil
    {
        /// <summary>
        /// True for A-Z and a-z, which the options call アルファベット.
        /// </summary>
        public static bool IsAlpha(char c)
        {
            return (c>='A' && c<='Z') || (c>='a' && c<='z');
        }
    }
}
