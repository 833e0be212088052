// Stand-in for the payroll program: mirroring of HR changes to the payroll database (no payroll system here, so nothing is sent).
using DAL.HR.Entities;

namespace SyncWithPayRoll.HR
{
    public static class SyncHealthCardWithPayRoll
    {
        public static void SyncWithPayRoll(string branchConnectionString, string payrollConnectionString, HealthCard entity, bool isAdd) { }
        public static void SyncDeleteHealthCard(string branchConnectionString, string payrollConnectionString, int employeeCode) { }
    }

    public static class SyncKeepingWithPayRoll
    {
        public static void SyncWithPayRoll(Keeping entity, bool isAdd) { }
        public static void SyncDeleteKeeping(int serial) { }
    }

    public static class SyncPromotion
    {
        public static void SyncWithPayRoll(Promotion entity, bool isAdd) { }
        public static void SyncDelete(Promotion entity) { }
    }

    public static class SyncEmployeeWithPayRoll
    {
        public static void SyncWithPayRoll(Employee entity, bool isAdd) { }
        public static void SyncDeleteEmployee(int employeeCode) { }
    }

    public static class SyncBasisWithPayRoll
    {
        public static void SyncWithPayRoll(Basis entity, bool isAdd) { }
        public static void SyncDeleteBasis(int bandCode) { }
    }
}
