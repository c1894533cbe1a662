using Valrivik.Commands;

namespace Valrivik
{
    static class Message
    {
        /// <summary>
        /// A header line starts with the uprecord command name.
        /// </summary>
        public static bool IsHeader(string text)
        {
            return text.StartsWith(UprecordCommand.CommandName);
        }

        /// <summary>
        /// A record line holds both a date and a time.
        /// </summary>
        public static bool IsRecored(string text)
        {
            return FdtCommand.IsDateResponse(text) && FdtCommand.IsTimeResponse(text);
        }
    }
}
