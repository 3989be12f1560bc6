using System.Text.RegularExpressions;

namespace PriroTro
{
    public static class GSTINValidation
    {
        private const string CodeChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Two state digits, a PAN (5 letters, 4 digits, 1 letter), an entity character, 'Z', and
        /// a check character computed from the first 14 in base 36.
        /// </summary>
        public static bool IsGSTINValid(string gstin)
        {
            if (gstin == null || !Regex.IsMatch(gstin, "^[0-9]{2}[A-Z]{5}[0-9]{4}[A-Z][1-9A-Z]Z[0-9A-Z]$"))
                return false;
            int sum = 0;
            for (int i = 0; i < 14; i++)
            {
                int product = CodeChars.IndexOf(gstin[i]) * (i % 2 + 1);
                sum += product / 36 + product % 36;
            }
            return gstin[14] == CodeChars[(36 - sum % 36) % 36];
        }
    }
}
