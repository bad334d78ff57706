/*
 * Stand-in for the maker's PredicateBuilder: builds a LINQ to SQL filter a condition at a time.
 * The conditions are joined by putting one lambda's parameter in place of the other's, so the
 * result is a plain lambda that LINQ to SQL translates like a hand-written one.
 */
using System;
using System.Linq.Expressions;

namespace MelvinixDataLib
{
    /// <summary>Starts and extends a filter over T.</summary>
    public static class PredicateBuilder
    {
        /// <summary>The filter that lets every row through.</summary>
        public static Expression<Func<T, bool>> True<T>()
        {
            return x => true;
        }

        /// <summary>The filter that lets no row through.</summary>
        public static Expression<Func<T, bool>> False<T>()
        {
            return x => false;
        }

        /// <summary>Rows that pass both filters.</summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(left.Body, Rebind(right, left.Parameters[0])), left.Parameters);
        }

        /// <summary>Rows that pass either filter.</summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Expression.Lambda<Func<T, bool>>(Expression.OrElse(left.Body, Rebind(right, left.Parameters[0])), left.Parameters);
        }

        // The body of filter, reading parameter where it read its own.
        private static Expression Rebind<T>(Expression<Func<T, bool>> filter, ParameterExpression parameter)
        {
            return new Rebinder { From = filter.Parameters[0], To = parameter }.Visit(filter.Body);
        }

        private sealed class Rebinder : ExpressionVisitor
        {
            public ParameterExpression From, To;

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == From ? To : node;
            }
        }
    }
}
