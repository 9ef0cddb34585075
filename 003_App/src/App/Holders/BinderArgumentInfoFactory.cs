namespace App.Holders {
    internal sealed class BinderArgumentInfoFactory
{
      /// <summary>
      /// Describes one argument of a dynamic call site.
      /// </summary>
      internal static Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo Call(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags flags, string name)
{
        return Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(flags, name);
      }
    }
}
