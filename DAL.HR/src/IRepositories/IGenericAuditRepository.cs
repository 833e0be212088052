using SharedKernel.Global.Entities;

namespace DAL.HR.IRepositories
{
    /// <summary>
    /// Repositories of audited entities: Edit keeps the stored creator and creation date.
    /// </summary>
    public interface IGenericAuditRepository<T, TId> : IGenericRepository<T, TId> where T : class, IAudit
    {
    }

    /// <summary>
    /// Like IGenericAuditRepository, for entities whose audit record carries user navigations.
    /// </summary>
    public interface IGenericAuditNavigationRepository<T, TId> : IGenericRepository<T, TId> where T : class, IAuditNavigation
    {
    }
}
