/*
 * Exposes chat operations over HTTP by passing each request to the chat room application service
 * and wrapping its result with the base controller's GetOk helper. A client can fetch a room for a
 * manager and employee pair, list or post messages by room code, list an employee's rooms and mark
 * one message read, though the code enforces no order between these calls. Every action catches
 * any exception and returns the response built by the shared exception helper, so failures reach
 * the caller as results rather than propagating.
 */
using BLL.HR._IAppServices.Chat;
using DAL.HR;
using Microsoft.AspNetCore.Mvc;
using Models.HR.Chat;
using SharedKernel.Global.Exceptions;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;

namespace API.HR.Controllers.Chat
{
    public class ChatController : DALTATOControllerBaseController
    {
        /// <summary>
        /// Injected through the constructor and used by every action; all chat logic sits behind
        /// this service.
        /// </summary>
        private readonly IChatRoomAppService _appService;

        public ChatController(IChatRoomAppService appService,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpGet("room")]
        public async Task<IActionResult> GetRoom(int managerId, int employeeId)
        {
            try
            {
                // Passes ActionBy from the base controller along with both participant ids.
                ChatRoomDto chatRoom = await _appService.GetChatRoom(managerId, employeeId, ActionBy);

                return GetOk(chatRoom);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


        [HttpGet("messages/{chatRoomCode}")]
        public async Task<IActionResult> GetMessages(int chatRoomCode)
        {
            try
            {
                List<ChatRoomMessageDto> messages = await _appService.GetChatRoomMessages(chatRoomCode, ActionBy, ActionDate);

                return GetOk(messages);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] ChatRoomMessageDto value)
        {
            try
            {
                // Replaces any client-supplied SentAt with ActionDate before sending, so the
                // stored time comes from the server; the same object is then returned as the
                // response body.
                value.SentAt = ActionDate;
                await _appService.SendMessage(value, ActionBy);

                return GetOk(value);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet("GetEmployeeChatRooms")]
        public async Task<IActionResult> GetEmployeeChatRooms(int employeeCode)
        {
            try
            {
                // Called without await, so this action only does asynchronous work on the
                // exception path.
                List<ChatRoomSummaryDto> result = _appService.GetEmployeeChatRooms(employeeCode);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


        [HttpGet("ReadMessage")]
        public async Task<IActionResult> ReadMessage(int chatRoomMessageCode)
        {
            try
            {
                await _appService.ReadMessage(chatRoomMessageCode, ActionDate);
                // The body is the same ActionDate handed to ReadMessage, so the response carries
                // the timestamp the service was given.
                return GetOk(ActionDate);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
    }
}
