namespace App.Holders {
    internal sealed class TypeFromHandleConverter
{
      /// <summary>
      /// Resolves a runtime type handle to its type.
      /// </summary>
      internal static System.Type Call(System.RuntimeTypeHandle handle)
{
        return System.Type.GetTypeFromHandle(handle);
      }
    }
}
