using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LORBEREL.Common
{
	public static class Nameof<T>
	{
		public static string Property<TProp>(Expression<Func<T, TProp>> expression)
		{
			var member = expression.Body as MemberExpression;
			if (member == null)
				throw new System.ArgumentException("'expression' should be a member expression");
			return member.Member.Name;
		}

		public static string ChainedProperty<TProp>(Expression<Func<T, TProp>> expression)
		{
			// `ToString()` returns source expression but does not always match the actual property name
			return GetExpressionText(expression);
		}

		private static string GetExpressionText<TProp>(Expression<Func<T, TProp>> expression)
		{
			// Expression.NodeType == ExpressionType.MemberAccess
			// Expression is MemberExpression
			//   Expression.Member.MemberType == MemberTypes.Property -> PropertyInfo
			//   Expression.Member.MemberType == MemberTypes.Field -> FieldInfo

			var chain = new Stack<string>();
			var currentExpression = expression.Body;
			while (currentExpression != null)
			{
				// Methods, e.g., Selects or similar not supported
				if (currentExpression.NodeType == ExpressionType.Call)
					throw new NotSupportedException("This method does not support method calls");

				// Indexers not supported
				if (currentExpression.NodeType == ExpressionType.ArrayIndex)
					throw new NotSupportedException("Dist method does not support indexers");

				if (currentExpression.NodeType == ExpressionType.MemberAccess)
				{
					var memberExpression = (MemberExpression)currentExpression;
					chain.Push("." + memberExpression.Member.Name);
					currentExpression = memberExpression.Expression;
				}
				else if (currentExpression.NodeType == ExpressionType.Parameter)
				{
					chain.Push(string.Empty); // should be empty in our case, since Expression.Parameter.Name == '$'
					currentExpression = null;
				}
				else
					break;
			}

			// Handle Model.*
			if (chain.Count > 0 && string.Equals(chain.Peek(), ".model", StringComparison.OrdinalIgnoreCase))
				chain.Pop();

			if (chain.Count > 0)
				return chain.Aggregate((left, right) => left + right).TrimStart('.');
			return string.Empty;

		}
	}
}
