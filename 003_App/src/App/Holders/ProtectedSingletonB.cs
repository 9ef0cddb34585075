/*
 * Declares a static read-only reference of this class's own type that is reachable within the
 * assembly.
 */
namespace App.Holders {
    internal sealed class ProtectedSingletonB
{
      protected internal static readonly ProtectedSingletonB ProtectedInstance;
    }
}
