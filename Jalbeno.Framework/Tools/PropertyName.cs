using System;
using System.Linq.Expressions;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Property names taken from expressions, so renaming a property renames its uses.</summary>
    public static class PropertyName
    {
        /// <summary>The name of the property the expression reads, e.g. "Text" for c => c.Text.</summary>
        public static string For<T>(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body;
            // Value-type properties arrive boxed in a conversion to object (or "as object").
            var unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.TypeAs))
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression does not read a property.", "expression");
            return member.Member.Name;
        }
    }
}
