using Valrivik.Configuration;

namespace Valrivik.Commands
{
    /// <summary>
    /// Keeps the settings it was created from and adds no behaviour beyond Command.
    /// </summary>
    internal sealed class ComboCommand : Command
    {
        private CommandSettings _cs;
        public ComboCommand(string commandName, CommandSettings cs) : base(commandName)
        {
            _cs = cs;
        }

    }
}
