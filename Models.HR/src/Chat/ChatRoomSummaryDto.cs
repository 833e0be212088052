/*
 * Summarizes a chat room from one side: a single partner code and record, the total and new
 * message counts, and the new messages themselves.
 */
using Models.HR.Personal;
using System.Collections.Generic;

namespace Models.HR.Chat
{
    public class ChatRoomSummaryDto
    {
        public int ChatRoomCode { get; set; }

        public int PartnerCode { get; set; }

        public int AllMessagesCount { get; set; }

        public int NewMessagesCount { get; set; }


        public EmployeeListDto Partner { get; set; }

        public List<ChatRoomMessageDto> NewChatRoomMessages { get; set; }
    }
}
