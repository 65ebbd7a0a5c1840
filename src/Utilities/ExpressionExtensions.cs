using System;
using System.Linq.Expressions;

namespace Calrevel.Web.Utilities
{
    /// <summary>
    /// Extension helpers for reading property names from lambdas.
    /// </summary>
    public static class ExpressionExtensions
    {
        /// <summary>
        /// The name of the property the lambda reads, so p => p.Email gives "Email". A lambda that
        /// doesn't read a member throws.
        /// </summary>
        public static string GetPropertyName<T, TType>(this Expression<Func<T, TType>> propertyLambda)
        {
            return ((MemberExpression)propertyLambda.Body).Member.Name;
        }
    }
}
