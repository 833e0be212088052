// Stand-in for the maker's framework: conditional filters.
using System.Linq.Expressions;

namespace DALTATO.ExtensionMethods;

public static class LinqExtensions
{
    public static IQueryable<T> WhereIf<T>(this IQueryable<T> source, bool condition, Expression<Func<T, bool>> predicate)
        => condition ? source.Where(predicate) : source;
}
