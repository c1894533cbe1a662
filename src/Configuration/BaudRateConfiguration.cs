/*
 * Configuration element that lists the supported baud rates in one comma-separated attribute, plus
 * a default that is 9600 when omitted.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Valrivik.Configuration
{
    public class BaudRateConfiguration : ConfigurationElement
    {
        const string SupportedName = "supported";
        const string DefaultName = "default";

        [ConfigurationProperty(SupportedName, IsRequired = true)]
        public string SupportedConfiguration
        {
            get { return (string)this[SupportedName]; }
            set { this[SupportedName] = value; }
        }

        public IEnumerable<int> Supported
        {
            get
            {
                // Parsed again on each enumeration. Empty entries are dropped, so "9600,,19200"
                // gives 9600 and 19200, while a non-numeric entry throws FormatException only when
                // the sequence is enumerated.
                var items = SupportedConfiguration.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                return items.Select(b => Convert.ToInt32(b));
            }
        }

        [ConfigurationProperty(DefaultName, IsRequired = false, DefaultValue = 9600)]
        public int Default
        {
            get { return (int)this[DefaultName]; }
            set { this[DefaultName] = value; }
        }
    }
}
