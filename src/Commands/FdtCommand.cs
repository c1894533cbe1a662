/*
 * Handles the "KDT" command, whose read responses are recognised by containing a date or a time
 * anywhere in the text. GetTime and GetDateString take the first such match and split it into
 * fields, so "12:05:30" gives "12", "05" and "30".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Valrivik.Commands
{
    class FdtCommand : Command
    {
        public const string CommandName = "KDT";
        /// <summary>
        /// The year is "20" plus one or two digits, followed by a month and a day of one or two
        /// digits each, separated by dots.
        /// </summary>
        private const string DatePattern = @"20\d{1,2}\.\d{1,2}\.\d{1,2}";
        private const string TimePattern = @"\d{1,2}:\d{1,2}:\d{1,2}";
        public FdtCommand() : base(CommandName) { }

        public override bool IsReadResponse(string text)
        {
            return IsDateResponse(text) || IsTimeResponse(text);
        }

        public override bool IsWriteResponse(string text)
        {
            // Both checks are case-sensitive, unlike the base IsWriteResponse.
            return !string.IsNullOrEmpty(text) && text.Contains(Write) && text.Contains(CommandName);
        }

        public static bool IsTimeResponse(string text)
        {
            return Regex.IsMatch(text, TimePattern);
        }

        public static string[] GetTime(string text)
        {
            // Without a match, Value is empty, so the split returns one empty string rather than
            // an empty array.
            var timeString = Regex.Match(text, TimePattern).Value;
            return timeString.Split(new[]{':'});
        }

        public static bool IsDateResponse(string text)
        {
            return Regex.IsMatch(text, DatePattern);
        }

        public static string[] GetDateString(string text)
        {
            var dateString = Regex.Match(text, DatePattern).Value;
            return dateString.Split(new[]{'.'});
        }
    }
}
