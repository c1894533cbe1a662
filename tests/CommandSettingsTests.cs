/*
 * Checks CommandSettings read from commands.config next to the test binaries: command lookups, its
 * use as a command factory, dictionaries, field formatting and combo write framing. It also checks
 * that the shipped Valrivik.exe.config loads and that baud rate lists parse.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Valrivik.Commands;
using Valrivik.Configuration;
using Xunit;

namespace Valrivik.Tests
{
    public class CommandSettingsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test opens the file again.
        /// </summary>
        private readonly CommandSettings _settings = Open("commands.config");

        private static CommandSettings Open(string fileName)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppContext.BaseDirectory, fileName) };
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return (CommandSettings)configuration.GetSection(CommandSettings.SectionName);
        }

        [Fact]
        public void FindsCommandData()
        {
            Assert.Equal("bus", _settings.GetComboCommandData("BUS").Description);
            Assert.Equal("text", _settings.GetCommandData("BTX").Description);
            // GetCommandData also returns combo entries such as BNA, and an unknown name gives
            // null rather than throwing.
            Assert.IsType<ComboCommandData>(_settings.GetCommandData("BNA"));
            Assert.Null(_settings.GetCommandData("XYZ"));
            Assert.True(_settings.ContainsCommand("BTX"));
        }

        [Fact]
        public void CreatesCommands()
        {
            var fdt = new FdtCommand();
            _settings.Register(FdtCommand.CommandName, fdt);

            Assert.Same(fdt, _settings.Create(FdtCommand.CommandName));
            // A registered command comes back from Create, yet ContainsCommand does not count it;
            // an unknown name makes Create throw.
            Assert.False(_settings.ContainsCommand(FdtCommand.CommandName));
            Assert.IsType<ComboCommand>(_settings.Create("BUS"));
            Assert.Equal("read,BTX,end.", Assert.IsType<Command>(_settings.Create("BTX")).BuildRead());
            Assert.Throws<ArgumentException>(() => _settings.Create("XYZ"));
        }

        [Fact]
        public void GetsDictionaries()
        {
            Assert.Equal("Odd", _settings.Dictionary.Get("parity")["1"].Value);
            Assert.Null(_settings.Dictionary.Get("none"));
        }

        [Fact]
        public void FormatsFieldsByDataType()
        {
            var fields = _settings.GetComboCommandData("BUS").Commands.ToList();

            // Worked example: the first BUS field zero-pads A to 000A with default 0000, and the
            // second turns "ab  " into ab.
            Assert.Equal("000A", fields[0].Formatter.CreateFormattedValue("A"));
            Assert.Equal("0000", fields[0].Formatter.CreateDefaultValue());
            Assert.Equal("ab", fields[1].Formatter.CreateFormattedValue("ab  "));
        }

        [Fact]
        public void ComboBuildsWriteFromItsFields()
        {
            var combo = _settings.GetComboCommandData("BUS");

            // Too few values leave empty fields and surplus ones are dropped: A gives 000A,, while
            // A, b, extra gives 000A,b.
            Assert.Equal("write,BUS,000A,,end.", combo.BuildWrite("A"));
            Assert.Equal("write,BUS,000A,b,end.", combo.BuildWrite("A", "b", "extra"));
        }

        [Fact]
        public void ShippedConfigurationLoads()
        {
            var settings = Open("Valrivik.exe.config");

            Assert.Equal(2, settings.DataTypes.Count);
            foreach (ProviderSettings dataType in settings.DataTypes)
            {
                Assert.NotNull(Type.GetType(dataType.Type));
            }
        }

        [Fact]
        public void BaudRatesParse()
        {
            // The empty entry is skipped, which leaves 9600 and 19200, and the first of them
            // becomes the default.
            var baudRate = new BaudRateConfiguration { SupportedConfiguration = "9600,,19200" };

            Assert.Equal(new[] { 9600, 19200 }, baudRate.Supported);
            Assert.Equal(9600, baudRate.Default);
        }
    }
}
