/*
 * Recognises read responses that start with the command name, followed by an optional comma, a
 * payload, an optional comma and "end", and returns that payload. The lazy group keeps the payload
 * as short as possible, so for "ASN,12,end." it captures "12" without either comma.
 */
using System.Text.RegularExpressions;

namespace Valrivik.Commands
{
    internal sealed class AtomCommand : Command
    {
        private readonly Regex _readRegex;
        private readonly string _propertyName;

        public AtomCommand(string commandName, string propertyName) : base(commandName)
        {
            // The command name goes into the pattern as it stands, and only the start is anchored,
            // so text after "end" does not stop a match.
            var regexText = @"^"+commandName + @",?(.+?),?end\.?";
            _readRegex = new Regex(regexText);
            _propertyName = propertyName;
        }

        public override bool IsReadResponse(string text)
        {
            return _readRegex.IsMatch(text);
        }

        public override string Extract(string text)
        {
            // On text that does not match, the failed group yields an empty string rather than
            // throwing.
            return _readRegex.Match(text).Groups[1].Value;
        }
    }
}
