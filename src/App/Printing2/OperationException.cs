using System;

namespace App.Printing2
{
    /// <summary>
    /// No printer is installed, so the job cannot start.
    /// </summary>
    internal sealed class OperationException : Exception
    {
        public OperationException(string message = null, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
