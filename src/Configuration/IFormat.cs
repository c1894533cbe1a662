/*
 * Gives a default value, or turns an actual value into its formatted text.
 */
namespace Valrivik.Configuration
{
    public interface IFormat
    {
        string CreateDefaultValue();
        string CreateFormattedValue(string actualValue);
    }
}
