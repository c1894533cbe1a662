/*
 * Sends the bare name "uprecord" as its read request and treats text as a read response when
 * Message's header or record check accepts it; BuildWrite and Extract throw
 * NotImplementedException.
 */
namespace Valrivik.Commands
{
    class UprecordCommand : Command
    {
        public const string CommandName = "uprecord";

        public UprecordCommand() : base(CommandName) { }

        public override string BuildRead()
        {
            return CommandName;
        }

        public override string BuildWrite(params string[] values)
        {
            throw new System.NotImplementedException();
        }

        public override bool IsReadResponse(string text)
        {
            return Message.IsHeader(text) || Message.IsRecored(text);
        }

        public override string Extract(string text)
        {
            throw new System.NotImplementedException();
        }
    }
}
