/*
 * Maps ChatRoom to dbo.ChatRooms as a pairing of two required partners. Each partner is a foreign
 * key to an entity whose ChatRoomPartner1s and ChatRoomPartner2s collections list the rooms where
 * it fills that slot.
 */
using DAL.HR.Entities.Chat;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.Chat
{
    /// <summary>
    /// Class ChatRoomConfig.
    /// Implements the <see cref="IEntityTypeConfiguration{TEntity}" />
    /// </summary>
    /// <seealso cref="IEntityTypeConfiguration{TEntity}" />
    public class ChatRoomConfig : IEntityTypeConfiguration<ChatRoom>
    {
        /// <summary>
        /// Configures the specified builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Configure(EntityTypeBuilder<ChatRoom> builder)
        {
            builder.ToTable("ChatRooms", DatabaseSettingsFields.Schema_dbo);
            builder.HasKey(e => e.ChatRoomCode);

            // Both partner codes are required, so a room cannot be saved with either partner
            // missing.
            builder.Property(c => c.Partner1Code).IsRequired();
            builder.Property(c => c.Partner2Code).IsRequired();

            // Restrict makes deleting a partner fail while any room names it as Partner1, so those
            // rooms must be removed first.
            builder.HasOne(d => d.Partner1).WithMany(p => p.ChatRoomPartner1s)
                .HasForeignKey(d => d.Partner1Code)
                .OnDelete(DeleteBehavior.Restrict)
                ;

            // Partner2 is restricted the same way, so deleting a partner also fails while any room
            // holds it in the second slot.
            builder.HasOne(d => d.Partner2).WithMany(p => p.ChatRoomPartner2s)
                .HasForeignKey(d => d.Partner2Code)
                .OnDelete(DeleteBehavior.Restrict)
                ;
        }
    }
}
