/*
 * Shared lookup lists and the serial and closing helpers of the services built on it. Lookups come
 * from DAL.HR enums, the band lookups that BasisAppService also reads, the rows of the unit of
 * work's repositories (named in the current language) or the resource labels; lookups the project
 * gives no source for return empty lists. Serials are read with Dapper on the branch connection,
 * outside the unit of work.
 */
using AutoMapper;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.Dapper;

namespace BLL.HR.AppServices
{
    public class HRCommonAppService : IHRCommonAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public HRCommonAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// One more than the highest value of serialColumn read as a number, or 1 for an empty table.
        /// Table and column names come from code, never from input.
        /// </summary>
        public double GetNextSerial(string tableName, string keyColumn, string serialColumn)
        {
            var sql = $"SELECT COALESCE(MAX(CAST({serialColumn} AS FLOAT)), 0) + 1 FROM {tableName}";
            return DapperDataLayer.Query<double>(ApplicationContext.ConnectionManager.BranchConnectionString, sql, null).First();
        }

        /// <summary>
        /// True when any row of the table holds the value in serialColumn.
        /// </summary>
        public bool CheckSerialExist(string tableName, string keyColumn, string serialColumn, object value)
        {
            var sql = $"SELECT COUNT({keyColumn}) FROM {tableName} WHERE {serialColumn} = @Value";
            return DapperDataLayer.Query<long>(ApplicationContext.ConnectionManager.BranchConnectionString, sql, new { Value = value }).First() > 0;
        }

        public DateTime? GetLastClosingDate()
        {
            return _unitOfWork.HRCommonRepo.GetLastClosingDate();
        }

        public List<LookupDto> GetMainGrade()
        {
            return _unitOfWork.GradeRepository.GetAll().Select(p => Lookup(p.GradeCode, p.Name, p.Arabic_Name)).ToList();
        }

        public IList<EducationTypeListDto> GetEducationTypeList()
        {
            return _mapper.Map<List<EducationTypeListDto>>(_unitOfWork.EducationTypeRepository.GetAll());
        }

        /// <summary>
        /// Sex is stored as a bool: false (0) is a man, true (1) a woman.
        /// </summary>
        public List<LookupDto> GetGender()
        {
            return [Lookup(0, HRCommonRes.ManLabel, HRCommonRes.ManLabel), Lookup(1, HRCommonRes.WomanLabel, HRCommonRes.WomanLabel)];
        }

        /// <summary>
        /// The codes of the penalties search's SrchAbate: 1 for expired penalties, 0 for those in force.
        /// </summary>
        public List<LookupDto> GetAbate()
        {
            return [Lookup(1, HRCommonRes.AbateExpiredLabel, HRCommonRes.AbateExpiredLabel), Lookup(0, HRCommonRes.AbateInForceLabel, HRCommonRes.AbateInForceLabel)];
        }

        /// <summary>
        /// The codes of the contract renewals search's SrchGetDocumentationDone: 0 for pending renewals, 1 for done ones.
        /// </summary>
        public List<LookupDto> GetDocumentationDone()
        {
            return [Lookup(0, HRCommonRes.DocumentationPendingLabel, HRCommonRes.DocumentationPendingLabel), Lookup(1, HRCommonRes.DocumentationDoneLabel, HRCommonRes.DocumentationDoneLabel)];
        }

        public List<LookupDto> GetRepeatVacationType() => [];
        public List<LookupDto> GetCalcVacationYearlyFrom() => [];
        public List<LookupDto> GetCalculateAccord() => [];
        public List<LookupDto> GetPostingBalance() => [];
        public List<LookupDto> GetCalculateWay() => [];
        public List<LookupDto> GetInsuranceLocal() => [];
        public List<LookupDto> GetVoluntary() => [];
        public List<LookupDto> GetEmployeeStatus() => [];
        public List<LookupDto> GetSalaryPaymentMethod() => [];
        public List<LookupDto> GetCostCenterList() => [];

