/*
 * These tests drive the chat endpoints over HTTP through the shared fixture, then check both the
 * JSON replies and rows read straight from the chat tables. Each test builds its own team with
 * Team, so rows left by other tests do not affect its counts. Team creates a manager employee, a
 * security user for him (boss) and two employees created with user: boss. User gives an employee
 * an extra security user, and Room opens or finds a manager–employee room and returns its code.
 */
using System.Net;
using Models.HR.Resource;
using Xunit;

namespace HR.Tests;

/// <summary>Chat (api/Chat): a manager's security user linked to two employees, each employee with a security user of its own.</summary>
[Collection("HR")]
public class ChatApiTests(HRFixture hr)
{
    private const string Chat = "api/Chat";

    [Fact]
    public async Task RoomOfTwoIsOpenedOnceAndFoundAgain()
    {
        var (manager, boss, first, second) = Team();
        // The caller is boss. The manager becomes partner 1 and the employee partner 2.
        var room = await hr.Send(HttpMethod.Get, $"{Chat}/room?managerId={manager}&employeeId={first}", user: boss);
        Assert.Equal((manager, first), ((int)room["partner1Code"], (int)room["partner2Code"]));
        // Asking again for the same pair returns the existing room rather than a second one.
        var again = await hr.Send(HttpMethod.Get, $"{Chat}/room?managerId={manager}&employeeId={first}", user: boss);
        Assert.Equal((int)room["chatRoomCode"], (int)again["chatRoomCode"]);
        Assert.StartsWith("Employee", (string)again["partner2"]["name"]);
        // A different employee gets a room of his own.
        Assert.NotEqual((int)room["chatRoomCode"], await Room(boss, manager, second));
        using var self = await hr.Client.GetAsync($"{Chat}/room?managerId={first}&employeeId={first}");
        Assert.Equal(HttpStatusCode.NoContent, self.StatusCode); // first has no room with himself, only the manager's
        // The manager ends up with exactly two rooms, one with first and one with second.
        Assert.Equal(2, hr.Scalar<int>("SELECT count(*) FROM chatrooms WHERE partner1code = @manager", new { manager }));
    }

    [Fact]
    public async Task ACallerMayOnlyReachActiveEmployeesLinkedToHim()
    {
        var (manager, boss, first, _) = Team();
        // stranger is not created with boss. gone resigned yesterday, and leaving resigns
        // tomorrow.
        int stranger = hr.NewEmployee(), gone = hr.NewEmployee(user: boss), leaving = hr.NewEmployee(user: boss);
        hr.Sql("UPDATE employees SET resignationdate = CASE employeecode WHEN @gone THEN now() - interval '1 day' ELSE now() + interval '1 day' END WHERE employeecode IN (@gone, @leaving)", new { gone, leaving });
        foreach (var e in new[] { stranger, gone })
            await hr.Fails(HRCommonRes.MsgChatRoomNotExist, HttpMethod.Get, $"{Chat}/room?managerId={manager}&employeeId={e}", user: boss);
        // A resignation date still in the future counts as active, so this room opens.
        await Room(boss, manager, leaving);
        // A sender who is not in the room is refused, and 643 confirms nothing was stored under
        // him.
        await hr.Fails(HRCommonRes.MsgChatRoomNotExist, HttpMethod.Post, Chat, new { chatRoomCode = await Room(boss, manager, first), senderCode = stranger, text = "x" }, boss);
        Assert.Equal(0, hr.Scalar<int>("SELECT count(*) FROM chatroommessages WHERE sendercode = @stranger", new { stranger }));
    }

