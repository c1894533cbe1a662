// Stand-in for Prism 4, which no registry here serves: only the members that Valrivik calls.
using System;
using System.Windows;
using Microsoft.Practices.Prism.Modularity;
using Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        private IModuleCatalog _moduleCatalog;

        protected IUnityContainer Container { get; private set; }

        /// <summary>
        /// Unlike Prism's Run, this stub never calls InitializeShell or initializes modules after
        /// CreateShell.
        /// </summary>
        public void Run()
        {
            _moduleCatalog = CreateModuleCatalog();
            Container = new UnityContainer();
            ConfigureContainer();
            CreateShell();
        }

        protected abstract IModuleCatalog CreateModuleCatalog();

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(_moduleCatalog);
        }

        protected abstract DependencyObject CreateShell();
    }
}

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModuleCatalog
    {
    }

    public class ConfigurationModuleCatalog : IModuleCatalog
    {
    }
}

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand : System.Windows.Input.ICommand
    {
        private readonly Action _executeMethod;

        public DelegateCommand(Action executeMethod)
        {
            _executeMethod = executeMethod;
        }

        /// <summary>
        /// Handlers are discarded here, whereas Prism's DelegateCommand can raise this event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _executeMethod();
        }
    }
}
