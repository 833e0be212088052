/*
 * Stores and queries penalty records through the HRContext passed in by the caller. Add, Edit and
 * Remove only stage changes in that context and never save them, so the caller must save
 * afterwards. Edit reloads the stored row with its audit record and copies the new values onto it,
 * keeping the original creator and creation date. Reads return untracked results, except GetById,
 * and the search builds one query from either the detailed filters or a single quick-search term.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.IRepositories;
using DAL.HR.Model;
using Microsoft.EntityFrameworkCore;
using SharedKernel.HR;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.HR.Repositories
{
    public class PenaltiesRepo : IPenaltiesRepo<Entities.Penalties>
    {
        /// <summary>
        /// Once passed in, the context is disposed by this class; Dispose sets it to null so a
        /// second call returns early.
        /// </summary>
        private HRContext _context;

        public PenaltiesRepo(HRContext context)
        {
            _context = context;
        }
        public void Add(Entities.Penalties entity)
        {
            _context.Penalties.Add(entity);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            if (_context == null)
            {
                return;
            }
            _context.Dispose();
            _context = null;
        }
        /// <summary>
        /// Finds the stored penalty by EmployeePenaltyCode and loads its AuditNavigation
        /// explicitly, since it is not loaded with the row. The stored creator and creation date
        /// are copied into the incoming audit before SetValues, so the overwrite keeps them;
        /// penalty and audit values are set as two separate entries.
        /// </summary>
        public void Edit(Entities.Penalties entity)
        {
            var dbEntity = _context.Penalties.FirstOrDefault(e => e.EmployeePenaltyCode == entity.EmployeePenaltyCode);
            _context.Entry(dbEntity).Reference(p => p.AuditNavigation).Load();
            entity.AuditNavigation.CreatedBy = dbEntity.AuditNavigation.CreatedBy;
            entity.AuditNavigation.CreationDate = dbEntity.AuditNavigation.CreationDate;
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
            _context.Entry(dbEntity.AuditNavigation).CurrentValues.SetValues(entity.AuditNavigation);
        }
        public List<Entities.Penalties> GetAll()
        {
            return _context.Penalties.AsNoTracking().ToList();
        }
        public IQueryable<Entities.Penalties> GetAllAsQueryable()
        {
            return _context.Penalties.AsNoTracking().AsQueryable();
        }
        /// <summary>
        /// Unlike the list methods this query is tracked, so the returned entity can be passed to
        /// Remove or changed in place.
        /// </summary>
        public Entities.Penalties GetById(int id)
        {
            return _context.Penalties.FirstOrDefault(p => p.EmployeePenaltyCode == id);
        }

        /// <summary>
        /// Each detailed filter applies only when its value is present, so an empty model returns
        /// every penalty, as does a quick search with an empty term.
        /// </summary>
        public IQueryable<Entities.Penalties> GetAllPenaltiesSearchAsQueryable(SearchPenaltiesModel search)
        {
            if (search.PagingRequest != null)
            {
                search.SetSortByCustomColumn("Date", SortDirection.DESC);
            }

            IQueryable<Entities.Penalties> lstEntities = _context.Penalties
                .AsNoTracking().AsQueryable();

            if (!search.IsQuickSearch)
            {
                lstEntities = lstEntities.WhereIf(search.ShrEmployeeCode.HasValue, p => p.EmployeeCode == search.ShrEmployeeCode)
                    .WhereIf(search.ShrPenaltyCode.HasValue, p => p.PenaltyCode == search.ShrPenaltyCode)
                    .WhereIf(search.SrchPeriodMonth.HasValue, p => p.Period <= search.SrchPeriodMonth)
                    .WhereIf(search.SrchPeriodYear.HasValue, p => p.PYear == search.SrchPeriodYear)
                    .WhereIf(search.SrchFromDate.HasValue, p => p.Date >= search.SrchFromDate.Value.Date)
                    .WhereIf(search.SrchToDate.HasValue, p => p.Date <= search.SrchToDate.Value.Date);

                // A SrchAbate of 1 keeps penalties whose expiry date is before today in UTC; any
                // other value keeps those with no expiry or expiring today or later. A penalty
                // that expired yesterday falls only in the first set.
                if (search.SrchAbate.HasValue)
                {
                    var today = DateTime.UtcNow.Date;
                    if (search.SrchAbate.Value == 1)
                    {
                        lstEntities = lstEntities.Where(p => p.ExpirationDate.HasValue && p.ExpirationDate.Value.Date < today);
                    }
                    else
                    {
                        lstEntities = lstEntities.Where(p => !p.ExpirationDate.HasValue || p.ExpirationDate.Value.Date >= today);
                    }
                }
            }
            else if (search.IsQuickSearch)
            {
                if (!string.IsNullOrEmpty(search.SrchQuickSearch))
                {
                    //Quick search
                    lstEntities = ApplyQuickSearch(search, lstEntities);
                }
            }

            lstEntities = lstEntities
                .OrderByDescending(p => p.EmployeeCode)
                .ThenBy(p => p.Date);

            return lstEntities;
        }
        /// <summary>
        /// Matches one term as a substring against employee, creator and modifier names in both
        /// name fields, and against amount, employee code, serial and period as text. For example,
        /// "12" matches an amount of 1200 or a serial of 312.
        /// </summary>
        private static IQueryable<Entities.Penalties> ApplyQuickSearch(SearchPenaltiesModel search, IQueryable<Entities.Penalties> lstEntities)
        {
            lstEntities = lstEntities
                .WhereIf(!string.IsNullOrEmpty(search.SrchQuickSearch),
                            p => p.EmployeeCodeNavigation.Arabic_Name.ToString().Contains(search.SrchQuickSearch)
                            || p.EmployeeCodeNavigation.Name.ToString().Contains(search.SrchQuickSearch)
                            || p.AuditNavigation.CreatorUserCodeNavigation.Name.ToString().Contains(search.SrchQuickSearch)
                            || p.AuditNavigation.CreatorUserCodeNavigation.Arabic_Name.ToString().Contains(search.SrchQuickSearch)
                            || p.AuditNavigation.ModifierUserCodeNavigation.Name.ToString().Contains(search.SrchQuickSearch)
                            || p.AuditNavigation.ModifierUserCodeNavigation.Arabic_Name.ToString().Contains(search.SrchQuickSearch)
                            || p.Amount.ToString().Contains(search.SrchQuickSearch)
                            || p.EmployeeCode.ToString().Contains(search.SrchQuickSearch)
                            || p.Serial.ToString().Contains(search.SrchQuickSearch)
                            || p.Period.ToString().Contains(search.SrchQuickSearch))
                .AsQueryable();

            return lstEntities;
        }
        public void Remove(Entities.Penalties entity)
        {
            _context.Penalties.Remove(entity);
        }
    }
}
