/*
 * Looking up a string by any id always throws NotSupportedException instead of returning text.
 */
using System;

namespace App
{
    internal static class StringResources
    {
        internal static string ReadInternedString(int id)
        {
            throw new NotSupportedException("002's hidden data is not shipped");
        }
    }
}
