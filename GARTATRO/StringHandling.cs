using System;

namespace GARTATRO
{
    public static class StringHandling
    {
        /// <summary>
        /// Drops the given word from the end of the text (e.g. the "AND" after the last condition of a built
        /// WHERE clause). Text that doesn't end with the word is given back as it is.
        /// </summary>
        public static string RemoveLast(string text, string word)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(word))
            {
                return text;
            }
            string trimmed = text.TrimEnd();
            if (trimmed.EndsWith(word, StringComparison.OrdinalIgnoreCase)
                && (trimmed.Length == word.Length || char.IsWhiteSpace(trimmed[trimmed.Length - word.Length - 1])))
            {
                return trimmed.Substring(0, trimmed.Length - word.Length).TrimEnd();
            }
            return text;
        }
    }
}
