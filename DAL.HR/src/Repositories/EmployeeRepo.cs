/*
 * Reads and stages changes to employee records and their extension, social insurance and
 * salary-detail children through an EF Core context, and builds employee search queries. Add,
 * Edit, UpdateEmployee and Remove only change what the context tracks, and nothing here calls
 * SaveChanges, so the caller must save. Read methods use AsNoTracking, so the entities they return
 * are detached from the context. Edit looks up the stored employee by EmployeeCode, copies the
 * incoming values onto it, and replaces its salary details as a whole.
 */
using DALTATO.ArchitectureBase.IRepositories;
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.IRepositories.Personal;
using DAL.HR.Model;
using Microsoft.EntityFrameworkCore;
using SharedKernel.HR;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using DALTATO.ExtensionMethods;

namespace DAL.HR.Repositories
{
    public class EmployeeRepo : IEmployeeRepo<Employee>, IDomainRepository<Employee>
    {

        /// <summary>
        /// Set to null by Dispose, so no member should be called after disposal.
        /// </summary>
        private HRContext _context;

        public EmployeeRepo(HRContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The repository disposes the context it was given, so that context cannot be shared past
        /// this object's lifetime.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing == false)
            {
                return;
            }
            if (_context == null)
            {
                return;
            }
            _context.Dispose();
            // Clearing the field makes a second Dispose call return early instead of disposing
            // twice.
            _context = null;

        }

        /// <summary>
        /// Each child is added to its own set before the employee. SalaryDetails must not be null,
        /// because its Count is read without a check.
        /// </summary>
        public void Add(Employee entity)
        {
            if (entity.EmployeesExtend != null)
            {
                _context.EmployeesExtends.Add(entity.EmployeesExtend);
            }
            if (entity.SocialInsurance != null)
            {
                _context.SocialInsurances.Add(entity.SocialInsurance);
            }
            if (entity.SalaryDetails.Count > 0)
            {
                _context.SalaryDetails.AddRange(entity.SalaryDetails);
            }

            _context.Employees.Add(entity);
        }

        /// <summary>
        /// Finds the tracked employee with the same EmployeeCode and loads its Audit explicitly,
        /// because that reference is not loaded by the query.
        /// </summary>
        public void Edit(Employee entity)
        {

            var dbEmployee = _context.Employees.FirstOrDefault(e => e.EmployeeCode == entity.EmployeeCode);

            _context.Entry(dbEmployee).Reference(p => p.Audit).Load();

            // The creation fields are copied from the stored audit onto the incoming one, so the
            // SetValues call below keeps them instead of overwriting them with what the caller
            // sent.
            entity.Audit.CreatedBy = dbEmployee.Audit.CreatedBy;
            entity.Audit.CreationDate = dbEmployee.Audit.CreationDate;

            // SetValues copies matching scalar properties onto the tracked entity, so only values
            // that differ are marked modified.
            _context.Entry(dbEmployee).CurrentValues.SetValues(entity);

            _context.Entry(dbEmployee.Audit).CurrentValues.SetValues(entity.Audit);


            if (entity.EmployeesExtend != null)
            {
                _context.Entry(dbEmployee.EmployeesExtend).CurrentValues.SetValues(entity.EmployeesExtend);
            }
            if (entity.SocialInsurance != null)
            {
                UpdateSocialInsurance(dbEmployee.SocialInsurance, entity.SocialInsurance);
            }
            // Salary details are replaced as a set: every stored row is removed, then each
            // incoming row is given the stored employee's code and added.
            if (entity.SalaryDetails != null)
            {
                _context.SalaryDetails.RemoveRange(dbEmployee.SalaryDetails);

                entity.SalaryDetails?.ToList().ForEach(sd =>
                {
                    sd.EmployeeCode = dbEmployee.EmployeeCode;
                });

                _context.SalaryDetails.AddRange(entity.SalaryDetails);

            }

        }

        /// <summary>
        /// Same as the first half of Edit: it updates the employee's own columns and audit but
        /// leaves extension, insurance and salary children untouched.
        /// </summary>
        public void UpdateEmployee(Employee entity)
        {

            var dbEmployee = _context.Employees.FirstOrDefault(e => e.EmployeeCode == entity.EmployeeCode);

            _context.Entry(dbEmployee).Reference(p => p.Audit).Load();

            entity.Audit.CreatedBy = dbEmployee.Audit.CreatedBy;
            entity.Audit.CreationDate = dbEmployee.Audit.CreationDate;

            _context.Entry(dbEmployee).CurrentValues.SetValues(entity);

            _context.Entry(dbEmployee.Audit).CurrentValues.SetValues(entity.Audit);



        }

