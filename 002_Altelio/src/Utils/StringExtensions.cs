namespace Altelio.Utils
{
    /// <summary>
    /// Checks on the text typed in the forms.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Whether the text is an e-mail address, by Android's own pattern.
        /// </summary>
        public static bool IsValidEmail(this string email)
        {
            return Android.Util.Patterns.EmailAddress.Matcher(email).Matches();
        }
    }
}
