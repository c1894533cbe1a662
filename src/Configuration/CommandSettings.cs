/*
 * Configuration section that holds the combo commands, named key/value dictionaries and data type
 * providers, and also acts as the command factory. Create answers first from an in-memory registry
 * filled through Register. It then tries combo entries matched by Prefix plus Name, and last their
 * items matched by the parent's Prefix plus the item's Name. Registered commands come back as the
 * same instance each time, while configured ones are built anew on every call. The registry is not
 * part of the configuration and lives only as long as this section object.
 */
using System.Collections.Generic;
using Valrivik.Commands;
using System.Configuration;
using System.Linq;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Valrivik.Configuration
{
    public class CommandSettings : ConfigurationSection, ICommandFactory
    {
        public const string SectionName = "commandConfiguration";
        private const string CommandsPropertyName = "commands";
        private const string DictionaryCollectionName = "dictionaries";
        private const string DataTypeCollectionName = "dataTypes";

        private readonly Dictionary<string, ICommand> _registeredCommands = new Dictionary<string, ICommand>(); 
        [ConfigurationProperty(CommandsPropertyName)]
        public NamedElementCollection<ComboCommandData> ComboCommands
        {
            get { return (NamedElementCollection<ComboCommandData>)this[CommandsPropertyName]; }
            set { this[CommandsPropertyName] = value; }
        }

        [ConfigurationProperty(DictionaryCollectionName)]
        public DictionaryCollectionCollection Dictionary
        {
            get { return (DictionaryCollectionCollection)this[DictionaryCollectionName]; }
            set { this[DictionaryCollectionName] = value; }
        }

        [ConfigurationProperty(DataTypeCollectionName)]
        public ProviderSettingsCollection DataTypes
        {
            get { return (ProviderSettingsCollection)this[DataTypeCollectionName]; }
            set { this[DataTypeCollectionName] = value; }
        }

        public ComboCommandData GetComboCommandData(string commandName)
        {
            // Returns null when no combo's full name matches.
            return ComboCommands.FirstOrDefault(d => d.CommandName == commandName);
        }

        public CommandData GetCommandData(string commandName)
        {
            var combo = ComboCommands.FirstOrDefault(d => d.CommandName == commandName);
            if(combo!=null)
            {
                return combo;
            }
            // If several combos yield the same item name, the first in configuration order wins;
            // returns null when none matches.
            var atoms = from pair in ComboCommands.SelectMany(co => co.Commands, (co, atom) => new {co, atom})
                        where pair.co.Prefix + pair.atom.Name == commandName
                        select pair.atom;
            return atoms.FirstOrDefault();
        }

        public ICommand Create(string commandName)
        {
            if (_registeredCommands.ContainsKey(commandName)) return _registeredCommands[commandName];

            // A combo match yields a ComboCommand, while an item match yields only a plain Command
            // carrying the full name.
            var combo = GetComboCommandData(commandName);
            if (combo != null) return new ComboCommand(commandName, this);

            var result = ComboCommands.FirstOrDefault(i => i.Commands.Any(atom => i.Prefix + atom.Name == commandName));
            if (result != null) return new Command(commandName);
            throw new System.ArgumentException("unknown command name, " + commandName);
        }

        public bool ContainsCommand(string commandName)
        {
            // Consults only the configuration, so a name known only through Register is reported
            // as absent.
            return ComboCommands.Any(d => d.CommandName == commandName)
                || ComboCommands.Any(i=>i.Commands.Any(atom=> i.Prefix + atom.Name == commandName));
        }

        public ICommandFactory Register(string name, ICommand command)
        {
            // The indexer overwrites an existing entry, so registering a name twice keeps the last
            // command.
            _registeredCommands[name] = command;
            return this;
        }
    }
}