        public List<Employee> GetAll()
        {
            return _context.Employees.AsNoTracking().ToList();
        }

        public IQueryable<Employee> GetAllQueryable()
        {
            return _context.Employees.AsNoTracking().AsQueryable();
        }

        /// <summary>
        /// The id is matched against EmployeeCode, and null is returned when no employee matches.
        /// </summary>
        public Employee GetById(int id)
        {
            return _context.Employees.AsNoTracking().FirstOrDefault(p => p.EmployeeCode == id);
        }

        /// <summary>
        /// Unlike the extension, SocialInsurance and SalaryDetails are removed without a null
        /// check, so the caller must supply them.
        /// </summary>
        public void Remove(Employee entity)
        {
            if (entity.EmployeesExtend != null)
            {
                _context.EmployeesExtends.Remove(entity.EmployeesExtend);

            }
            _context.SocialInsurances.Remove(entity.SocialInsurance);
            _context.SalaryDetails.RemoveRange(entity.SalaryDetails);
            _context.Employees.Remove(entity);
        }

        /// <summary>
        /// Quick search and the field filters exclude each other. With IsQuickSearch set but empty
        /// text, the unfiltered query is returned.
        /// </summary>
        public IQueryable<Employee> GetEmployeeSearch(SearchEmployeeModel search)
        {
            IQueryable<Employee> lstEntities = _context.Employees.AsNoTracking().AsQueryable();

            if (!search.IsQuickSearch)
            {

                // Each filter is paired with a condition that checks whether its search field was
                // supplied.
                lstEntities = lstEntities.WhereIf(search.SrchEmployeeCode.HasValue, p => p.EmployeeCode == search.SrchEmployeeCode)
                                       .WhereIf(!string.IsNullOrEmpty(search.SrchDepartmentCode), p => p.DepartmentCode == search.SrchDepartmentCode)
                                       .WhereIf(!string.IsNullOrEmpty(search.SrchSectionCode), p => p.SectionCode == search.SrchSectionCode)
                                       .WhereIf(!string.IsNullOrEmpty(search.SrchDivisionCode), p => p.DivisionCode == search.SrchDivisionCode);
            }
            else if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                lstEntities = ApplyQuickSearch(search, lstEntities);
            }

            return lstEntities;
        }


        /// <summary>
        /// Matches the text as a substring of codes, names and related lookup names. Numeric codes
        /// are converted to text first, so "12" matches EmployeeCode 3120.
        /// </summary>
        private static IQueryable<Employee> ApplyQuickSearch(SearchEmployeeModel search, IQueryable<Employee> lstEntities)
        {


            // Repeats the caller's empty check, so the method can also be called on its own.
            if (string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                return lstEntities;
            }
            var q = search.SrchQuickSearch;
            lstEntities = lstEntities.Where(p =>
                   p.SectionCode.Contains(q)
                   || p.EmployeeCode.ToString().Contains(q)
                   || p.DepartmentCode.Contains(q)
                   || p.LocationCode.ToString().Contains(q)
                   || p.LevelCode.ToString().Contains(q)
                   || p.Arabic_Name.Contains(q)
                   || p.Name.Contains(q)
                   || p.LocationCodeNavigation.Name.Contains(q)
                   || p.LocationCodeNavigation.Arabic_Name.Contains(q)
                   || p.SectionCodeNavigation.Name.Contains(q)
                   || p.SectionCodeNavigation.Arabic_Name.Contains(q)
                   || p.DepartmentCodeNavigation.Name.Contains(q)
                   || p.DepartmentCodeNavigation.Arabic_Name.Contains(q)
                   || p.LevelCodeNavigation.Name.Contains(q)
                   || p.LevelCodeNavigation.Arabic_Name.Contains(q)

               );

            return lstEntities;

        }

