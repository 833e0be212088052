/*
 * Maps ChatRoomMessage to dbo.ChatRoomMessages. Each message belongs to one chat room and one
 * sender and carries required text and a sent time. The read time is the only optional column, and
 * both links use Restrict deletes.
 */
using DAL.HR.Entities.Chat;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.Chat
{
    /// <summary>
    /// Class ChatRoomMessageConfig.
    /// Implements the <see cref="IEntityTypeConfiguration{TEntity}" />
    /// </summary>
    /// <seealso cref="IEntityTypeConfiguration{TEntity}" />
    public class ChatRoomMessageConfig : IEntityTypeConfiguration<ChatRoomMessage>
    {
        /// <summary>
        /// Configures the specified builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Configure(EntityTypeBuilder<ChatRoomMessage> builder)
        {
            builder.ToTable("ChatRoomMessages", DatabaseSettingsFields.Schema_dbo);

            builder.HasKey(e => e.ChatRoomMessageCode);

            builder.Property(c => c.ChatRoomCode).IsRequired();
            builder.Property(c => c.SenderCode).IsRequired();
            builder.Property(c => c.Text).IsRequired();
            // SentAt and ReadAt are both stored with the shared datetime column type; only SentAt
            // is required.
            builder.Property(c => c.SentAt).IsRequired().HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
            builder.Property(c => c.ReadAt).IsRequired(false).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);


            // With Restrict, a chat room cannot be deleted while it still has messages. Because
            // ChatRoomConfig also restricts partner deletes, the deletion order is messages, then
            // rooms, then partners.
            builder.HasOne(d => d.ChatRoom).WithMany(p => p.ChatRoomMessages)
                .HasForeignKey(d => d.ChatRoomCode)
                .OnDelete(DeleteBehavior.Restrict)
                ;

            // The sender is restricted the same way, so a sender who has sent messages cannot be
            // deleted until those messages are removed.
            builder.HasOne(d => d.Sender).WithMany(p => p.ChatRoomMessageSenders)
                .HasForeignKey(d => d.SenderCode)
                .OnDelete(DeleteBehavior.Restrict)
                ;
        }
    }
}
