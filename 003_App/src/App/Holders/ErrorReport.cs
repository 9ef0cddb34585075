/*
 * Holds one value of any type, fixed at construction and read back unchanged through Error.
 */
namespace App.Holders {
    /// <summary>
    /// Read-only wrapper with a single Error value, serialized as { "Error": ... }.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute(
    "\\{ Error = {Error} }",
    Type = "<Anonymous Type>")
    ]
    internal sealed class ErrorReport<TError>
{
      /// <summary>
      /// Hidden so the debugger shows only the Error property.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      private readonly TError _error;

      [global::System.Diagnostics.DebuggerHiddenAttribute]
      public ErrorReport(TError error)
{
        // Stored as given; null is kept for reference types.
        _error = error;
      }

      public TError Error
{
        get
{
          return _error;
        }
      }
    }
}
