using System.Windows;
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
            // Runs after the base registrations, so type mappings from the configuration file are
            // added on top of Prism's defaults and can replace them.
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
