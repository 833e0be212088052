/*
 * Describes a chat room between two employees, holding both partner codes, their employee records
 * and the list of the room's messages.
 */
using Models.HR.Personal;
using System.Collections.Generic;

namespace Models.HR.Chat
{
    public class ChatRoomDto
    {
        public int ChatRoomCode { get; set; }

        public int Partner1Code { get; set; }

        public int Partner2Code { get; set; }


        public EmployeeListDto Partner1 { get; set; }

        public EmployeeListDto Partner2 { get; set; }

        public List<ChatRoomMessageDto> ChatRoomMessages { get; set; }
    }
}
