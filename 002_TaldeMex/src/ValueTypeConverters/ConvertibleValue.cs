using System.ComponentModel;

namespace ValueTypeConverters
{
    /// <summary>
    /// A value the designer serializes through ConvertibleValueTypeConverter, which rebuilds it
    /// with this parameterless constructor.
    /// </summary>
    [TypeConverter(typeof(ConvertibleValueTypeConverter))]
    internal class ConvertibleValue
    {
        public ConvertibleValue()
        {
        }
    }
}
