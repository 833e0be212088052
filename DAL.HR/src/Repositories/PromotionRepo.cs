/*
 * Stages promotion changes on one shared HRContext and never saves them itself, so the caller must
 * commit each unit of work. Add, Edit and Remove all start with SetEmployee, which copies the
 * employee's current placement into the promotion or restores it, and then rewrite the employee's
 * salary amounts from the promotion's SalaryDetailOlds rows. Remove and ClosePreviousOpen also
 * switch IsEditable on the employee's latest earlier promotion that is not closed, so only one
 * promotion is open to editing at a time. The read methods return no-tracking queries that callers
 * can page, sort and filter further, except FindBy, which returns tracked entities.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.IRepositories.Personal;
using DAL.HR.Model;
using Microsoft.EntityFrameworkCore;
using SharedKernel.HR;
using System;
using System.Collections.Generic;
using System.Linq;
using static DALTATO.ExtensionMethods.LinqExtensions;

namespace DAL.HR.Repositories
{
    public class PromotionRepo : IPromotionRepo<Promotion>
    {
        #region Constructor

        /// <summary>
        /// Shared by every method, and changes pile up here until the caller saves. Dispose sets it
        /// to null, so any later call on this repository fails.
        /// </summary>
        private HRContext _context;

        public PromotionRepo(HRContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            // Because the context is set to null after the first call, disposing twice does
            // nothing more.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }

        #endregion Constructor

        public double GetPromotionSerial()
        {
            // The serials are loaded into memory and the next serial is one more than the value
            // the helper returns. For example, if the helper returns 7, the result is 8.
            List<double> lst = _context.Promotions.AsNoTracking().Select(p => p.Serial).ToList();
            return HelperFunctions.GetMaxOfCollection(lst) + 1;
        }

        public void Add(Promotion entity)
        {
            // Must run before the promotion is added, because it records the employee's current
            // location, section, position and level as the promotion's Old values and then moves
            // the employee to the New ones.
            SetEmployee(entity);
            if (entity.SalaryDetailOlds.Count > 0)
            {
                // Links each old-salary row to this promotion's serial and employee, so Remove can
                // later find and restore the amounts.
                entity.SalaryDetailOlds.ToList().ForEach(p => { p.LinkSerial = entity.Serial; p.EmployeeCode = entity.EmployeeCode; });
                //Update Employee SalaryDetails
                _context.SalaryDetails.Where(s => s.EmployeeCode == entity.EmployeeCode).ToList().ForEach(p =>
                {
                    // A band takes the NewAmount of the old-salary row with the same BandCode, and
                    // bands with no such row keep their amount. For example, if band 10 is 500 and
                    // its row says 600, it becomes 600, while band 20 with no row stays unchanged.
                    p.Amount = entity.SalaryDetailOlds.FirstOrDefault(s => s.BandCode == p.BandCode)?.NewAmount ?? p.Amount;
                    _context.SalaryDetails.Attach(p);
                    _context.Entry(p).Property(x => x.Amount).IsModified = true;
                });
                _context.SalaryDetailsOld.AddRange(entity.SalaryDetailOlds);
            }
            _context.Promotions.Add(entity);
        }

        /// <summary>
        /// With isNew true, the Old fields are filled from the employee and the employee is moved
        /// to the New values. With false, the employee is set back to the promotion's Old values.
        /// If no employee has the code, nothing changes.
        /// </summary>
        private void SetEmployee(Promotion entity, bool isNew = true)
        {
            var employee = _context.Employees.FirstOrDefault(e => e.EmployeeCode == entity.EmployeeCode);
            if (employee != null)
            {
                if (isNew)
                {
                    entity.OldLocation = employee.LocationCode;
                    entity.OldSection = employee.SectionCode;
                    entity.OldPosition = employee.PositionCode;
                    entity.OldLevel = employee.LevelCode;
                    // The grade is only stored and moved when the promotion carries a new grade,
                    // so a promotion that leaves the grade null keeps the employee's grade as it
                    // is.
                    if (entity.NewEmployeeGradeCode != null)
                        entity.OldEmployeeGradeCode = employee.EmployeeGradeCode;
                }
                employee.LocationCode = isNew ? entity.NewLocation : entity.OldLocation;
                employee.SectionCode = isNew ? entity.NewSection : entity.OldSection;
                employee.PositionCode = isNew ? entity.NewPosition : entity.OldPosition;
                employee.LevelCode = isNew ? entity.NewLevel : entity.OldLevel;
                if (entity.NewEmployeeGradeCode != null)
                    employee.EmployeeGradeCode = isNew ? entity.NewEmployeeGradeCode : entity.OldEmployeeGradeCode;
                // Takes the modifier from the promotion's audit, or its creator when there is no
                // modifier, so a fresh Add still stamps the employee.
                employee.Audit.ModifiedBy = entity.Audit.ModifiedBy ?? entity.Audit.CreatedBy;
                employee.Audit.ModificationDate = entity.Audit.ModificationDate ?? entity.Audit.CreationDate;

                // Only the listed columns are marked modified, so no other employee column is
                // written by this update.
                _context.Employees.Attach(employee);
                _context.Entry(employee).Property(x => x.LocationCode).IsModified = true;
                _context.Entry(employee).Property(x => x.SectionCode).IsModified = true;
                _context.Entry(employee).Property(x => x.PositionCode).IsModified = true;
                _context.Entry(employee).Property(x => x.LevelCode).IsModified = true;
                if (entity.NewEmployeeGradeCode != null)
                    _context.Entry(employee).Property(x => x.EmployeeGradeCode).IsModified = true;

                _context.Entry(employee.Audit).Property(x => x.ModifiedBy).IsModified = true;
                _context.Entry(employee.Audit).Property(x => x.ModificationDate).IsModified = true;
            }
        }

        public void Edit(Promotion entity)
        {
            // Loads the stored row and its Audit, so the values the client must not change can be
            // copied onto the incoming entity before SetValues overwrites the row.
            var dbEntity = _context.Promotions.FirstOrDefault(e => e.PromotionCode == entity.PromotionCode);
            _context.Entry(dbEntity).Reference(p => p.Audit).Load();
            entity.Audit.CreatedBy = dbEntity.Audit.CreatedBy;
            entity.Audit.CreationDate = dbEntity.Audit.CreationDate;
            // Keeps the stored serial, closed flag and editability, so editing cannot renumber,
            // reopen or unlock the promotion.
            entity.Serial = dbEntity.Serial;
            entity.Closed = dbEntity.Closed;
            entity.IsEditable = dbEntity.IsEditable;

            // Moves the employee to the New values. SetEmployee reads the Old fields from the
            // employee, who already holds this promotion's New values, so the stored Old fields
            // are put back for Remove to restore.
            SetEmployee(entity);
            entity.OldLocation = dbEntity.OldLocation;
            entity.OldSection = dbEntity.OldSection;
            entity.OldPosition = dbEntity.OldPosition;
            entity.OldLevel = dbEntity.OldLevel;
            if (dbEntity.NewEmployeeGradeCode != null)
                entity.OldEmployeeGradeCode = dbEntity.OldEmployeeGradeCode;
            if (entity.SalaryDetailOlds.Count > 0)
            {
                entity.SalaryDetailOlds.ToList().ForEach(p => { p.LinkSerial = dbEntity.Serial; p.PromotionCode = entity.PromotionCode; p.EmployeeCode = entity.EmployeeCode; });
                //Update Employee SalaryDetails
                _context.SalaryDetails.Where(s => s.EmployeeCode == entity.EmployeeCode).ToList().ForEach(p =>
                {
                    p.Amount = entity.SalaryDetailOlds.FirstOrDefault(s => s.BandCode == p.BandCode)?.NewAmount ?? p.Amount;
                    _context.SalaryDetails.Attach(p);
                    _context.Entry(p).Property(x => x.Amount).IsModified = true;
                });
                // Removes the stored old-salary rows and adds the incoming set in their place,
                // after the employee's amounts have been updated from the incoming NewAmount
                // values.
                _context.SalaryDetailsOld.RemoveRange(dbEntity.SalaryDetailOlds);
                _context.SalaryDetailsOld.AddRange(entity.SalaryDetailOlds);
            }
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
            _context.Entry(dbEntity.Audit).CurrentValues.SetValues(entity.Audit);
        }

        public List<Promotion> GetAll()
        {
            return _context.Promotions.AsNoTracking().ToList();
        }

        public IQueryable<Promotion> GetAsQueryable()
        {
            return _context.Promotions.AsNoTracking().AsQueryable();
        }

        /// <summary>
        /// Unlike the other read methods, the results are tracked, which is what lets
        /// ClosePreviousOpen change the entity it finds.
        /// </summary>
        public IQueryable<Promotion> FindBy(System.Linq.Expressions.Expression<Func<Promotion, bool>> predicate)
        {
            return _context.Promotions.Where(predicate);
        }

        public Promotion GetById(int id)
        {
            return _context.Promotions.AsNoTracking().FirstOrDefault(p => p.PromotionCode == id);
        }

        public IQueryable<Promotion> SearchPromotions(SearchPromotionModel search)
        {
            // A paged request is always sorted by PromotionDate, newest first.
            if (search.PagingRequest != null)
                search.SetSortByCustomColumn("PromotionDate", DALTATO.ExtensionMethods.Paging.SortDirection.Descending);

            // Initial IQueryable
            IQueryable<Promotion> lstEntities = _context.Promotions.AsNoTracking().AsQueryable();

            // The full search always filters on SystemType. Every other condition is applied only
            // when its criterion is set, so all null or empty criteria return every promotion of
            // that system type.
            if (!search.IsQuickSearch)
            {
                lstEntities = lstEntities
                    .Where(p => p.SystemType == search.SrchSystemType)
                    .WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode)
                    .WhereIf(search.SrchPromotionReasonCode.HasValue, p => p.PromotionReasonCode == search.SrchPromotionReasonCode)
                    .WhereIf(search.SrchOldLocation.HasValue, p => p.OldLocation == search.SrchOldLocation)
                    .WhereIf(search.SrchNewLocation.HasValue, p => p.NewLocation == search.SrchNewLocation)
                    .WhereIf(!string.IsNullOrEmpty(search.SrchOldSection), p => p.OldSection == search.SrchOldSection)
                    .WhereIf(!string.IsNullOrEmpty(search.SrchNewSection), p => p.NewSection == search.SrchNewSection)
                    .WhereIf(!string.IsNullOrEmpty(search.SrchOldPosition), p => p.OldPosition == search.SrchOldPosition)
                    .WhereIf(!string.IsNullOrEmpty(search.SrchNewPosition), p => p.NewPosition == search.SrchNewPosition)
                    .WhereIf(search.SrchOldLevel.HasValue, p => p.OldLevel == search.SrchOldLevel)
                    .WhereIf(search.SrchNewLevel.HasValue, p => p.NewLevel == search.SrchNewLevel)
                    .WhereIf(search.SrchFromDate.HasValue, p => p.PromotionDate >= search.SrchFromDate)
                    .WhereIf(search.SrchToDate.HasValue, p => p.PromotionDate <= search.SrchToDate)
                    .WhereIf(search.SrchFromOldSalary.HasValue, p => p.OldSalary >= search.SrchFromOldSalary)
                    .WhereIf(search.SrchToOldSalary.HasValue, p => p.OldSalary <= search.SrchToOldSalary)
                    .WhereIf(search.SrchFromNewSalary.HasValue, p => p.NewSalary >= search.SrchFromNewSalary)
                    .WhereIf(search.SrchToNewSalary.HasValue, p => p.NewSalary <= search.SrchToNewSalary)
                    .WhereIf(search.SrchIsClosed != null, p => p.Closed == search.SrchIsClosed);
            }
            else if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                // A quick search with empty text falls through unfiltered and returns every
                // promotion of every system type.
                lstEntities = ApplyQuickSearch(search, lstEntities);
            }
            return lstEntities;
        }

        private static IQueryable<Promotion> ApplyQuickSearch(SearchPromotionModel search, IQueryable<Promotion> lstEntities)
        {
            // Matches the text as a substring of either employee name, either salary, the employee
            // code or the serial. For example, "12" finds employee code 3120 as well as serial 12.
            lstEntities = lstEntities
                .WhereIf(!string.IsNullOrEmpty(search.SrchQuickSearch), p => p.EmployeeCodeNavigation.Arabic_Name.ToString().Contains(search.SrchQuickSearch)
                    || p.EmployeeCodeNavigation.Name.ToString().Contains(search.SrchQuickSearch)
                    || p.OldSalary.ToString().Contains(search.SrchQuickSearch)
                    || p.NewSalary.ToString().Contains(search.SrchQuickSearch)
                    || p.EmployeeCode.ToString().Contains(search.SrchQuickSearch)
                    || p.Serial.ToString().Contains(search.SrchQuickSearch));
            return lstEntities;
        }

        public void Remove(Promotion entity)
        {
            // Puts the employee back at the Old values saved when the promotion was recorded.
            SetEmployee(entity, false);
            if (entity.SalaryDetailOlds.Count > 0)
            {
                _context.SalaryDetails.Where(s => s.EmployeeCode == entity.EmployeeCode).ToList().ForEach(p =>
                {
                    // Here the stored Amount is restored for each band, not the NewAmount that Add
                    // and Edit apply; bands with no such row keep their amount.
                    p.Amount = entity.SalaryDetailOlds.FirstOrDefault(s => s.BandCode == p.BandCode)?.Amount ?? p.Amount;
                    _context.SalaryDetails.Attach(p);
                    _context.Entry(p).Property(x => x.Amount).IsModified = true;
                });
                _context.SalaryDetailsOld.RemoveRange(entity.SalaryDetailOlds);
            }
            _context.Promotions.Remove(entity);

            #region Open Edit of Closed Promotion
            // Runs after the promotion is staged for removal, so the employee's previous open
            // promotion becomes editable again in the same save.
            OpenEditForLastNotClosedPromotion(entity);
            #endregion
        }

        private void OpenEditForLastNotClosedPromotion(Promotion entity)
        {
            // Picks the employee's latest earlier promotion of the same system type that is not
            // closed, where latest means the highest PromotionCode below the removed one.
            var previousPromotion = _context.Promotions.Where(p => p.SystemType == entity.SystemType && p.EmployeeCode == entity.EmployeeCode && p.PromotionCode < entity.PromotionCode && p.Closed == false).OrderByDescending(p => p.PromotionCode).FirstOrDefault();
            if (previousPromotion != null)
            {
                previousPromotion.IsEditable = true;
                previousPromotion.Audit.ModifiedBy = entity.Audit.ModifiedBy;
                previousPromotion.Audit.ModificationDate = entity.Audit.ModificationDate;
                _context.Promotions.Attach(previousPromotion);
                _context.Entry(previousPromotion).Property(x => x.IsEditable).IsModified = true;
                _context.Entry(previousPromotion.Audit).Property(x => x.ModifiedBy).IsModified = true;
                _context.Entry(previousPromotion.Audit).Property(x => x.ModificationDate).IsModified = true;
            }
        }

        /// <summary>
        /// Returns a no-tracking query of the old-salary rows linked to one promotion. Its
        /// NewAmount values are what Add and Edit wrote to the employee's salary details.
        /// </summary>
        public IQueryable<SalaryDetailOld> GetSalaryDetailOlds(int promotionCode)
        {
            return _context.SalaryDetailsOld.AsNoTracking().Where(p => p.PromotionCode == promotionCode);
        }

        /// <summary>
        /// Does the opposite of OpenEditForLastNotClosedPromotion: the latest earlier open
        /// promotion is locked, so only the newest promotion stays editable. If none matches,
        /// nothing changes.
        /// </summary>
        public void ClosePreviousOpen(Nullable<int> systemType, int employeeCode, int promotionCode, int actionBy, DateTime actionDate)
        {
            var previousPromotion = FindBy(p => p.SystemType == systemType && p.EmployeeCode == employeeCode && p.Closed == false && p.PromotionCode < promotionCode)
                .OrderByDescending(p => p.PromotionCode).FirstOrDefault();
            if (previousPromotion != null)
            {
                // The row comes from FindBy and so is tracked, and only IsEditable and the two
                // audit columns are marked modified.
                previousPromotion.IsEditable = false;
                previousPromotion.Audit.ModifiedBy = actionBy;
                previousPromotion.Audit.ModificationDate = actionDate;
                _context.Promotions.Attach(previousPromotion);
                _context.Entry(previousPromotion).Property(x => x.IsEditable).IsModified = true;
                _context.Entry(previousPromotion.Audit).Property(x => x.ModifiedBy).IsModified = true;
                _context.Entry(previousPromotion.Audit).Property(x => x.ModificationDate).IsModified = true;
            }
        }
    }
}
