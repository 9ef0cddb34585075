/*
 * Declares a static read-only reference typed as this class, which can be assigned only during
 * type initialization.
 */
namespace App.Holders {
    internal sealed class SingletonA
{
      internal static readonly SingletonA Instance;
    }
}
