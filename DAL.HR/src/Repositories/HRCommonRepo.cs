/*
 * Answers questions about payroll closing periods, kept as year and period rows, through EF Core,
 * and checks through raw SQL run with Dapper on the branch connection whether a security user may
 * act on a set of employees. The closing methods derive the next open month, the last closed
 * month, the latest close date and whether a given month is closed.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.IRepositories;
using Microsoft.EntityFrameworkCore;
using DALTATO.Dapper;
using DALTATO.ExtensionMethods;

namespace DAL.HR.Repositories
{

    public class HRCommonRepo : IHRCommonRepo
    {
        /// <summary>
        /// Set to null by Dispose, so a second Dispose does nothing.
        /// </summary>
        private HRContext _context;

        public HRCommonRepo(HRContext context)
        {
            _context = context;
        }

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
            _context = null;

        }

        /// <summary>
        /// Gives the first month not yet closed. With no closings for the year it is 1. After
        /// period 12 it wraps to 1. With periods 1 to 4 closed it is 5.
        /// </summary>
        public int GetClosingMonth(int year)
        {

            if (!(_context.Closings.AsNoTracking()).Any(x => x.Pyear == year))
            {
                return 1;
            }
            var closingmonth = _context.Closings.AsNoTracking().Where(x => x.Pyear == year).Max(p => p.Period);

            if (closingmonth == 12)
            {
                return 1;
            }
            return closingmonth + 1;
        }


        /// <summary>
        /// Orders by year, then by period, both descending, and takes the first row. The year
        /// filter applies only when a year is given. Returns null when no closing row exists.
        /// </summary>
        public DateTime? GetLastClosingDate(int? year = null)
        {
            var lastClosing = _context.Closings.AsNoTracking()
                .WhereIf(year.HasValue, p => p.Pyear == year).OrderByDescending(p=>p.Pyear).ThenByDescending(p => p.Period)
                .FirstOrDefault();

            return lastClosing?.CloseDate;

           
        }



        /// <summary>
        /// Unlike GetClosingMonth, this returns the last closed period itself, with 1 when the year
        /// has none.
        /// </summary>
        public int GetCurrentClosingMonth(int year)
        {

            if (!(_context.Closings.AsNoTracking()).Any(x => x.Pyear == year))
            {
                return 1;
            }
            return _context.Closings.AsNoTracking().Where(x => x.Pyear == year).Max(p => p.Period);
        }

        public int GetClosingYear()
        {
            // With no closings at all, the year is 0.
            return _context.Closings.AsNoTracking().Max(p => (int?)p.Pyear) ?? 0;
        }

        /// <summary>
        /// Returns true when the request date's year and month have a closing row. The month is
        /// converted to byte before the query.
        /// </summary>
        public bool GetCheckRequestClosing(DateTime dateTimeRequest)
        {
            byte Month = (byte)dateTimeRequest.Month;
            return (_context.Closings.AsNoTracking()).Any(x => x.Pyear == dateTimeRequest.Year && x.Period == Month);
        }

        /// <summary>
        /// Returns true only when every requested employee other than the user's own linked
        /// employee is assigned to the user. When isActive is 1, each of those employees must also
        /// pass the activity filter.
        /// </summary>
        public bool CheckEmployeePrivilageRequest(int securityUserCode, List<int> employeeCodeLst, string country, int isActive = 1)
        {
            var userParameters = new Dictionary<string, object> { { "SecurityUserCode", securityUserCode } };
            int? currentEmployeeCode = DapperDataLayer.Query<int?>(ConnectionManager.BranchConnectionString, "SELECT EmployeeCode from SecurityUser where SecurityUserCode=@SecurityUserCode", userParameters).FirstOrDefault();

            // The user's own employee is dropped from the list, so a list holding only that
            // employee returns true at once.
            employeeCodeLst = employeeCodeLst.Where(x => !(x == currentEmployeeCode)).ToList();
            if (employeeCodeLst.Count == 0)
            {
                return true;
            }
            // The codes are sent as one comma-joined parameter to dbo.f_split.
            var listJoined = string.Join(",", employeeCodeLst);

            var parameters = new Dictionary<string, object>
            {
                { "SecurityUserCode", securityUserCode },
                { "EmployeeCodes", listJoined }
            };

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.AppendLine(" SELECT count(distinct(sec.EmployeeCode))  ");
            strSQL.AppendLine("  from SecurityUserEmployee as sec  ");
            strSQL.AppendLine("  inner join Employees as emp on emp.EmployeeCode=sec.EmployeeCode  ");
            strSQL.AppendLine("  where SecurityUserCode=@SecurityUserCode  and  sec.EmployeeCode IN(SELECT val FROM dbo.f_split(@EmployeeCodes, ','))");
            if (isActive == 1)
            {
                // اي حاجه بتتعمل في شاشة الموظفين لازم الموظف  يكون نشط
                if (country == "EG")
                {
                    strSQL.AppendLine($" and Active  = 1");
                    strSQL.AppendLine($"and  (ResignationDate is null or ResignationDate  >= GETDATE()) ");

                }
                else
                {
                    // For countries other than EG, the employee's HrstatusCode must be one of the
                    // HRStatus codes flagged HRActive.
                    var lstStatus = DapperDataLayer.Query<int>(ConnectionManager.BranchConnectionString, "SELECT HRStatusCode from HRStatus where HRActive=1", null).ToList();
                    string Status = string.Join(",", lstStatus);

                    parameters.Add("StatusCodes", Status);
                    strSQL.AppendLine(" and HrstatusCode  IN(SELECT val FROM dbo.f_split(@StatusCodes, ',')) ");

                }

            }

            var totalCount =
               DapperDataLayer.Query<int>(ConnectionManager.BranchConnectionString, strSQL.ToString(), parameters)
                   .FirstOrDefault();

            // The distinct count is compared with the list length, duplicates included. So a list
            // like [4, 4] gives 1 against 2 and returns false.
            if (totalCount == employeeCodeLst.Count())
                return true;
            else return false;
        }

    }



}
