/*
 * Returns the value as a MemberExpression, or null when it is another expression or object.
 */
using System.Linq.Expressions;

namespace App.Holders {
    internal sealed class MemberExpressionTryCaster
{
      internal static System.Linq.Expressions.MemberExpression TryAsMemberExpression(object value)
{
        return value as System.Linq.Expressions.MemberExpression;
      }
    }
}