    [Fact]
    public async Task PostSendsMessagesBothWaysStoredEncrypted()
    {
        var (manager, boss, first, _) = Team();
        var room = await Room(boss, manager, first);
        var sent = await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = manager, text = "Hello" }, boss);
        // The reply comes from first's own security user, made here by User.
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = first, text = "Hi" }, User(first));

        Assert.NotEqual(0, (int)sent["chatRoomMessageCode"]);
        // Neither message is stored as the text that was sent, and both stay unread until fetched.
        Assert.Equal(2, hr.Scalar<int>("SELECT count(*) FROM chatroommessages WHERE chatroomcode = @room AND text NOT IN ('Hello', 'Hi') AND readat IS NULL", new { room }));
    }

    [Fact]
    public async Task MessagesOfARoomComeInOrderAndOnlyThoseToTheCallerInThatRoomAreMarkedRead()
    {
        var (manager, boss, first, second) = Team();
        int room = await Room(boss, manager, first), otherRoom = await Room(boss, manager, second), employee = User(first);
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = manager, text = "one" }, boss);
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = first, text = "two" }, employee);
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = otherRoom, senderCode = manager, text = "other" }, boss);

        // The messages are fetched as first's security user.
        var messages = (await hr.Send(HttpMethod.Get, $"{Chat}/messages/{room}", user: employee)).AsArray();
        Assert.Equal(["one", "two"], messages.Select(m => (string)m["text"]));
        // Only "one", sent by the manager to the caller, is marked read. The caller's own "two"
        // and the other room's message stay unread.
        Assert.Equal(1, hr.Scalar<int>("SELECT count(*) FROM chatroommessages WHERE readat IS NOT NULL AND chatroomcode IN (@room, @otherRoom)", new { room, otherRoom }));
        Assert.NotNull(messages[0]["readAt"]);
        await hr.Fails(HRCommonRes.MsgChatRoomNotExist, HttpMethod.Get, $"{Chat}/messages/999999", user: boss);
        // Both an unknown room and a user from another room get MsgChatRoomNotExist.
        await hr.Fails(HRCommonRes.MsgChatRoomNotExist, HttpMethod.Get, $"{Chat}/messages/{room}", user: User(second));
    }

    [Fact]
    public async Task GetEmployeeChatRoomsSummarisesEachRoomWithItsPartner()
    {
        var (manager, boss, first, second) = Team();
        int room = await Room(boss, manager, first);
        await Room(boss, manager, second);
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = first, text = "hello" }, User(first));
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = manager, text = "seen" }, boss);
        // Marking the manager's own message read directly in SQL leaves only "hello" counted as
        // new.
        hr.Sql("UPDATE chatroommessages SET readat = now() WHERE chatroomcode = @room AND sendercode = @manager", new { room, manager });

        // Rooms are sorted by partner before they are compared, so the reply's own order is not
        // relied on.
        var rooms = (await hr.Send(HttpMethod.Get, $"{Chat}/GetEmployeeChatRooms?employeeCode={manager}")).AsArray().OrderBy(r => (int)r["partnerCode"]).ToList();
        Assert.Equal([first, second], rooms.Select(r => (int)r["partnerCode"]));
        // There are two messages in the first room, one of them new ("hello"), and its partner is
        // first.
        Assert.Equal((2, 1, first), ((int)rooms[0]["allMessagesCount"], (int)rooms[0]["newMessagesCount"], (int)rooms[0]["partner"]["employeeCode"]));
        Assert.Contains("hello", rooms[0]["newChatRoomMessages"].AsArray().Select(m => (string)m["text"]));
        Assert.Equal(0, (int)rooms[1]["allMessagesCount"]);
    }

    [Fact]
    public async Task ReadMessageStampsThatMessageAndUnknownOnesAnswer400()
    {
        var (manager, boss, first, _) = Team();
        var room = await Room(boss, manager, first);
        int read = (int)(await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = manager, text = "a" }, boss))["chatRoomMessageCode"];
        await hr.Send(HttpMethod.Post, Chat, new { chatRoomCode = room, senderCode = manager, text = "b" }, boss);

        await hr.Send(HttpMethod.Get, $"{Chat}/ReadMessage?chatRoomMessageCode={read}", user: User(first));
        // Only the message passed to ReadMessage gets a read time. "b" stays unread.
        Assert.Equal(read, hr.Scalar<int>("SELECT chatroommessagecode FROM chatroommessages WHERE chatroomcode = @room AND readat IS NOT NULL", new { room }));
        // An unknown message code gets MsgChatRoomNotExist.
        await hr.Fails(HRCommonRes.MsgChatRoomNotExist, HttpMethod.Get, $"{Chat}/ReadMessage?chatRoomMessageCode=999999");
    }

    /// <summary>A manager employee with a security user of its own (boss) linked to two active employees.</summary>
    private (int manager, int boss, int first, int second) Team()
    {
        var manager = hr.NewEmployee("Manager");
        var boss = User(manager);
        return (manager, boss, hr.NewEmployee(user: boss), hr.NewEmployee(user: boss));
    }

    /// <summary>
    /// The code is given explicitly, offset by 100000. OVERRIDING SYSTEM VALUE lets PostgreSQL
    /// accept such a value for a GENERATED ALWAYS identity column.
    /// </summary>
    private int User(int employee) => hr.Scalar<int>(
        "INSERT INTO securityuser (securityusercode, name, arabic_name, employeecode) OVERRIDING SYSTEM VALUE VALUES (@code, 'user', 'user', @employee) RETURNING securityusercode",
        new { code = hr.Unique() + 100000, employee });

    private async Task<int> Room(int user, int manager, int employee) =>
        (int)(await hr.Send(HttpMethod.Get, $"{Chat}/room?managerId={manager}&employeeId={employee}", user: user))["chatRoomCode"];
}
