/*
 * Manages bonus types through the unit of work. It offers a full list, an open-only dropdown list,
 * a paged quick search, lookup by code, and add, edit and delete. Before any repository change,
 * Remove and Save hand LogData to the unit of work so the commit records it. Serials are stored as
 * strings: adding a type whose serial already exists is refused, and the next serial is one above
 * the largest numeric one.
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
    ///  خدمات  نموذج العمل العلاوة والهدية
    /// </summary>
    public class BonusTypeAppService : IBonusTypeAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Needs to be assigned before Remove or Save, which pass it on to the commit.
        /// </summary>
        public LogData LogData { get; set; }

        public BonusTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// الحصول على العلاوة والهدية
        /// </summary>
        /// <returns></returns>
        public IList<BonusTypeGridDto> GetAll()
        {
            var data = _unitOfWork.BonusTypeRepository.GetAll();

            return _mapper.Map<List<BonusTypeGridDto>>(data);
        }

        /// <summary>
        /// الحصول على العلاوة والهدية
        ///  - معايير البحث
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        public PagingResult<BonusTypeGridDto> GetAllSearch(QuickSearchDto search)
        {

            var datas = _unitOfWork.BonusTypeRepository.GetAllQueryable();
            // Filters only on a quick search with text: Arabic or English name by substring, or
            // serial text exactly equal to the query. A null search argument cannot be handled
            // here, as its fields are read directly.
            datas = datas.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                  p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch) || p.Serial.ToString() == search.SrchQuickSearch
                 ).AsQueryable();

            // Entities are paged first, then the mapper turns the paging result into grid rows.
            var ds = datas.ToPagingResult(search.PagingRequest);

            return _mapper.Map<PagingResult<BonusTypeGridDto>>(ds);
        }

        /// <summary>
        /// الحصول على العلاوة والهدية
        ///  - بيانات السجل المحدد
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BonusTypeListDto GetById(int id)
        {
            // A missing type raises CustomException with the not-found message.
            var obj = _unitOfWork.BonusTypeRepository.GetById(id);
            if (obj != null)
            {
                // Maps to the list DTO, the same shape the dropdown uses.
                return _mapper.Map<BonusTypeListDto>(obj);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        /// <summary>
        ///  الحصول على العلاوة والهدية
        ///    - بيانات الحقول الخاصة بالقائمة المنسدلة
        /// </summary>
        /// <returns></returns>
        public IList<BonusTypeListDto> GetList()
        {
            // Only types with Closed equal to false are listed.
            var obj = _unitOfWork.BonusTypeRepository.GetAllQueryable()
                .Where(x => x.Closed == false).ToList();

            return _mapper.Map<IList<BonusTypeListDto>>(obj);
        }


        /// <summary>
        ///  الحصول على العلاوة والهدية
        ///    - حذف السجل المحدد 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Remove(int id)
        {
            // Assign Log To Context 
            _unitOfWork.LogData = this.LogData;

            // Raises the not-found exception when the type is absent; otherwise deletes and
            // returns the commit result.
            var existing = _unitOfWork.BonusTypeRepository.GetById(id) ?? throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.BonusTypeRepository.Remove(existing);

            return _unitOfWork.Commit();
        }

        /// <summary>
        /// الحصول على العلاوة والهدية
        ///   - حفظ بيانات (تعديل و اضافة ) السجل 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Save(BonusTypeDto model, int? id)
        {
            // Assign Log To Context 
            _unitOfWork.LogData = this.LogData;

            var item = _mapper.Map<BonusTypeDto, BonusType>(model);

            // Add
            if (id == null)
            {
                // A null id means add. Every type is loaded and its Serial compared as an exact
                // string, so a duplicate throws before Add and nothing is saved.
                var oldBonusType = _unitOfWork.BonusTypeRepository.GetAll();

                bool checkIsOld = oldBonusType.Any(p => p.Serial == model.Serial);

                if (checkIsOld)
                {
                    throw new CustomException(string.Format(HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));
                }

                _unitOfWork.BonusTypeRepository.Add(item);
            }
            // Edit
            else
            {
                // Edits use id as the key and are not checked for a reused serial.
                item.BonusTypeCode = id.GetValueOrDefault();
                _unitOfWork.BonusTypeRepository.Edit(id.GetValueOrDefault(), item);
            }

            int result = _unitOfWork.Commit();
            // Puts the entity's key back on the model so the caller can read it.
            model.BonusTypeCode = item.BonusTypeCode;

            return result;
        }

        public string GetNextSerial()
        {
            // Non-integer serials are ignored, so serials 2, 10 and X give 11; an empty or
            // non-numeric set falls back to 0 and yields 1.
            return (_unitOfWork.BonusTypeRepository.GetAll().Select(x => x.Serial).Where(s => int.TryParse(s, out _)).Select(s => int.Parse(s)).DefaultIfEmpty(0).Max() + 1).ToString();
        }
    }
}
