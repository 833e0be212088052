/*
 * Represents a one-to-one conversation between two employees, each held as a code with a matching
 * navigation, and owns the list of messages sent in it.
 */
using System.Collections.Generic;

namespace DAL.HR.Entities.Chat;

/// <summary>
/// هذا الجدول خاص بمجموعة محادثة
/// </summary>
public partial class ChatRoom
{
    public int ChatRoomCode { get; set; }

    /// <summary>
    /// هذا الحقل خاص برقم الموظف الأول
    /// </summary>
    public int Partner1Code { get; set; }

    /// <summary>
    /// هذا الحقل خاص برقم الموظف الثاني
    /// </summary>
    public int Partner2Code { get; set; }

    /// <summary>
    /// navigation property: با رقم الموظف الأول
    /// </summary>
    public virtual Employee Partner1 { get; set; } = null!;

    /// <summary>
    /// navigation property: با رقم الموظف الثاني
    /// </summary>
    public virtual Employee Partner2 { get; set; } = null!;

    /// <summary>
    /// Starts as an empty list so messages can be added to a new room without a null check.
    /// </summary>
    public virtual ICollection<ChatRoomMessage> ChatRoomMessages { get; set; } = new List<ChatRoomMessage>();
}
