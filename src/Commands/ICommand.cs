/*
 * Contract for one device command: it builds read and write requests and parses their replies.
 */
namespace Valrivik.Commands
{
    public interface ICommand
    {
        string BuildRead();
        string BuildWrite(params string[] values);
        bool IsReadResponse(string text);
        bool IsWriteResponse(string text);
        string Extract(string text);
    }
}
