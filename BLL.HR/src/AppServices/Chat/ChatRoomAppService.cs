/*
 * Handles one-to-one chat between employees through the unit of work's chat room repository.
 * Message text is encrypted before storage and decrypted by DecryptText when read back. Access is
 * gated in two ways: HRCommonRepo's privilege check of the acting user over the other employee,
 * and, in GetChatRoomMessages, a check that the acting security user's employee is one of the
 * room's partners. A room is looked up by its two partner codes and created on demand. Denials and
 * missing rooms raise CustomException with MsgChatRoomNotExist, and writes end with a Commit.
 */
using AutoMapper;
using BLL.HR._IAppServices;
using BLL.HR._IAppServices.Chat;
using DAL.HR;
using DAL.HR.ApplicationContext;
using DAL.HR.Entities.Chat;
using Models.HR.Chat;
using Models.HR.Personal;
using Models.HR.Resource;
using SharedKernel.Global.Helper;
using SharedKernel.HR.Helper;
using DALTATO.Exceptions;
using System.Linq;

namespace BLL.HR.AppServices.Chat;

public class ChatRoomAppService : IChatRoomAppService
{
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    public LogData LogData { get; set; }

    public ChatRoomAppService(IUnitOfWork unitOfWork, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }
    /// <summary>
    /// Creates a room only when none exists for the pair and the DTO's message collection is not
    /// null; otherwise nothing is written. Each message is stamped with the ChatRoomCode read from
    /// the entity after AddChatRoomAsync, and the messages are then added before the single commit.
    /// </summary>
    public async Task StartChatRoom(ChatRoomDto model)
    {
        var existingChatRoom = await _unitOfWork.ChatRoomRepo.GetChatRoomAsync(model.Partner1Code, model.Partner2Code);

        // If chat room doesn't exist, create it
        if (existingChatRoom == null && model.ChatRoomMessages != null)
        {

            var chatRoom = _mapper.Map<ChatRoom>(model);

            await _unitOfWork.ChatRoomRepo.AddChatRoomAsync(chatRoom);

            chatRoom.ChatRoomMessages?.ToList()
            .ForEach(p =>
            {
                p.ChatRoomCode = chatRoom.ChatRoomCode;
            });

            await _unitOfWork.ChatRoomRepo.AddChatRoomMessageAsync(chatRoom.ChatRoomMessages);

            _unitOfWork.Commit();
        }
    }

    /// <summary>
    /// The acting user must hold the privilege over the sender. The stored text is encrypted, and
    /// the generated ChatRoomMessageCode is written back to the DTO after the commit.
    /// </summary>
    public async Task SendMessage(ChatRoomMessageDto model,int actionBy)
    {
        var valid = _unitOfWork.HRCommonRepo.CheckEmployeePrivilageRequest(actionBy, new List<int> { model.SenderCode }, ConnectionManager.CountryCode, (int)RequestClassificationEnum.FingerPrint);
        if (!valid)
        {
            throw new CustomException(HRCommonRes.MsgChatRoomNotExist);
        }
        var data = _mapper.Map<ChatRoomMessage>(model);

        data.Text = EncryptionManagerNew.Encrypt(data.Text);

        _unitOfWork.ChatRoomRepo.AddChatRoomMessage(data);
        _unitOfWork.Commit();
        model.ChatRoomMessageCode = data.ChatRoomMessageCode;
    }
    /// <summary>
    /// Works like the overload above, but checks the privilege against the given country code
    /// instead of ConnectionManager.CountryCode.
    /// </summary>
    public async Task SendMessage(ChatRoomMessageDto model,int actionBy, string countryCode)
    {

        var valid = _unitOfWork.HRCommonRepo.CheckEmployeePrivilageRequest(actionBy, new List<int> { model.SenderCode }, countryCode, (int)RequestClassificationEnum.FingerPrint);
        if (!valid)
        {
            throw new CustomException(HRCommonRes.MsgChatRoomNotExist);
        }
        var data = _mapper.Map<ChatRoomMessage>(model);

        data.Text = EncryptionManagerNew.Encrypt(data.Text);
        _unitOfWork.ChatRoomRepo.AddChatRoomMessage(data);
        _unitOfWork.Commit();
        model.ChatRoomMessageCode = data.ChatRoomMessageCode;
    }
    public async Task<ChatRoomDto> GetChatRoom(int partner1Code, int partner2Code,int actionBy)
    {
        // Opening a room with oneself skips the privilege check. Such a room is never created
        // here, so a missing one reaches the mapper as null.
        if (partner1Code != partner2Code)
        {
            var valid = _unitOfWork.HRCommonRepo.CheckEmployeePrivilageRequest(actionBy, new List<int> { partner2Code }, ConnectionManager.CountryCode, (int)RequestClassificationEnum.FingerPrint);
            if (!valid)
            {
                throw new CustomException(HRCommonRes.MsgChatRoomNotExist);
            }
        }
        var existingChatRoom = await _unitOfWork.ChatRoomRepo.GetChatRoomAsync(partner1Code, partner2Code);

        if (existingChatRoom == null && partner1Code != partner2Code)
        {
            existingChatRoom = new ChatRoom
            {
                Partner1Code = partner1Code,
                Partner2Code = partner2Code,
            };

            await _unitOfWork.ChatRoomRepo.AddChatRoomAsync(existingChatRoom);
            _unitOfWork.Commit();
        }
        return _mapper.Map<ChatRoomDto>(existingChatRoom);

    }

