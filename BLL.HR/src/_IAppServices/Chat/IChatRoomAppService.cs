/*
 * Declares the chat room service: starting a room, sending messages with or without a country
 * code, fetching the room shared by two partner codes, listing an employee's rooms, and reading
 * messages. Every operation returns a task except the synchronous employee room listing.
 */
using Models.HR.Chat;

namespace BLL.HR._IAppServices.Chat
{
    public interface IChatRoomAppService: ILogData
    {
        Task StartChatRoom(ChatRoomDto model);
        Task SendMessage(ChatRoomMessageDto model, int actionBy, string countryCode);
        Task SendMessage(ChatRoomMessageDto model, int actionBy);
        Task<ChatRoomDto> GetChatRoom(int partner1Code, int partner2Code, int actionBy);
        List<ChatRoomSummaryDto> GetEmployeeChatRooms(int employeeCode);
        Task<List<ChatRoomMessageDto>> GetChatRoomMessages(int roomId, int actionBy, DateTime readAt);
        Task ReadMessage(int chatRoomMessageCode, DateTime actionDate);
    }
}
