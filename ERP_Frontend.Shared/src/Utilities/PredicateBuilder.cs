/*
 * Joins two predicate lambdas into one with AndAlso or OrElse, so the right side is evaluated only
 * when the left does not already decide the result. SubstExpressionVisitor swaps the second
 * lambda's parameter for the first one's, so the combined body refers to a single parameter and
 * needs no Invoke node.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ERP_Frontend.Shared.Utilities
{
    public static class PredicateBuilder
    {
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            var parameter = first.Parameters[0];
            var visitor = new SubstExpressionVisitor();
            visitor.subst[second.Parameters[0]] = parameter;

            var body = Expression.AndAlso(first.Body, visitor.Visit(second.Body));
            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            var parameter = first.Parameters[0];
            var visitor = new SubstExpressionVisitor();
            visitor.subst[second.Parameters[0]] = parameter;

            var body = Expression.OrElse(first.Body, visitor.Visit(second.Body));
            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }
    }

    internal class SubstExpressionVisitor : ExpressionVisitor
    {
        /// <summary>
        /// Maps each parameter to replace to its new expression; VisitParameter leaves unmapped
        /// nodes as they are.
        /// </summary>
        public Dictionary<Expression, Expression> subst = new Dictionary<Expression, Expression>();

        protected override Expression VisitParameter(ParameterExpression node)
        {
            if (subst.TryGetValue(node, out var newValue))
            {
                return newValue;
            }
            return node;
        }
    }
}
