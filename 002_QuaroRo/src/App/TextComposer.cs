/*
 * Builds a string by repeatedly taking one character from each token in a list and shortening that
 * token. Every index, position and length it uses comes from EmbeddedResourceReader.ReadInt32
 * rather than from literals, and the characters are joined in the order they were taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    internal sealed class TextComposer : ICombiner026
    {
        public string Combine(params string[] mbsTokens)
        {
            if (mbsTokens == null)
            {
                throw new ArgumentNullException(StringResources.ReadInternedString(2000));
            }

            return PrefixedToken(mbsTokens);
        }

        private string PrefixedToken(string[] mbsTokens)
        {
            var mbsResults = mbsTokens.ToList();
            var substrPairs = new List<char>();

            // Rounds repeat while the list holds more tokens than the value read here. Each round
            // walks the tokens from a read start index and collects one character counted back
            // from the token's end. It then keeps a trailing substring of the token, and removes
            // the token once it is empty, moving the index back by a read amount.
            while (mbsResults.Count > EmbeddedResourceReader.ReadInt32(92))
            {
                int start = EmbeddedResourceReader.ReadInt32(72);
                while (start < mbsResults.Count)
                {
                    var mbsResult = mbsResults[start];
                    substrPairs.Add(mbsResult[mbsResult.Length - EmbeddedResourceReader.ReadInt32(76)]);
                    mbsResult = mbsResult.Substring(mbsResult.Length - EmbeddedResourceReader.ReadInt32(80));
                    mbsResults[start] = mbsResult;
                    if (mbsResult.Length == 0)
                    {
                        mbsResults.RemoveAt(start);
                        start -= EmbeddedResourceReader.ReadInt32(84);
                    }

                    start += EmbeddedResourceReader.ReadInt32(88);
                }
            }

            string returnVal = string.Empty;

            foreach(var ch in substrPairs)
            {
                returnVal += ch;
            }

            return returnVal;
        }
    }
}
