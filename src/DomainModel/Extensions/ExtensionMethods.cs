/*
 * Builds ordering calls on an IQueryable from a property path and a direction given as strings, so
 * the query provider translates the sort. Both methods turn a dotted path into a member expression
 * and wrap it in a lambda. They then invoke the matching Queryable method through the source's own
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Linq.Expressions;

namespace DomainModel
{
	public static class ExtensionMethods
	{
		public static IEnumerable<T> OrderBy<T>( this IQueryable<T> entities,string sortColumn, string sortDirection)
		{
			var parameter = Expression.Parameter(typeof(T), "entity");
			string[] path = sortColumn.Split('.');
			MemberExpression prop = Expression.Property(parameter, path[0]);
			// Each further segment reads a property of the previous one, so "Account.UserName"
			// gives entity.Account.UserName. An unknown name makes Expression.Property throw
			// ArgumentException.
			for (int i = 1; i < path.Length; i++)
				prop = Expression.Property(prop, path[i]);

			var sortExpression = Expression.Lambda(prop, parameter);
			// Only the exact string "Descending" reverses the order, and any other value,
			// including null, sorts ascending.
			string methodName = sortDirection == "Descending" ? "OrderByDescending" : "OrderBy";
			var call = Expression.Call(typeof(Queryable), methodName, new Type[] { typeof(T), prop.Type }, entities.Expression, sortExpression);

			return entities.Provider.CreateQuery<T>(call);
		}

		public static IEnumerable<T> ThenBy<T>(this IQueryable<T> entities, string sortColumn, string sortDirection)
		{
			var parameter = Expression.Parameter(typeof(T), "entity");
			string[] path = sortColumn.Split('.');
			MemberExpression prop = Expression.Property(parameter, path[0]);
			for (int i = 1; i < path.Length; i++)
				prop = Expression.Property(prop, path[i]);

			var sortExpression = Expression.Lambda(prop, parameter);
			// ThenBy and ThenByDescending take an already ordered source, so this should follow an
			// OrderBy in the same query.
			string methodName = sortDirection == "Descending" ? "ThenByDescending" : "ThenBy";
			var call = Expression.Call(typeof(Queryable), methodName, new Type[] { typeof(T), prop.Type }, entities.Expression, sortExpression);

			return entities.Provider.CreateQuery<T>(call);
		}
	}
}
