/*
 * Wraps an HRContext to store and query chat rooms and their messages. Rooms are looked up by code
 * or by the pair of partner codes, messages are added one at a time or in batches, and read times
 * are stamped on one message, on several, or on all unread ones. No method here saves, so every
 * add and ReadAt change stays pending in the context until it is saved elsewhere. The repository
 * disposes the context it was given.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.Entities.Chat;
using DAL.HR.IRepositories;
using DAL.HR.IRepositories.Chat;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace DAL.HR.Repositories
{
    public class ChatRoomRepo : IChatRoomRepo<ChatRoom>, IDisposable
    {
        private HRContext _context;
        public ChatRoomRepo(HRContext context)
        {
            _context = context;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposes the context only on an explicit Dispose call and then clears the field, so a
        /// second call finds null and does nothing; after that, every other method fails on the
        /// null context.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }
        public async Task AddChatRoomAsync(ChatRoom entity)
        {
            await _context.ChatRooms.AddAsync(entity);
        }
        public void AddChatRoomMessage(ChatRoomMessage entity)
        {
            _context.ChatRoomMessages.Add(entity);
        }
        public async Task AddChatRoomMessageAsync(ICollection<ChatRoomMessage> entities)
        {
            await _context.ChatRoomMessages.AddRangeAsync(entities);
        }
        public async Task<ChatRoom?> GetChatRoomAsync(int partner1Code, int partner2Code)
        {
            // For distinct codes the partner order does not matter: asking for (5, 9) also finds a
            // room stored with Partner1Code 9 and Partner2Code 5.
            if (partner1Code != partner2Code)
            {
                return await _context.ChatRooms.FirstOrDefaultAsync(p => (p.Partner1Code == partner1Code && p.Partner2Code == partner2Code) ||
                                                                                   (p.Partner2Code == partner1Code && p.Partner1Code == partner2Code));
            }
            // When both codes are equal, only a room with that code on both sides matches.
            return await _context.ChatRooms.FirstOrDefaultAsync(p => p.Partner1Code == partner1Code && p.Partner2Code == partner2Code);
        }
        /// <summary>
        /// Runs synchronously and loads every room where the employee is on either side.
        /// </summary>
        public List<ChatRoom> GetEmployeeChatRooms(int employeeCode)
        {
            return _context.ChatRooms.Where(p => p.Partner1Code == employeeCode || p.Partner2Code == employeeCode)
                                           .ToList();
        }
        public async Task<ChatRoom?> GetChatRoomAsync(int chatRoomCode)
        {
            return await _context.ChatRooms.FirstOrDefaultAsync(p => p.ChatRoomCode == chatRoomCode);
        }
        /// <summary>
        /// Returns an unexecuted query, so callers can add paging or ordering before it runs
        /// against the database.
        /// </summary>
        public IQueryable<ChatRoomMessage> GetChatRoomMessages(int chatRoomCode)
        {
            return _context.ChatRoomMessages.Where(p => p.ChatRoomCode == chatRoomCode);
        }
        public async Task UpdateChatRoomMessageReadAsync(ICollection<int> chatRoomMessageCodes, DateTime readAt)
        {
            // Each matching message is loaded and tracked, given the new ReadAt, and flagged so
            // that only that column is written when the context is saved.
            await _context.ChatRoomMessages.Where(p => chatRoomMessageCodes.Contains(p.ChatRoomMessageCode)).ForEachAsync(p =>
            {
                p.ReadAt = readAt;
                _context.ChatRoomMessages.Attach(p);
                _context.Entry(p).Property(x => x.ReadAt).IsModified = true;
            });
        }
        public async Task UpdateChatRoomMessageReadAsync(DateTime readAt)
        {
            // Stamps every unread message in every room, not just the messages of one room.
            await _context.ChatRoomMessages.Where(p => !p.ReadAt.HasValue).ForEachAsync(p =>
            {
                p.ReadAt = readAt;
                _context.ChatRoomMessages.Attach(p);
                _context.Entry(p).Property(x => x.ReadAt).IsModified = true;
            });
        }
        /// <summary>
        /// Returns 1 when the message was found and stamped, and 0 when no message has that code.
        /// </summary>
        public async Task<int> ReadMessageAsync(int chatRoomMessageCode, DateTime actionDate)
        {
            var message = await _context.ChatRoomMessages.FirstOrDefaultAsync(p => p.ChatRoomMessageCode == chatRoomMessageCode);

            if (message == null)
                return 0;

            message.ReadAt = actionDate;
            _context.ChatRoomMessages.Attach(message);
            _context.Entry(message).Property(x => x.ReadAt).IsModified = true;
            return 1;
        }
    }
}
