/*
 * Reads named key/value dictionaries from configuration. The outer collection keys each dictionary
 * by its name, and each dictionary is a key/value collection that also carries a name attribute.
 * Get looks a dictionary up by that name.
 */
using System.Configuration;

namespace Valrivik.Configuration
{
    [ConfigurationCollection(typeof(DictionaryCollection))]
    public class DictionaryCollectionCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new DictionaryCollection();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((DictionaryCollection)element).Name;
        }

        public KeyValueConfigurationCollection Get(string name)
        {
            return (KeyValueConfigurationCollection) BaseGet(name);
        }
    }

    public class DictionaryCollection : KeyValueConfigurationCollection
    {
        const string NamePropertyName = "name";
        private static ConfigurationPropertyCollection _properties;
        private static ConfigurationProperty _nameProperty;

        /// <summary>
        /// The name property is built once for the type and is returned by the Properties override
        /// below.
        /// </summary>
        static DictionaryCollection()
        {
            _nameProperty = new ConfigurationProperty(NamePropertyName, typeof(string));
            _properties = new ConfigurationPropertyCollection();
            _properties.Add(_nameProperty);
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return _properties;
            }
        }

        [ConfigurationProperty(NamePropertyName, IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this[_nameProperty];
            }
        }

        public void Add()
        {
            BaseAdd(new KeyValueConfigurationElement("key", "value"));
        }
    }
}
