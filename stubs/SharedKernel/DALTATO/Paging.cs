// Stand-in for the maker's framework: paging and sorting of queries and lists.
using System.Linq.Expressions;
using System.Reflection;

namespace DALTATO.ExtensionMethods.Paging;

public enum SortDirection
{
    Ascending = 0,
    Descending = 1,
    DESC = Descending,
}

public class PagingRequest
{
    /// <summary>1-based page number; 0 or less means the first page.</summary>
    public int PageIndex { get; set; } = 1;
    /// <summary>Rows per page; 0 or less returns every row.</summary>
    public int PageSize { get; set; }
    public string SortBy { get; set; }
    public SortDirection SortDirection { get; set; }
}

public class PagingResult<T>
{
    public List<T> Items { get; set; } = new();
    /// <summary>Number of rows before paging.</summary>
    public int Count { get; set; }
}

public static class PagingExtensions
{
    public static PagingResult<T> ToPagingResult<T>(this IQueryable<T> source, PagingRequest request)
    {
        if (request == null)
        {
            var all = source.ToList();
            return new PagingResult<T> { Items = all, Count = all.Count };
        }
        // A column that the rows lack leaves the order as it is.
        var property = string.IsNullOrWhiteSpace(request.SortBy) ? null
            : typeof(T).GetProperty(request.SortBy, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (property != null)
        {
            // Sorted in memory, so that a member the query computes, such as a label or a formatted date, can be the column.
            source = source.ToList().AsQueryable();
            var parameter = Expression.Parameter(typeof(T), "p");
            var body = Expression.Property(parameter, property);
            var method = request.SortDirection == SortDirection.Descending ? "OrderByDescending" : "OrderBy";
            var call = Expression.Call(typeof(Queryable), method, new[] { typeof(T), body.Type },
                source.Expression, Expression.Quote(Expression.Lambda(body, parameter)));
            source = source.Provider.CreateQuery<T>(call);
        }
        var count = source.Count();
        if (request.PageSize > 0)
        {
            source = source.Skip((Math.Max(request.PageIndex, 1) - 1) * request.PageSize).Take(request.PageSize);
        }
        return new PagingResult<T> { Items = source.ToList(), Count = count };
    }
}
