/*
 * Allocates an array of expression parameters of the given length, with every slot null until
 * filled.
 */
using System.Linq.Expressions;

namespace App.Holders {
    internal sealed class ParameterExpressionArrayFactory
{
      internal static System.Linq.Expressions.ParameterExpression[] CreateParameterExpressionArray(int length)
{
        return new System.Linq.Expressions.ParameterExpression[length];
      }
    }
}
