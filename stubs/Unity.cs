// Stand-in for Unity 2's names (Microsoft.Practices.Unity, its Configuration and InterceptionExtension),
// which no registry here serves: only the members that Valrivik calls, handed on to the Unity 5 package.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using Unity;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static T Resolve<T>(this IUnityContainer container)
        {
            return global::Unity.UnityContainerExtensions.Resolve<T>(container);
        }

        public static IUnityContainer RegisterInstance<T>(this IUnityContainer container, T instance)
        {
            return global::Unity.UnityContainerExtensions.RegisterInstance(container, instance);
        }
    }
}

namespace Microsoft.Practices.Unity.Configuration
{
    public static class UnityContainerConfigurationExtensions
    {
        /// <summary>
        /// Registers each mapping of the optional "unity" section: the key names a type, the value
        /// the type mapped to it, both assembly-qualified.
        /// </summary>
        public static IUnityContainer LoadConfiguration(this IUnityContainer container)
        {
            var mappings = ConfigurationManager.GetSection("unity") as NameValueCollection;
            if (mappings == null)
            {
                return container;
            }
            foreach (string from in mappings)
            {
                container.RegisterType(Type.GetType(from, true), Type.GetType(mappings[from], true));
            }
            return container;
        }
    }
}

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

    public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

    public interface IInterceptionBehavior
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);
        IEnumerable<Type> GetRequiredInterfaces();
        bool WillExecute { get; }
    }

    public interface IMethodInvocation
    {
        object Target { get; }
        IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs);
    }

    public interface IMethodReturn
    {
        Exception Exception { get; set; }
    }
}
