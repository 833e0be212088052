/*
 * Maps PromotionReason to dbo.PromotionReasons. Both names are required, the two flags default to
 * false, and an owned Audit object is folded into the same table, with database-side defaults for
 * the creator and the creation time. RestaurantConfig and SubContractGroupsConfig repeat the same
 * audit block, so the four audit columns have the same names and types in those tables.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.BasicData
{
    /// <summary>
    /// Class PromotionReasonConfig.
    /// Implements the <see cref="IEntityTypeConfiguration{TEntity}" />
    /// </summary>
    /// <seealso cref="IEntityTypeConfiguration{TEntity}" />
    public class PromotionReasonConfig : IEntityTypeConfiguration<PromotionReason>
    {
        /// <summary>
        /// Configures the specified builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Configure(EntityTypeBuilder<PromotionReason> builder)
        {
            builder.ToTable("PromotionReasons", DatabaseSettingsFields.Schema_dbo);

            builder.HasKey(e => e.PromotionReasonCode);
            // Both names map to NOT NULL columns, so the database rejects a save that has a null
            // name.
            builder.Property(c => c.Name).IsRequired().HasMaxLength(PropertiesLengthFields.NameMaxLength250);
            builder.Property(c => c.Arabic_Name).IsRequired().HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength250);
            // IsPromotionReasons is required but has a default, so an insert that leaves it unset
            // is stored as false.
            builder.Property(c => c.IsPromotionReasons).IsRequired().HasDefaultValue(false);
            builder.Property(c => c.SocialIncrease).HasDefaultValue(false);

            #region audit
            // OwnsOne stores Audit's properties as columns of PromotionReasons rather than in a
            // separate table, with column names taken from shared constants.
            builder.OwnsOne(b => b.Audit, b => {
                // CreatedBy and CreationDate take SQL defaults when left unset on insert, while
                // the two modification columns are nullable and have no default.
                b.Property(b => b.CreatedBy).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy).HasDefaultValueSql(PropertiesDefaultValueSQL._1_);
                b.Property(b => b.ModifiedBy).IsRequired(false).HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy);
                b.Property(b => b.CreationDate).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL);
                b.Property(b => b.ModificationDate).IsRequired(false).HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
            });
            #endregion
        }
    }
}
