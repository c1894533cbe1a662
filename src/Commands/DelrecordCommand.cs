/*
 * Sends the bare name "delrecord" as its read request, refuses writes with NotSupportedException
 * and hands back any response text unchanged.
 */
using System;

namespace Valrivik.Commands
{
    class DelrecordCommand : Command
    {
        public const string CommandName = "delrecord";

        public DelrecordCommand() : base(CommandName) { }

        public override string BuildRead()
        {
            return CommandName;
        }

        public override string BuildWrite(params string[] values)
        {
            throw new NotSupportedException();
        }

        public override string Extract(string text)
        {
            return text;
        }

    }
}
