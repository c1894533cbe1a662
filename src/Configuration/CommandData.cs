/*
 * Base configuration element for commands, with a required description. BuildUp, BuildWrite,
 * CommandName and Extract throw NotImplementedException unless a subclass overrides them.
 * ComboCommandData overrides CommandName and BuildWrite, while SingleCommandData overrides none,
 * so CommandSettings matches items by joining the parent's Prefix with the item's Name rather than
 * reading CommandName.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Valrivik.Configuration
{
    [System.Diagnostics.DebuggerDisplay("{Name}")]
    public class CommandData : NamedConfigurationElement
    {
        const string DescriptionProperty = "description";

        [ConfigurationProperty(DescriptionProperty, IsRequired = true)]
        public string Description
        {
            get { return (string)this[DescriptionProperty]; }
            set { this[DescriptionProperty] = value; }
        }

        public virtual void BuildUp(object obj, string text)
        {
            throw new NotImplementedException();
        }

        public virtual string BuildWrite(params string[] values)
        {
            throw new NotImplementedException();
        }

        public virtual string CommandName
        {
            get { throw new NotImplementedException(); }
        }

        public virtual T Extract<T>(string text, string itemName)
        {
            throw new NotImplementedException();
        }
    }
}
