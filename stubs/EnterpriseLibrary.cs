// Stand-in for Enterprise Library 5 (Common configuration and Logging), which no registry here
// serves: only the members that Valrivik calls.
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public class NamedConfigurationElement : ConfigurationElement
    {
        const string NameProperty = "name";

        [ConfigurationProperty(NameProperty, IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this[NameProperty]; }
            set { this[NameProperty] = value; }
        }
    }

    /// <summary>
    /// Elements keyed by Name, enumerated in document order.
    /// </summary>
    public class NamedElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : NamedConfigurationElement, new()
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        public new IEnumerator<T> GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        public static void Write(object message)
        {
            Trace.WriteLine(message);
        }
    }
}
