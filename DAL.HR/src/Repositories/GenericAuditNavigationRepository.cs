/*
 * Edits entities that carry an AuditNavigation, keeping the stored creation date and creator while
 * taking every other value from the incoming entity.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.IRepositories;
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;

namespace DAL.HR.Repositories
{
    public class GenericAuditNavigationRepository<T, TId> : GenericRepository<T, TId>, IGenericAuditNavigationRepository<T, TId> where T : class, IAuditNavigation
    {
        public GenericAuditNavigationRepository(HRContext context) : base(context)
        { }

        public override void Edit(TId id, T entity)
        {
            var dbEntity = context.Set<T>().Find(id);
            context.Entry(dbEntity).Reference(p => p.AuditNavigation).Load();
            entity.AuditNavigation.CreationDate = dbEntity.AuditNavigation.CreationDate;
            entity.AuditNavigation.CreatedBy = dbEntity.AuditNavigation.CreatedBy;
            // SetValues copies only the entity's own scalar properties, so the AuditNavigation row
            // needs its own call. If no row has the id, dbEntity is null and these calls fail.
            context.Entry(dbEntity).CurrentValues.SetValues(entity);
            context.Entry(dbEntity.AuditNavigation).CurrentValues.SetValues(entity.AuditNavigation);
        }
    }
}