        /// <summary>
        /// The latest closing year and the month after its last closed period.
        /// </summary>
        public ClosingYearandMonthDto GetClosingMonthAndYear()
        {
            var year = _unitOfWork.HRCommonRepo.GetClosingYear();
            return new ClosingYearandMonthDto { ClosingYear = year, ClosingMonth = _unitOfWork.HRCommonRepo.GetClosingMonth(year) };
        }

        /// <summary>
        /// The document's row, read on the branch connection (the unit of work has no repository
        /// for it); null when none has the code.
        /// </summary>
        public LocalDocumentAndCertification GetExpirationDurationDocument(int docCode)
        {
            const string sql = "SELECT * FROM LocalDocumentAndCertification WHERE DocCode = @DocCode";
            return DapperDataLayer.Query<LocalDocumentAndCertification>(ApplicationContext.ConnectionManager.BranchConnectionString, sql, new { DocCode = docCode }).FirstOrDefault();
        }

        /// <summary>
        /// The positions budgeted for the section.
        /// </summary>
        public List<PositionDto> GetAllPositionsBySectionCode(string sectionCode)
        {
            var positionCodes = _unitOfWork.BudgetRepository.Find(p => p.SectionCode == sectionCode).Select(p => p.PositionCode).ToList();
            return _mapper.Map<List<PositionDto>>(_unitOfWork.PositionRepository.Find(p => positionCodes.Contains(p.PositionCode)));
        }

        public List<LookupDto> GetAccountList()
        {
            return _unitOfWork.AccountRepository.Find(p => p.Closed == false).Select(p => Lookup(p.AccountCode, p.Name, p.Arabic_Name)).ToList();
        }

        public List<LookupDto> GetCalculateTypeList()
        {
            return _unitOfWork.CalculateTypeRepository.Find(p => p.Closed == false).Select(p => Lookup(p.CalculateTypeCode, p.Name, p.Arabic_Name)).ToList();
        }

        public List<LookupDto> GetSpecialRegisterList()
        {
            return _unitOfWork.SpecialRegisterRepository.Find(p => p.Closed == false).Select(p => Lookup(p.RegisterSheetCode, p.Name, p.Arabic_Name)).ToList();
        }

        public List<LookupDto> GetSystemPaymentList()
        {
            return _unitOfWork.SystemPaymentRepository.Find(p => p.Closed == false).Select(p => Lookup(p.SystemPaymentCode, p.Name, p.Arabic_Name)).ToList();
        }

        public List<LookupDto> GetTaxSheetBandList()
        {
            return _unitOfWork.TaxSheetBandRepository.Find(p => p.Closed == false).Select(p => Lookup(p.TaxSheetBandCode, p.Name, p.Arabic_Name)).ToList();
        }

        public List<LookupDto> GetTaxTotal2023List()
        {
            return _unitOfWork.TaxTotal2023Repository.Find(p => p.Closed == false).Select(p => Lookup(p.TaxTotal2023Code, p.Name, p.Arabic_Name)).ToList();
        }

        public List<LookupDto> GetEffect() => LookupResources.GetEffect();
        public List<LookupDto> GetInsurable() => LookupResources.GetInsurable();
        public List<LookupDto> GetMainSalares() => EnumLookups<MainSalaryType>();
        public List<LookupDto> GetBankFileType() => EnumLookups<BankFileType>();

        /// <summary>
        /// A numeric code also fills LookupCode; the name follows the current language.
        /// </summary>
        private static LookupDto Lookup(object code, string name, string arabicName)
        {
            return new LookupDto
            {
                LookupCode = int.TryParse(code?.ToString(), out var number) ? number : 0,
                LookupCodeString = code?.ToString(),
                LookupName = ApplicationContext.AppConfiguration.IsArabic ? arabicName : name
            };
        }

        /// <summary>
        /// LookupCode is the member's value and LookupCodeString its name.
        /// </summary>
        private static List<LookupDto> EnumLookups<TEnum>() where TEnum : struct, Enum
        {
            return Enum.GetValues<TEnum>().Select(p => new LookupDto { LookupCode = Convert.ToInt32(p), LookupCodeString = p.ToString(), LookupName = p.ToString() }).ToList();
        }
    }
}
