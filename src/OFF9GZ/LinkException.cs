using System;

namespace OFF9GZ
{
    /// <summary>
    /// The echo of a sent frame did not come back unchanged in time.
    /// </summary>
    internal sealed class LinkException : Exception
    {
    }
}
