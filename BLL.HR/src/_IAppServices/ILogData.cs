/*
 * Gives an implementing service a settable LogData property. Every contract here except
 * IHRCommonAppService extends it.
 */
using DAL.HR;

namespace BLL.HR._IAppServices
{
	public interface ILogData
	{
		 LogData LogData { get; set; }
	}
}
