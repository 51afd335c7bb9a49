using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>The text between start and end; empty when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        /// <summary>The text after the first mark; the text unchanged when the mark is missing.</summary>
        public static string GetAfter(this string text, string mark)
        {
            int index = text.IndexOf(mark);
            return index < 0 ? text : text.Substring(index + mark.Length);
        }

        /// <summary>The text before the first mark; the text unchanged when the mark is missing.</summary>
        public static string GetBefore(this string text, string mark)
        {
            int index = text.IndexOf(mark);
            return index < 0 ? text : text.Substring(0, index);
        }

        public static string ReplaceByEmpty(this string text, params string[] values)
        {
            return values.Aggregate(text, (result, value) => result.Replace(value, ""));
        }

        public static bool IsNotNullOrEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// The phone's digits, a leading + kept. With filterPhoneInitial set (initials separated by commas),
        /// a number that begins with none of them comes back empty. With phoneFormat set, its # marks take
        /// the digits in turn.
        /// </summary>
        public static string FormatPhone(string phone, string phoneFormat, string filterPhoneInitial)
        {
            string number = Regex.Replace(phone.Trim(), @"(?!^\+)\D", "");
            if (filterPhoneInitial.IsNotNullOrEmpty()
                && !filterPhoneInitial.Split(',').Select(x => x.Trim()).Any(x => x != "" && number.StartsWith(x))) return "";
            if (phoneFormat.IsNotNullOrEmpty())
            {
                var digits = number.Where(char.IsDigit).GetEnumerator();
                var formatted = new StringBuilder();
                foreach (char mark in phoneFormat)
                {
                    if (mark != '#') formatted.Append(mark);
                    else if (digits.MoveNext()) formatted.Append(digits.Current);
                }
                number = formatted.ToString();
            }
            return number;
        }
    }
}
