/*
 * Holds one chat message: its room code, sender code, text and send time. A null ReadAt means no
 * read time is recorded.
 */
using System;

namespace Models.HR.Chat
{
    public class ChatRoomMessageDto
    {
        public int ChatRoomMessageCode { get; set; }

        public int ChatRoomCode { get; set; }

        public int SenderCode { get; set; }

        public string Text { get; set; }

        public DateTime SentAt { get; set; }

        public DateTime? ReadAt { get; set; }
    }

}
