namespace App.Holders {
    internal sealed class CallSiteArgumentName
{
      /// <summary>
      /// Name given to the arguments of the controller's dynamic call sites. Never assigned here,
      /// so it stays null, the name a positional argument has.
      /// </summary>
      internal static readonly string Text;
    }
}
