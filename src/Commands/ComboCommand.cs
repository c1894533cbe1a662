/*
 * Command named by a configured combo entry; it keeps the settings it came from but otherwise
 * behaves as the base Command.
 */
using Valrivik.Configuration;

namespace Valrivik.Commands
{
    internal sealed class ComboCommand : Command
    {
        private CommandSettings _settings;
        public ComboCommand(string commandName, CommandSettings settings) : base(commandName)
        {
            _settings = settings;
        }

    }
}
