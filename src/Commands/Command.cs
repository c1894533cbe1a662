/*
 * Base of the text commands: requests are comma-joined fields ending in a dot, and responses are
 * classified and split by simple string checks that subclasses override. For a command named
 * "ASN", BuildRead gives "read,ASN,end." and BuildWrite("1", "2") gives "write,ASN,1,2,end.".
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Valrivik.Commands
{
    public class Command : ICommand
    {
        public const string Sepatator = ",";
        protected const string Read = "read";
        protected const string Write = "write";
        protected const string End = "end";
        protected const string Dot = ".";

        public const string AsnCommandName = "ASN";
        public const string BnaCommandName = "BNA";
        public const string BusCommandName = "BUS";

        /// <summary>
        /// Unanchored, so it finds the first word, comma, word, comma run anywhere in the text:
        /// both "read,ASN,end." and "write,ASN,12,end." yield "ASN".
        /// </summary>
        private const string ReadPattern = @"\w+,(\w+),(end)?\.?";
        private const string WordsOnlyPattern = @"^(\w+)$";
        private static Regex readCommandRegex = new Regex(ReadPattern);
        private static Regex wordsOnlyRegex = new Regex(WordsOnlyPattern);

        public readonly string _commandName;

        public Command(string commandName)
        {
            _commandName = commandName;
        }

        public virtual string BuildRead()
        {
            return string.Join(Sepatator,  new[] { Read, _commandName, End }) + Dot;
        }

        public virtual string BuildWrite(params string[] values)
        {
            var valueString = string.Join(Sepatator, values);
            return string.Join(Sepatator, new[] { Write, _commandName, valueString, End }) + Dot;
        }

        public virtual bool IsReadResponse(string text)
        {
            return text.StartsWith(_commandName) && text.EndsWith("end.");
        }

        public virtual bool IsWriteResponse(string text)
        {
            // Succeeds if any token appears anywhere, ignoring case, so any text containing the
            // command name or the word "write" counts as a write response.
            return new[] { Write, "is", "successful", "e6000", _commandName}.Any(i=>text.IndexOf(i, System.StringComparison.InvariantCultureIgnoreCase)!=-1);
        }

        public virtual string Extract(string text)
        {
            // Returns the second comma-separated field, so "ASN,12,end." gives "12"; text without
            // a comma throws IndexOutOfRangeException.
            return text.Split(new[] {Sepatator}, System.StringSplitOptions.None)[1];
        }

        public static string ExtractCommandName(string commandText)
        {
            // The read form is tried before the bare-word form, so "uprecord" falls through to the
            // second pattern and comes back unchanged.
            var regexes = new[] { readCommandRegex, wordsOnlyRegex };
            foreach (var regex in regexes)
            {
                var match = regex.Match(commandText);
                if (match.Success)
                {
                    return match.Groups[1].Value;
                }
            }
            throw new System.ArgumentException("command not recognized, " + commandText);
        }
    }
}
