namespace App.Converters
{
    using System;

    /// <summary>
    /// Thrown by Transform when text cannot be turned back into a stored value.
    /// </summary>
    internal sealed class ConversionException : Exception
    {
        public ConversionException(string message = null, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Thrown by Process when a converter does not apply to the value it is given.
    /// </summary>
    internal sealed class ConversionMismatchException : Exception
    {
        public ConversionMismatchException(string message = null, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
