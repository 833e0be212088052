/*
 * Manages bonus and gift tax entries through the unit of work. It provides full and open-only
 * lists, a paged quick search, lookup by code, and add, edit and delete. Remove and Save copy
 * LogData onto the unit of work before touching the repository so the commit carries it. Serials
 * are strings: an add is refused when its serial is already used, and the next serial is the
 * highest numeric serial plus one.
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

namespace BLL.HR.AppServices
{
    /// <summary>
    ///  خدمات ضرائب العلاوات والهدايا
    /// </summary>
    public class BonusGiftAppService : IBonusGiftAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Must be set before Remove or Save to be passed on to the commit.
        /// </summary>
        public LogData LogData { get; set; }

        public BonusGiftAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        ///  الحصول على الضرائب  و العلاوات والهدايا
        /// </summary>
        /// <returns></returns>
        public IList<BonusGiftGridDto> GetAll()
        {
            var data = _unitOfWork.BonusGiftRepository.GetAll();

            return _mapper.Map<List<BonusGiftGridDto>>(data);
        }

        /// <summary>
        /// الحصول على ضرائب  و العلاوات والهدايا
        ///  - معايير البحث
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        public PagingResult<BonusGiftGridDto> GetAllSearch(QuickSearchDto search)
        {

            var datas = _unitOfWork.BonusGiftRepository.GetAllQueryable();
            // Filtering applies only to a quick search that has text. Description matches by
            // substring, while gift number and amount match only when their text equals the query
            // exactly. The search argument must not be null, since its fields are read directly.
            datas = datas.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                  p => p.Description.Contains(search.SrchQuickSearch) || p.GiftNumber.ToString() == search.SrchQuickSearch || p.Amount.ToString() == search.SrchQuickSearch
                 ).AsQueryable();

            // Paging runs on the entities; the mapper then converts the whole paging result, items
            // included, to grid rows.
            var ds = datas.ToPagingResult(search.PagingRequest);

            return _mapper.Map<PagingResult<BonusGiftGridDto>>(ds);
        }




        /// <summary>
        /// الحصول على ضرائب  و العلاوات والهدايا
        ///  - بيانات السجل المحدد
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>

        public BonusGiftDto GetById(int id)
        {
            // Throws CustomException with the not-found message rather than returning null.
            var obj = _unitOfWork.BonusGiftRepository.GetById(id);
            if (obj != null)
            {
                return _mapper.Map<BonusGiftDto>(obj);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        /// <summary>
        ///  الحصول على ضرائب  و العلاوات والهدايا
        ///    - بيانات الحقول الخاصة بالقائمة المنسدلة
        /// </summary>
        /// <returns></returns>
        public IList<BonusGiftListDto> GetList()
        {
            // Only entries with Closed equal to false reach the dropdown.
            var obj = _unitOfWork.BonusGiftRepository.GetAllQueryable()
                .Where(x => x.Closed == false).ToList();
            return _mapper.Map<IList<BonusGiftListDto>>(obj);

        }

        /// <summary>
        ///  الحصول على ضرائب  و العلاوات والهدايا
        ///    - حذف السجل المحدد 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Remove(int id)
        {
            // Assign Log To Context 
            _unitOfWork.LogData = this.LogData;

            // Throws when the entry is missing; otherwise returns the commit result.
            var existing = _unitOfWork.BonusGiftRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.BonusGiftRepository.Remove(existing);

            return _unitOfWork.Commit();
        }


        /// <summary>
        /// الحصول على ضرائب  و العلاوات والهدايا
        ///   - حفظ بيانات (تعديل و اضافة ) السجل 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Save(BonusGiftDto model, int? id)
        {
            // Assign Log To Context 
            _unitOfWork.LogData = this.LogData;

            var item = _mapper.Map<BonusGiftDto, BonusGift>(model);

            // Add
            if (id == null)
            {

                // A null id means add. All entries are loaded and compared by Serial as exact
                // strings, so 7 and 07 count as different, and a duplicate throws before Add.
                var oldBonusGift = _unitOfWork.BonusGiftRepository.GetAll();

                bool checkIsOld = oldBonusGift.Any(p => p.Serial == model.Serial);

                if (checkIsOld)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                _unitOfWork.BonusGiftRepository.Add(item);
            }
            // Edit
            else
            {
                // Edits take their key from id and skip the duplicate-serial check.
                item.BonusGiftCode = id.GetValueOrDefault();
                _unitOfWork.BonusGiftRepository.Edit(id.GetValueOrDefault(), item);
            }

            int result = _unitOfWork.Commit();
            // Copies the entity's key back onto the model for the caller.
            model.BonusGiftCode = item.BonusGiftCode;

            return result;
        }




        public string GetNextSerial()
        {
            // Serials that are not integers are skipped, so 3, 7 and A1 give 8; with no numeric
            // serial, DefaultIfEmpty makes the result 1.
            return (_unitOfWork.BonusGiftRepository.GetAll().Select(x => x.Serial).Where(s => int.TryParse(s, out _)).Select(s => int.Parse(s)).DefaultIfEmpty(0).Max() + 1).ToString();
        }
    }
}
