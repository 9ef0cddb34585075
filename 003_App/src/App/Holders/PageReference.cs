namespace App.Holders {
    /// <summary>
    /// Read-only wrapper with a single pageUrl value, passed as route values so it becomes the
    /// pageUrl query key.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute(
    "\\{ pageUrl = {pageUrl} }",
    Type = "<Anonymous Type>")
    ]
    internal sealed class PageReference<TPageUrl>
{
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      private readonly TPageUrl _pageUrl;

      [global::System.Diagnostics.DebuggerHiddenAttribute]
      public PageReference(TPageUrl pageUrl)
{
        _pageUrl = pageUrl;
      }

      public TPageUrl pageUrl
{
        get
{
          return _pageUrl;
        }
      }
    }
}
