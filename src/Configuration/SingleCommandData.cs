/*
 * Describes one field of a combo command and supplies the formatter that turns a value into that
 * field's text. The formatter type comes from the dataTypes provider entry named by DataType,
 * which defaults to "raw", and is given the field's Length. RawTypeData passes text through with
 * trailing spaces trimmed, while ByteTypeData treats Length as a byte count written as two
 * characters per byte.
 */
using System;
using System.Configuration;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Valrivik.Configuration
{
    public class SingleCommandData : CommandData
    {
        const string LengthProperty = "length";
        const string DataTypeProperty = "dataType";
        const string PaddingDirectionProperty = "paddingDirection";
        public const string StringDataTypeName = "raw";

        [ConfigurationProperty(LengthProperty, DefaultValue = 1)]
        public int Length
        {
            get { return (int)this[LengthProperty]; }
            set { this[LengthProperty] = value; }
        }

        [ConfigurationProperty(DataTypeProperty, DefaultValue = StringDataTypeName)]
        public string DataType
        {
            get { return (string)this[DataTypeProperty]; }
            set { this[DataTypeProperty] = value; }
        }

        public IFormat Formatter
        {
            get
            {
                // Reloads the section from configuration on each access, so every call creates a
                // new formatter; an unknown data type name or an unresolvable type name makes the
                // lookup throw.
                var p = (CommandSettings)CurrentConfiguration.GetSection(CommandSettings.SectionName);
                var type = Type.GetType(p.DataTypes[DataType].Type);
                // The configured type must derive from RawTypeData and have a parameterless
                // constructor, or the creation or the cast throws.
                var result = (RawTypeData) Activator.CreateInstance(type);
                result.Length = Length;
                return result;
            } 
        }
    }

    public class RawTypeData : IFormat
    {
        public int Length { get; set; }

        public virtual string CreateDefaultValue()
        {
            return string.Empty;
        }

        public virtual string CreateFormattedValue(string actualValue)
        {
            // Length is ignored here: the value is only stripped of trailing spaces.
            return actualValue.TrimEnd(' ');
        }
    }

    public class ByteTypeData : RawTypeData
    {
        public override string CreateDefaultValue()
        {
            return new string('0', Length*2);
        }

        public override string CreateFormattedValue(string actualValue)
        {
            // Example with Length 2: "1F" becomes "001F"; longer input is not cut down.
            return actualValue.PadLeft(Length*2, '0');
        }

    }
}
