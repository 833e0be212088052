/*
 * Provides generic add, edit, remove and lookup operations over one entity set of HRContext, keyed
 * by TId. Adds, edits and removals only change the context's tracked state, so they take effect
 * when the context is saved. The derived audit repositories override Edit to keep creation fields.
 * The remaining methods read rows, including by a named key property and by the highest numeric
 * serial.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.IRepositories;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Reflection;

namespace DAL.HR.Repositories
{
    public class GenericRepository<T, TId> : IGenericRepository<T, TId> where T : class
    {
        protected readonly HRContext context;

        public GenericRepository(HRContext context)
        {
            this.context = context;
        }
        public void Add(T entity)
        {
            context.Set<T>().Add(entity);
        }
        public virtual void Edit(TId id, T entity)
        {
            // The tracked row's values are overwritten by the incoming entity's scalar properties.
            // If no row has the id, dbEntity is null and the next call fails.
            var dbEntity = GetById(id);
            context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }
        public void AddRange(IEnumerable<T> entities)
        {
            context.Set<T>().AddRange(entities);
        }
        public IEnumerable<T> Find(Expression<Func<T, bool>> expression)
        {
            return context.Set<T>().Where(expression);
        }
        public IEnumerable<T> GetAll()
        {
            return context.Set<T>().AsNoTracking().ToList();
        }
        public IQueryable<T> GetAllQueryable()
        {
            return context.Set<T>().AsNoTracking().AsQueryable();
        }
        public T? GetById(TId id)
        {
            return context.Set<T>().Find(id);
        }

        public List<T> GetByIds(IEnumerable<TId> ids, string idPropertyName)
        {
            var idArray = ids.ToArray();

            var propertyInfo = typeof(T).GetProperty(idPropertyName);
            if (propertyInfo == null)
            {
                throw new ArgumentException($"Property '{idPropertyName}' not found on type '{typeof(T).Name}'.");
            }

            // AsEnumerable loads the whole set, so the reflection-based filter runs in memory.
            // Null property values are skipped, and every other value must cast to TId.
            return context.Set<T>().AsEnumerable()
                            .Where(e =>
                            {
                                var propValue = propertyInfo.GetValue(e);
                                if (propValue == null) return false;
                                return idArray.Contains((TId)propValue);
                            })
                            .ToList();
        }

        public void Remove(T entity)
        {
            context.Set<T>().Remove(entity);
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            context.Set<T>().RemoveRange(entities);
        }
        public int GetMaxSerialNumber(Func<T, string> serialColumn)
        {
            // Because serialColumn is a Func rather than an expression, the projection and parsing
            // run in memory. For example, the serials "7", "A3" and "12" give 12, and with no
            // numeric serial the method returns 0.
            bool anySerial = context.Set<T>()
                                   .Select(serialColumn)
                                   .Where(s => int.TryParse(s, out _))
                                   .Any();

            if (!anySerial)
                return 0;

            return context.Set<T>()
                          .Select(serialColumn)
                          .Where(s => int.TryParse(s, out _))
                          .Select(s => int.Parse(s))
                          .DefaultIfEmpty(0)
                          .Max();
        }
        public int GetIntMaxSerialNumber(Func<T, int> serialColumn)
        {
            // An empty set gives 0 through DefaultIfEmpty, so Max does not throw.
            return context.Set<T>()
                          .Select(serialColumn)
                          .DefaultIfEmpty(0)
                          .Max();
        }

    }
}
