/*
 * Gives read-only access to any entity set of HRContext: filtered queries, whole-set reads without
 * change tracking, and primary-key lookups by int or string.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.IRepositories;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace DAL.HR.Repositories
{
    public class GenericReadRepository<T> : IGenericReadRepository<T> where T : class
    {
        protected readonly HRContext context;

        public GenericReadRepository(HRContext context)
        {
            this.context = context;
        }
        public IEnumerable<T> Find(Expression<Func<T, bool>> expression)
        {
            // The filter is deferred and its results stay tracked, unlike GetAll, which
            // materializes an untracked list.
            return context.Set<T>().Where(expression);
        }

        public IEnumerable<T> GetAll()
        {
            return context.Set<T>().AsNoTracking().ToList();
        }
        public IQueryable<T> GetAllAsQueryable()
            => context.Set<T>().AsNoTracking().AsQueryable();
        public T? GetById(int id)
        {
            // Find checks entities the context already tracks before it queries, and returns null
            // when no row matches.
            return context.Set<T>().Find(id);
        }
        public T? GetById(string code)
        {
            return context.Set<T>().Find(code);
        }
    }
}