        /// <summary>
        /// Returns true if another employee already holds the file number. For a new employee pass
        /// null, so all rows are checked. Example: if only employee 10 has file 5, then (5, 10)
        /// gives false and (5, null) gives true.
        /// </summary>
        public bool CheckSerialNoExist(int fileNumber, int? employeeCode)
        {
            return _context.Employees.AsNoTracking().Any(p => p.FileNumber == fileNumber
                && (employeeCode == null || p.EmployeeCode != employeeCode));

        }
        public int GetNextFileNumber()
        {
            // Loads every FileNumber into memory and adds one to the value GetMaxOfCollection
            // returns for them.
            return _context.Employees.Select(p => p.FileNumber).ToList().GetMaxOfCollection() + 1;

        }

        /// <summary>
        /// Copies the listed fields one by one onto the tracked insurance row. Any field not listed
        /// here keeps its stored value.
        /// </summary>
        private void UpdateSocialInsurance(SocialInsurance dbSI, SocialInsurance newSI)
        {
            if (newSI == null)
            {
                return;
            }

            dbSI.BasicEmployeeShare = newSI.BasicEmployeeShare;
            dbSI.BasicCompanyShare = newSI.BasicCompanyShare;
            dbSI.VariableEmployeeShare = newSI.VariableEmployeeShare;
            dbSI.VariableCompanyShare = newSI.VariableCompanyShare;
            dbSI.MaxBasic = newSI.MaxBasic;
            dbSI.MaxVariable = newSI.MaxVariable;
            dbSI.InsuranceDate = newSI.InsuranceDate;

            dbSI.InsuranceDateHijri = newSI.InsuranceDateHijri;
            dbSI.Pension = newSI.Pension;
            dbSI.Saving = newSI.Saving;
            dbSI.Medical = newSI.Medical;
            dbSI.CPension = newSI.CPension;
            dbSI.CSaving = newSI.CSaving;
            dbSI.CMedical = newSI.CMedical;
            dbSI.CUEFund = newSI.CUEFund;
            dbSI.CWMComp = newSI.CWMComp;
            dbSI.CAccident = newSI.CAccident;
            dbSI.CUEContr = newSI.CUEContr;
            dbSI.MedicalBasicEmployeeAmount = newSI.MedicalBasicEmployeeAmount;
            dbSI.MedicalBasicCompanyAmount = newSI.MedicalBasicCompanyAmount;

            dbSI.MedicalVariableEmployeeAmount = newSI.MedicalVariableEmployeeAmount;
            dbSI.MedicalVariableCompanyAmount = newSI.MedicalVariableCompanyAmount;

            dbSI.SocialInsuranceComment = newSI.SocialInsuranceComment;
            dbSI.MaxBasicAcc = newSI.MaxBasicAcc;
            dbSI.MaxVariableAcc = newSI.MaxVariableAcc;
            dbSI.SocialInsuranceLastChangeDate = newSI.SocialInsuranceLastChangeDate;

            dbSI.InsuranceSeparationDate = newSI.InsuranceSeparationDate;
            dbSI.InsuranceSeparationDateHijri = newSI.InsuranceSeparationDateHijri;
            dbSI.InsurerCode = newSI.InsurerCode;

            dbSI.HireFormNumber = newSI.HireFormNumber;
            dbSI.HireFormDate = newSI.HireFormDate;
            dbSI.HireFormDateHijri = newSI.HireFormDateHijri;

            dbSI.TerminatedFormNumber = newSI.TerminatedFormNumber;
            dbSI.TerminatedFormDate = newSI.TerminatedFormDate;
            dbSI.TerminatedFormDateHijri = newSI.TerminatedFormDateHijri;


            dbSI.SupportEmployee = newSI.SupportEmployee;
            dbSI.SupportCompany = newSI.SupportCompany;
            dbSI.PensionEmployee = newSI.PensionEmployee;
            dbSI.PensionCompany = newSI.PensionCompany;
            dbSI.RiskEmployee = newSI.RiskEmployee;
            dbSI.RiskCompany = newSI.RiskCompany;
            dbSI.SubscriberNumber = newSI.SubscriberNumber;
            dbSI.InsuranceBasicSalary = newSI.InsuranceBasicSalary;
            dbSI.Health = newSI.Health;

        }

        /// <summary>
        /// Returns an untracked, still unexecuted query, so the caller can add filters before it
        /// runs.
        /// </summary>
        public IQueryable<SalaryDetail> GetSalaryDetails(int employeeCode)
        {
            return _context.SalaryDetails
                .AsNoTracking()
                .Where(s => s.EmployeeCode == employeeCode)
                .AsQueryable();
        }
    }
}
