#pragma warning disable 1591

namespace App.Diagnostics
{
    using System;
    using System.IO;
    
    
    /// <summary>
    /// The decoder of this assembly's hidden string table. The table is not shipped, so every read
    /// fails.
    /// </summary>
    internal static class PayloadDecoder
    {
        
        internal static byte[] ReadPayloadOrFallback(int version, Stream stream)
        {
            throw new NotSupportedException("QuaroRo.Plugins.ResourceTranslator's hidden data is not shipped");
        }
    }
}

#pragma warning restore 1591
