/*
 * Follows the same edit flow as the navigation variant, but for entities with an Audit reference.
 * The stored CreationDate and CreatedBy are copied onto the incoming entity before its values
 * overwrite the tracked ones.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.IRepositories;
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;

namespace DAL.HR.Repositories
{
    public class GenericAuditRepository<T, TId> : GenericRepository<T, TId>, IGenericAuditRepository<T, TId> where T : class, IAudit
    {
        public GenericAuditRepository(HRContext context) : base(context)
        { }

        public override void Edit(TId id, T entity)
        {
            var dbEntity = context.Set<T>().Find(id);
            // Loads the Audit reference so that its stored creation fields can be read below.
            context.Entry(dbEntity).Reference(p => p.Audit).Load();
            entity.Audit.CreationDate = dbEntity.Audit.CreationDate;
            entity.Audit.CreatedBy = dbEntity.Audit.CreatedBy;
            context.Entry(dbEntity).CurrentValues.SetValues(entity);
            context.Entry(dbEntity.Audit).CurrentValues.SetValues(entity.Audit);
        }
    }
}