    /// <summary>
    /// PartnerCode and Partner take the side that is not the employee. For employee 7 in a room
    /// with partners 7 and 12, PartnerCode is 12 and Partner is mapped from Partner2. The
    /// new-message count and list cover every message with no ReadAt, and the list is decrypted.
    /// </summary>
    public List<ChatRoomSummaryDto> GetEmployeeChatRooms(int employeeCode)
    {
        return _unitOfWork.ChatRoomRepo.GetEmployeeChatRooms(employeeCode)
            .Select(p => new ChatRoomSummaryDto()
            {
                ChatRoomCode = p.ChatRoomCode,
                AllMessagesCount = p.ChatRoomMessages?.Count ?? 0,
                NewMessagesCount = p.ChatRoomMessages?.Where(x => x.ReadAt == null).Count() ?? 0,
                NewChatRoomMessages = _mapper.Map<List<ChatRoomMessageDto>>(p.ChatRoomMessages?.Where(x => x.ReadAt == null)).DecryptText(),
                PartnerCode = p.Partner1Code == employeeCode ? p.Partner2Code : p.Partner1Code,
                Partner = p.Partner1Code == employeeCode ? _mapper.Map<EmployeeListDto>(p.Partner2) : _mapper.Map<EmployeeListDto>(p.Partner1),
            }).ToList();
    }

    public async Task<List<ChatRoomMessageDto>> GetChatRoomMessages(int chatRoomCode, int actionBy, DateTime readAt)
    {
        // Resolves the security user to an employee code. A missing user, a user with no employee,
        // a missing room or a non-partner all raise the same MsgChatRoomNotExist.
        var actionByEmployeeCode = _unitOfWork.SecurityUserRepo.GetAllAsQueryable()
            .FirstOrDefault(p => p.SecurityUserCode == actionBy)?.EmployeeCode;

        var chatRoom = await _unitOfWork.ChatRoomRepo.GetChatRoomAsync(chatRoomCode) ?? throw new CustomException(HRCommonRes.MsgChatRoomNotExist);

        if (!actionByEmployeeCode.HasValue)
        {
            throw new CustomException(HRCommonRes.MsgChatRoomNotExist);
        }

        if (chatRoom.Partner1Code != actionByEmployeeCode && chatRoom.Partner2Code != actionByEmployeeCode)
            throw new CustomException(HRCommonRes.MsgChatRoomNotExist);
        // Marks as read, at readAt, only the unread messages the other partner sent. It commits
        // before the messages are fetched again, so the returned ReadAt values include this
        // update.
        await _unitOfWork.ChatRoomRepo.UpdateChatRoomMessageReadAsync(_unitOfWork.ChatRoomRepo.GetChatRoomMessages(chatRoomCode).Where(p => !p.ReadAt.HasValue && p.SenderCode != actionByEmployeeCode).Select(p => p.ChatRoomMessageCode).ToList(), readAt);
        _unitOfWork.Commit();
        var result = _unitOfWork.ChatRoomRepo.GetChatRoomMessages(chatRoomCode)
            .OrderBy(p => p.SentAt)
            .ToList();

        return _mapper.Map<List<ChatRoomMessageDto>>(result).DecryptText();
    }

    /// <summary>
    /// The repository's count of affected rows decides the outcome: a count of 0 raises
    /// CustomException and nothing is committed.
    /// </summary>
    public async Task ReadMessage(int chatRoomMessageCode, DateTime actionDate)
    {
        int result = await _unitOfWork.ChatRoomRepo.ReadMessageAsync(chatRoomMessageCode, actionDate);
        if (result == 0)
        {
            throw new CustomException(HRCommonRes.MsgChatRoomNotExist);
        }
        _unitOfWork.Commit();
    }
}

public static class ChatRoomMessageExtensions
{
    /// <summary>
    /// Decrypts the text of all chat room messages in a list.
    /// </summary>
    /// <param name="messages">A list of ChatRoomMessageDto objects containing encrypted messages.</param>
    /// <returns>A new list of ChatRoomMessageDto objects with decrypted text.</returns>
    public static List<ChatRoomMessageDto> DecryptText(this List<ChatRoomMessageDto>? messages)
    {
        if (messages == null) return new List<ChatRoomMessageDto>();

        // ToList copies the list but not the messages, so the caller's message objects are
        // decrypted in place as well. Messages with null or empty Text are skipped.
        var decryptedMessages = messages.ToList();
        foreach (var message in decryptedMessages)
        {
            if (!string.IsNullOrEmpty(message.Text))
            {
                message.Text = EncryptionManagerNew.Decrypt(message.Text);
            }
        }

        return decryptedMessages;
    }
}
