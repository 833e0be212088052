/*
 * Serves salary bands to the UI. It provides full lists for grids and dropdowns, a paged search,
 * lookup by code, and add, edit and delete through the shared unit of work. Writes copy LogData
 * onto the unit of work and commit. Only after that, and only when the connection manager's
 * SyncWithPayroll flag is on, is the same change pushed to the payroll system, so a failing sync
 * surfaces after the local commit has already happened. Band codes act as both key and serial: new
 * codes come from the base class's serial helpers, and an add is rejected when its code is already
 * used.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using DAL.HR;
using DAL.HR.Entities;
using Models.HR;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using SyncWithPayRoll.HR;


namespace BLL.HR.AppServices
{
    /// <summary>
    /// خدمات نموذج العمل
    /// </summary>
    public class BasisAppService : HRCommonAppService, IBasisAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Set by the caller before Remove or Save; each of those copies it onto the unit of work
        /// so the commit carries it.
        /// </summary>
        public LogData LogData { get; set; }

        /// <summary>
        /// The same unit of work and mapper are passed to the base class, which supplies the serial
        /// helpers used by Save and GetNextSerial.
        /// </summary>
        public BasisAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IList<BasisGridDto> GetAll()
        {
            var data = _unitOfWork.BasisRepository.GetAll();

            return _mapper.Map<List<BasisGridDto>>(data);
        }

        /// <summary>
        /// Builds one query from either the quick-search text or the separate band, effect and
        /// insurable criteria. It projects the query to grid rows and pages it, then fills display
        /// names for that page only. A null search is replaced by a new search object, so no filter
        /// applies and all bands are paged with that object's paging settings.
        /// </summary>
        public PagingResult<BasisGridDto> GetAllSearch(BasisSearchDto search)
        {
            if (search == null)
            {
                search = new BasisSearchDto();
            }
            bool isQuickSearch = search.IsQuickSearch;
            var query = (search.SrchQuickSearch ?? string.Empty).Trim();
            int? srcBandCode = search.SrcBandCode;
            int? srcSystemEffect = search.SrcSystemEffect;
            var srcInsurable = (search.SrcInsurable ?? string.Empty).Trim();
            // Read once into a local so the projection below captures a plain bool.
            bool isArabic = ApplicationContext.AppConfiguration.CurrentLanguage == SharedKernel.Global.Languages.Arabic;

            var datas = _unitOfWork.BasisRepository.GetAllQueryable();

            var insurables = LookupResources.GetInsurable().ToList();
            var systemEffects = LookupResources.GetEffect().ToList();

            // Grouping before ToDictionary keeps the first name when a lookup code repeats;
            // ToDictionary alone would throw on a duplicate key.
            var insuranceDict = insurables
                .GroupBy(x => x.LookupCodeString)
                .ToDictionary(g => g.Key, g => g.First().LookupName ?? string.Empty);

            var effectDict = systemEffects
                .GroupBy(x => x.LookupCode)
                .ToDictionary(g => g.Key, g => g.First().LookupName ?? string.Empty);

            // Quick search ignores the separate criteria; text that is blank after trimming falls
            // through to the criteria branch instead.
            if (isQuickSearch && !string.IsNullOrWhiteSpace(query))
            {
                // Lookup names are matched in memory and turned into code lists, so the database
                // query only has to test stored codes; a query matching one insurable name puts
                // that name's code in the list.
                var insurableCodes = insurables
                    .Where(x => !string.IsNullOrEmpty(x.LookupName) && x.LookupName.Contains(query))
                    .Select(x => x.LookupCodeString)
                    .Distinct()
                    .ToList();

                var systemEffectCodes = systemEffects
                    .Where(x => !string.IsNullOrEmpty(x.LookupName) && x.LookupName.Contains(query))
                    .Select(x => x.LookupCode)
                    .Distinct()
                    .ToList();

                // A band matches when its Arabic or English name, its band code as text, or its
                // insurable or effect code from the lists above matches the query.
                datas = datas.Where(p =>
                    p.Arabic_Name.Contains(query) ||
                    p.Name.Contains(query) ||
                    p.BandCode.ToString().Contains(query) ||
                    (!string.IsNullOrEmpty(p.Insurable) && insurableCodes.Contains(p.Insurable)) ||
                    (p.SystemEffect.HasValue && systemEffectCodes.Contains(p.SystemEffect.Value))
                );
            }
            else
            {
                // Each criterion is applied only when it was supplied; insurable is compared
                // exactly against the trimmed text.
                datas = datas
                    .WhereIf(srcBandCode.HasValue, p => p.BandCode == srcBandCode.GetValueOrDefault())
                    .WhereIf(srcSystemEffect.HasValue, p => p.SystemEffect == srcSystemEffect.GetValueOrDefault())
                    .WhereIf(!string.IsNullOrWhiteSpace(srcInsurable), p => p.Insurable == srcInsurable);
            }


            // Band name is the code and the current-language name joined by a dash, so code 12
            // with English name Overtime gives 12-Overtime; a null Closed is shown as not closed.
            PagingResult<BasisGridDto> ds = datas.Select(p => new BasisGridDto
            {
                BandCode = p.BandCode,
                BandName = isArabic ? p.BandCode + "-" + p.Arabic_Name : p.BandCode + "-" + p.Name,
                Taxable = p.Taxable,
                Insurable = p.Insurable,
                SystemEffect = p.SystemEffect,
                Closed = p.Closed ?? false,
            })
                  .ToPagingResult(search.PagingRequest);


            // Names are filled after paging, so only the returned page's items are looked up; an
            // empty or unknown code gets an empty name.
            var itemsWithName = ds.Items.Select(item =>
            {
                item.InsurableName = (!string.IsNullOrEmpty(item.Insurable) && insuranceDict.TryGetValue(item.Insurable, out var insurableName))
                      ? insurableName : string.Empty;

                item.SystemEffectName = (item.SystemEffect.HasValue && effectDict.TryGetValue(item.SystemEffect.Value, out var effectName))
                      ? effectName : string.Empty; return item;
            }).ToList();

            ds.Items = itemsWithName;

            return ds;
        }

        /// <summary>
        /// Dropdown source of open bands, with a null Taxable read as false and a null Insurable as
        /// empty. A null Closed does not equal false, so such rows are left out here.
        /// </summary>
        public IList<BasisListDto> GetList()
        {
            var datas = _unitOfWork.BasisRepository.GetAllQueryable()
                   .Where(x => x.Closed == false)    //غير مغلق
                   .Select(p => new BasisListDto
                   {
                       BandName = ApplicationContext.AppConfiguration.CurrentLanguage == SharedKernel.Global.Languages.Arabic ? $"{p.BandCode}-{p.Arabic_Name}" : $"{p.BandCode}-{p.Name}",  // Check first = arabic , Check second = english
                       BandCode = p.BandCode,
                       Taxable = p.Taxable ?? false,
                       Insurable = p.Insurable ?? string.Empty,
                   })
                   .ToList();

            return datas;

        }

        /// <summary>
        /// Same as GetList but also requires Basic to be true.
        /// </summary>
        public IList<BasisListDto> GetListEmployeeProfile()
        {
            var datas = _unitOfWork.BasisRepository.GetAllQueryable()
                .Where(x => x.Closed == false && x.Basic == true)    //غير مغلق
                                                                     .Select(p => new BasisListDto
                                                                     {
                                                                         BandName = ApplicationContext.AppConfiguration.CurrentLanguage == SharedKernel.Global.Languages.Arabic ? $"{p.BandCode}-{p.Arabic_Name}" : $"{p.BandCode}-{p.Name}",  // Check first = arabic , Check second = english
                                                                         BandCode = p.BandCode,
                                                                         Taxable = p.Taxable ?? false,
                                                                         Insurable = p.Insurable ?? string.Empty,
                                                                     })
                                                                     .ToList();

            return datas;

        }

        /// <summary>
        /// Throws CustomException with the not-found message instead of returning null.
        /// </summary>
        public BasisDto GetById(int id)
        {
            var obj = _unitOfWork.BasisRepository.GetById(id);

            if (obj != null)
            {
                return _mapper.Map<BasisDto>(obj);
            }

            throw new CustomException(HRCommonRes.NotExistdata);
        }

        /// <summary>
        /// Throws when the band is missing; otherwise removes it, commits and returns the commit
        /// result.
        /// </summary>
        public int Remove(int id)
        {
            // Assign Log To Context 
            _unitOfWork.LogData = this.LogData;

            var existing = _unitOfWork.BasisRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.BasisRepository.Remove(existing);



            int result = _unitOfWork.Commit();
            // Payroll is told of the delete only after the local commit, and only by band id.
            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                SyncBasisWithPayRoll.SyncDeleteBasis(id);
            }

            return result;
        }

        /// <summary>
        /// Add or edit is decided by model.IsAdd, not by id; on edit the id overrides whatever
        /// BandCode the model carried.
        /// </summary>
        public int Save(BasisSaveDto model, int? id)
        {
            // Assign Log To Context 
            _unitOfWork.LogData = this.LogData;

            var item = _mapper.Map<BasisSaveDto, Basis>(model);

            // Add
            if (model.IsAdd)
            {
                _unitOfWork.BasisRepository.Add(item);
                // An add whose band code is already used throws before Commit, so nothing is
                // saved; a null BandCode is checked as 0.
                if (CheckSerialExist("Basis", "BandCode", "BandCode", model.BandCode.GetValueOrDefault()))
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.BandCode.GetValueOrDefault()));
                }
            }
            // Edit
            else
            {
                item.BandCode = id.GetValueOrDefault();
                _unitOfWork.BasisRepository.Edit(id.GetValueOrDefault(), item);
            }

            int result = _unitOfWork.Commit();
            // The key the entity holds after commit is copied back so the caller can read it from
            // the model.
            model.BandCode = item.BandCode;
            if (ApplicationContext.ConnectionManager.SyncWithPayroll)
            {
                // Sync receives the saved entity and the add flag, so payroll can tell a new band
                // from an edited one.
                SyncBasisWithPayRoll.SyncWithPayRoll(item, model.IsAdd);
            }
            return result;
        }

        /// <summary>
        /// Next band code from the base class's helper for the Basis table's BandCode column, cast
        /// to int.
        /// </summary>
        public int GetNextSerial()
        {
            return (int)GetNextSerial("Basis", "BandCode", "BandCode");

        }
    }
}
