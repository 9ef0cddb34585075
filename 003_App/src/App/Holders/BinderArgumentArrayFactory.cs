/*
 * Allocates an array of runtime binder argument descriptors of the requested length, with every
 * slot null.
 */
using Microsoft.CSharp.RuntimeBinder;

namespace App.Holders {
    internal sealed class BinderArgumentArrayFactory
{
      internal static Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] CreateBinderArgumentInfoArray(int length)
{
        return new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[length];
      }
    }
}
