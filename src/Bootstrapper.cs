/*
 * Starts the Prism application on a Unity container. Modules come from the application
 * configuration file. The command factory is the command configuration section itself, filled with
 * fixed commands before the container receives it. ConfigureContainer runs the base setup first so
 * that Container exists, and CreateShell then resolves the main window from that container and
 * shows it.
 */
using System.Configuration;
using System.Windows;
using Valrivik.Commands;
using Valrivik.Configuration;
using Valrivik.Views;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
 using Microsoft.Practices.Prism.Modularity;

namespace Valrivik
{
    internal class Bootstrapper:UnityBootstrapper
    {
        protected override IModuleCatalog CreateModuleCatalog()
        {
            return new ConfigurationModuleCatalog();
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            // Reads the section from the executable's own configuration file; if the section is
            // absent, GetSection returns null and the Register chain below throws.
            var settings = (CommandSettings)ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection(CommandSettings.SectionName);
            // Register returns the same settings object, so the chain fills one registry. Create
            // answers these names before any lookup in the configured combo commands, and a
            // repeated name replaces the earlier entry.
            var factory = settings.Register(FdtCommand.CommandName, new FdtCommand())
                .Register(UprecordCommand.CommandName, new UprecordCommand())
                .Register(DelrecordCommand.CommandName, new DelrecordCommand())
                .Register(Command.AsnCommandName, new AtomCommand(Command.AsnCommandName, Command.AsnCommandName))
                .Register(Command.BnaCommandName, new AtomCommand(Command.BnaCommandName, Command.BnaCommandName))
                .Register(Command.BusCommandName, new AtomCommand(Command.BusCommandName, Command.BusCommandName));
            // Registered as a single instance, so every resolve of ICommandFactory gets this
            // settings object together with its registry.
            Container.RegisterInstance<ICommandFactory>(factory);
            Container.LoadConfiguration();
        }

        protected override DependencyObject CreateShell()
        {
            var shell = Container.Resolve<ShellView>();
            shell.Show();
            return shell;
        }
    }
}
