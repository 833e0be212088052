/*
 * Maintains employee grades through the unit of work, with AutoMapper converting between entities
 * and DTOs. Reads serve a full grid, a paged quick search and a dropdown list of open grades;
 * Remove and Save hand LogData to the unit of work and commit at once, each returning the commit's
 * result.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.BasicData.HumanResource;
using DAL.HR;
using Models.HR.BasicData.HumanResource;
using Models.HR.Resource;
using SharedKernel.Global.Dto;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;

namespace BLL.HR.AppServices.BasicData.HumanResource
{
    public class EmployeeGradeAppService : IEmployeeGradeAppService
    {
        #region Fields

        private readonly IMapper _mapper;
     
        private readonly IUnitOfWork _unitOfWork;

        public LogData LogData { get; set; }

        #endregion Fields

        #region Ctor

        public EmployeeGradeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #endregion Ctor

        #region Method

        public IList<EmployeeGradeGridDto> GetAll()
        {
            var allEntity = _unitOfWork.EmployeeGradeRepository.GetAll();
            return _mapper.Map<List<EmployeeGradeGridDto>>(allEntity);
        }

        public PagingResult<EmployeeGradeGridDto> GetAllSearch(QuickSearchDto search)
        {
            // The name filter applies only when quick search is on and text is given; a grade
            // matches when its Arabic or English name contains the text. Paging then runs on the
            // filtered query.
            var query = _unitOfWork.EmployeeGradeRepository.GetAllQueryable()
                .WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                 p => p.Arabic_Name.Contains(search.SrchQuickSearch) ||
                 p.Name.Contains(search.SrchQuickSearch))
                 .AsQueryable();

            var queryPaginated = query.ToPagingResult(search.PagingRequest);
            return _mapper.Map<PagingResult<EmployeeGradeGridDto>>(queryPaginated);
        }

        /// <summary>
        /// Throws CustomException rather than returning null when no grade has this code.
        /// </summary>
        public EmployeeGradeListDto GetById(int id)
        {
            var entity = _unitOfWork.EmployeeGradeRepository.GetById(id);
            if (entity != null)
            {
                return _mapper.Map<EmployeeGradeListDto>(entity);
            }
            throw new CustomException(HRCommonRes.NotExistdata);
        }

        public IList<EmployeeGradeListDto> GetList()
        {
            // Only grades with Closed equal to false are listed, each labelled with its code
            // first; code 4 with name Senior gives "4 - Senior".
            var entities = _unitOfWork.EmployeeGradeRepository.GetAllQueryable()
                .Where(x => x.Closed == false)
                  .Select(s => new EmployeeGradeListDto
                  {
                      EmployeeGradeCode = s.EmployeeGradeCode,
                      Name = s.EmployeeGradeCode + " - " + s.Name,
                      Arabic_Name = s.EmployeeGradeCode + " - " + s.Arabic_Name
                  })
                  .ToList();
            return entities;
        }


        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;
            // A missing grade raises CustomException before anything is removed.
            var entity = _unitOfWork.EmployeeGradeRepository.GetById(id)??throw new CustomException(HRCommonRes.NotExistdata);
            _unitOfWork.EmployeeGradeRepository.Remove(entity);
            return _unitOfWork.Commit();
        }

        /// <summary>
        /// A null id adds a new grade; otherwise the mapped entity takes id as its key and is
        /// edited under that code. After the commit the entity's key is copied back to the model so
        /// the caller gets the saved code.
        /// </summary>
        public int Save(EmployeeGradeDto model, int? id)
        {
            _unitOfWork.LogData = LogData;
            var entity = _mapper.Map<EmployeeGradeDto, DAL.HR.Entities.EmployeeGrade>(model);
            if (id == null)
            {
                _unitOfWork.EmployeeGradeRepository.Add(entity);
            }
            else
            {
                entity.EmployeeGradeCode = id.GetValueOrDefault();
                _unitOfWork.EmployeeGradeRepository.Edit(id.GetValueOrDefault(), entity);
            }

            var r = _unitOfWork.Commit();
            model.EmployeeGradeCode = entity.EmployeeGradeCode;
            return r;
        }
        #endregion Method

    }
}
