/*
 * One message in a chat room, with its sender, text, send time and a ReadAt that stays null until
 * the message is read.
 */
using System;

namespace DAL.HR.Entities.Chat;

/// <summary>
/// رسالة في مجموعة محادثة
/// </summary>
public partial class ChatRoomMessage
{
    public int ChatRoomMessageCode { get; set; }

    /// <summary>
    /// Links to ChatRoom; nothing in this class checks that SenderCode is one of the room's two
    /// partners.
    /// </summary>
    public int ChatRoomCode { get; set; }

    /// <summary>
    /// مرسل الرسالة
    /// </summary>
    public int SenderCode { get; set; }

    /// <summary>
    /// نص الرسالة
    /// </summary>
    public required string Text { get; set; }

    /// <summary>
    /// وقت الارسال
    /// </summary>
    public DateTime SentAt { get; set; }

    /// <summary>
    /// وقت القراءة
    /// </summary>
    public DateTime? ReadAt { get; set; }

    /// <summary>
    /// navigation property: مجموعة المحادثة
    /// </summary>
    public virtual ChatRoom ChatRoom { get; set; } = null!;

    /// <summary>
    /// navigation property: الموظف المرسل
    /// </summary>
    public virtual Employee Sender { get; set; } = null!;
}
