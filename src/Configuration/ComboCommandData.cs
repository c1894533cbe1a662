/*
 * Configured composite command whose full name is Prefix followed by Name; each of its items
 * formats one positional field of a write request.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Valrivik.Commands;

namespace Valrivik.Configuration
{
    public class ComboCommandData : CommandData
    {
        const string PrefixProperty = "prefix";
        const string ItemsProperty = "items";

        [ConfigurationProperty(PrefixProperty, IsRequired = true)]
        public string Prefix
        {
            get { return (string)this[PrefixProperty]; }
            set { this[PrefixProperty] = value; }
        }

        [ConfigurationProperty(ItemsProperty, IsRequired = true)]
        [ConfigurationCollection(typeof(SingleCommandData))]
        public NamedElementCollection<SingleCommandData> Commands
        {
            get { return (NamedElementCollection<SingleCommandData>)this[ItemsProperty]; }
            set { this[ItemsProperty] = value; }
        }

        public override string CommandName
        {
            get { return Prefix + Name; }
        }

        public override string BuildWrite(params string[] values)
        {
            // Example: Prefix "P", Name "X", a byte item of Length 2 and a raw item, called with
            // "A" alone, give "write,PX,000A,,end.".
            return new Command(CommandName).BuildWrite(CreateFormattedValues(values).ToArray());
        }

        private IEnumerable<string> CreateFormattedValues(string[] actualValues)
        {
            var commands = Commands.ToList();
            // The item list drives the loop: missing trailing values get each item's default, and
            // values beyond the item count are dropped.
            for (var j = 0; j < commands.Count; j++)
            {
                if (j < actualValues.Length)
                {
                    yield return commands[j].Formatter.CreateFormattedValue(actualValues[j]);
                }
                else
                {
                    yield return commands[j].Formatter.CreateDefaultValue();
                }
            }
        }
    }
}
