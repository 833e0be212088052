/*
 * Manages daily rate lookup entries, which have serials, Arabic, English and Russian names, and a
 * closed flag. Every read goes through the day rate repository on the shared unit of work. Remove
 * and Save pass LogData to the unit of work before one Commit. Save rejects a new entry whose
 * serial is already taken. GetNextSerial suggests the next free serial. The two list methods build
 * display labels in the current application language and skip closed rates.
 */
using DAL.HR.Entities;
using Models.HR;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices
{
	public class DayRateAppService : IDayRateAppService, ILogData
	{
		private readonly AutoMapper.IMapper _mapper;
		private readonly DAL.HR.IUnitOfWork _unitOfWork;
		public DAL.HR.LogData LogData { get; set; }

		public DayRateAppService(DAL.HR.IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
		{
			_unitOfWork = unitOfWork;
			_mapper = mapper;
		}

		public IList<Models.HR.DayRateGridDto> GetAll()
		{
			// This grid list leaves out closed rates, which the paged search still returns.
			var data = _unitOfWork.DayRateRepository.GetAllQueryable().Where(x => x.Closed == false);
			return _mapper.Map<List<Models.HR.DayRateGridDto>>(data);
		}

		public PagingResult<Models.HR.DayRateGridDto> GetAllSearch(SharedKernel.Global.Dto.QuickSearchDto search)
		{
			var queryableData = _unitOfWork.DayRateRepository.GetAllQueryable();

			// The quick search matches the Arabic, English or Russian name.
			if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
			{
				queryableData = queryableData.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
										   p => p.Arabic_Name.Contains(search.SrchQuickSearch)
											|| p.Name.Contains(search.SrchQuickSearch)
											|| p.RussianName.Contains(search.SrchQuickSearch)).AsQueryable();
			}

			var res = queryableData.ToPagingResult(search.PagingRequest);

			return _mapper.Map<PagingResult<Models.HR.DayRateGridDto>>(res);
		}

		public Models.HR.DayRateDto GetById(byte id)
		{
			var existingEntity = _unitOfWork.DayRateRepository.GetById(id);

			if (existingEntity is not null)
				return _mapper.Map<Models.HR.DayRateDto>(existingEntity);
			else
				throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

		}

		public IList<DayRateListDto> GetList()
		{
			// The label is built in the query as serial, dash, name, using the Arabic name when
			// the current language is Arabic; serial "3" with name "Full" gives "3-Full".
			return _unitOfWork.DayRateRepository.GetAllQueryable().Where(x => x.Closed == false).Select(p => new Models.HR.DayRateListDto
			{
				DayRateCode = p.DayRateCode,
				DayRateName = DAL.HR.ApplicationContext.AppConfiguration.CurrentLanguage == (int)DALTATO.Framework.Language.Ar
								? string.Format("{0}-{1}", p.Serial, p.Arabic_Name)
								: string.Format("{0}-{1}", p.Serial, p.Name)
			}).ToList();

		}

		public int Remove(byte id)
		{
			_unitOfWork.LogData = LogData;

			var existingEntity = _unitOfWork.DayRateRepository.GetById(id) ?? throw new DALTATO.Exceptions.CustomException(Models.HR.Resource.HRCommonRes.NotExistdata);

			_unitOfWork.DayRateRepository.Remove(existingEntity);


			return _unitOfWork.Commit();
		}

		public int Save(Models.HR.DayRateDto model, byte? id)
		{

			_unitOfWork.LogData = LogData;
			var data = _mapper.Map<Models.HR.DayRateDto, DAL.HR.Entities.DayRate>(model);

			if (!id.HasValue)
			{
				// The serial is checked only on insert and against every stored rate, closed ones
				// included; edits are not checked.
				if (_unitOfWork.DayRateRepository.GetAll().Any(p => p.Serial == model.Serial))
					throw new DALTATO.Exceptions.CustomException(string.Format(Models.HR.Resource.HRCommonRes.SerialEnteredUsedBeforeLabel, model.Serial));

				_unitOfWork.DayRateRepository.Add(data);
			}
			else
				_unitOfWork.DayRateRepository.Edit(id.GetValueOrDefault(), data);

			var result = _unitOfWork.Commit();

			model.DayRateCode = data.DayRateCode;

			return result;

		}

		public string GetNextSerial()
		{
			// Returns the repository's maximum serial plus one, as text; a maximum of 7 gives "8".
			return (_unitOfWork.DayRateRepository.GetMaxSerialNumber(x => x.Serial) + 1).ToString();
		}
		public IList<DayRateListDto> GetDayRateLabelList()
		{
			// Only rates whose serial is exactly one of the strings "1" to "15" are kept.
			var validSerials = Enumerable.Range(1, 15).Select(i => i.ToString()).ToList();

			// Serial is compared as text, so the order runs "1", "10", "11", ... "15", "2", and so
			// on. The label here puts the name before the serial, as in "Full-3".
			var res = _unitOfWork.DayRateRepository.GetAllQueryable()
				.Where(x => x.Closed == false && validSerials.Contains(x.Serial))
				.OrderBy(x => x.Serial)
				.Select(p => new DayRateListDto
				{
					DayRateCode = p.DayRateCode,
					DayRateName = (DAL.HR.ApplicationContext.AppConfiguration.CurrentLanguage == (int)DALTATO.Framework.Language.Ar
									? string.Format("{0}-{1}", p.Arabic_Name, p.Serial)
									: string.Format("{0}-{1}", p.Name, p.Serial))
				})
				.ToList();

			return res;
		}

	}
}
