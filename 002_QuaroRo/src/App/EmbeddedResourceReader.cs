/*
 * Reading an integer at any offset always throws NotSupportedException instead of returning a
 * value.
 */
using System;

namespace App
{
    internal static class EmbeddedResourceReader
    {
        internal static int ReadInt32(int offset)
        {
            throw new NotSupportedException("002's hidden data is not shipped");
        }
    }
}
