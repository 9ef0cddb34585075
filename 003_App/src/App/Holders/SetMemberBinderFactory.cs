namespace App.Holders {
    internal sealed class SetMemberBinderFactory
{
      /// <summary>
      /// Binder that sets a member of a dynamic object.
      /// </summary>
      internal static System.Runtime.CompilerServices.CallSiteBinder Call(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags flags, string name, System.Type context, System.Collections.Generic.IEnumerable<Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo> argumentInfo)
{
        return Microsoft.CSharp.RuntimeBinder.Binder.SetMember(flags, name, context, argumentInfo);
      }
    }
}
