/*
 * Maps command names to commands; Register returns a factory, so calls can be chained.
 */
namespace Valrivik.Commands
{
    public interface ICommandFactory
    {
        ICommand Create(string commandName);
        ICommandFactory Register(string name, ICommand command);
    }
}
