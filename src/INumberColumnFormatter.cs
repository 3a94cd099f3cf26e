/*
 * Declares a format string and provider pair, which Complex uses to render its parts.
 */
using System;

namespace DataTypes
{
    public interface INumberColumnFormatter
    {
        string Format { get; set; }
        IFormatProvider FormatInfo { get; set; }
    }
}
