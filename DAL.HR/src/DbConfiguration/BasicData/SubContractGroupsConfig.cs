/*
 * Maps SubContractGroups to dbo.SubContractGroups with a code key and required names. A Closed
 * flag and an MDT timestamp both take SQL defaults when left unset, and the owned Audit columns
 * match the other basic-data tables.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.BasicData
{
    /// <summary>
    /// Class SubContractGroupsConfig.
    /// Implements the <see cref="IEntityTypeConfiguration{TEntity}" />
    /// </summary>
    /// <seealso cref="IEntityTypeConfiguration{TEntity}" />
    public class SubContractGroupsConfig : IEntityTypeConfiguration<SubContractGroups>
    {
        /// <summary>
        /// Configures the specified builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Configure(EntityTypeBuilder<SubContractGroups> builder)
        {
            builder.ToTable("SubContractGroups", DatabaseSettingsFields.Schema_dbo);

            builder.HasKey(e => e.SubContractGroupCode);
            // These use NameMaxLength and Arabic_NameMaxLength instead of the 250 variants used by
            // PromotionReasonConfig and RestaurantConfig, so changing one pair of constants does
            // not change the other tables' limits.
            builder.Property(c => c.Name).IsRequired().HasMaxLength(PropertiesLengthFields.NameMaxLength);
            builder.Property(c => c.Arabic_Name).IsRequired().HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength);
            // A group sent without Closed is stored open, as in the other lookup tables.
            builder.Property(c => c.Closed).HasDefaultValueSql(PropertiesDefaultValueSQL._0_);
            // MDT is required but has a default from the SQL date function, so an insert that
            // leaves it unset gets the database's current date. It is a separate column from the
            // audit CreationDate.
            builder.Property(c => c.MDT).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnMDT).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL);
            #region audit
            // This is the same owned Audit mapping as the other basic-data tables: CreatedBy and
            // CreationDate get SQL defaults, and the two modification columns are nullable.
            builder.OwnsOne(b => b.Audit, b => {
                b.Property(b => b.CreatedBy).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy).HasDefaultValueSql(PropertiesDefaultValueSQL._1_);
                b.Property(b => b.ModifiedBy).IsRequired(false).HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy);
                b.Property(b => b.CreationDate).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL);
                b.Property(b => b.ModificationDate).IsRequired(false).HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
            });
            #endregion
        }
    }
}
