/*
 * Maps BankAccountType to the BankAccountTypes table in the schema named by Schema_dbo, with
 * required English and Arabic names, an optional length-limited Serial, and the same owned Audit
 * columns and defaults that CalculateTypeConfig uses. Unlike that class, this one makes no
 * Navigation(...).IsRequired call for Audit, so EF treats the owned Audit here as an optional
 * dependent.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration
{
    /// <summary>
    /// Configures the entity of type <see cref="BankAccountType"/>.
    /// </summary>
    public class BankAccountTypeConfig : IEntityTypeConfiguration<BankAccountType>
    {
        /// <summary>
        /// Configures the entity of type <see cref="BankAccountType"/>.
        /// </summary>
        /// <param name="builder">The builder being used to configure the entity type.</param>
        public void Configure(EntityTypeBuilder<BankAccountType> builder)
        {
            builder.ToTable(nameof(BankAccountType) + "s", DatabaseSettingsFields.Schema_dbo);

            // Only the key property is set; its column name and value generation follow EF
            // conventions.
            builder.HasKey(e => e.BankAccountTypeCode);

            #region string
            builder.Property(c => c.Name).IsRequired(required: true)
               .HasMaxLength(PropertiesLengthFields.NameMaxLength);

            builder.Property(c => c.Arabic_Name).IsRequired(required: true)
               .HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength);

            // Serial may be NULL, and its length limit reuses
            // PropertiesLengthFields.TitleMaxLength.
            builder.Property(c => c.Serial).IsRequired(required: false)
                .HasMaxLength(PropertiesLengthFields.TitleMaxLength);
            #endregion string

            #region CreateModify navigation object
            builder.OwnsOne(b => b.Audit);

            // CreatedBy falls back to the SQL text in PropertiesDefaultValueSQL._1_ when an insert
            // leaves it unset.
            builder.OwnsOne(b => b.Audit)
                .Property(b => b.CreatedBy)
                        .HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy)
                        .HasDefaultValueSql(PropertiesDefaultValueSQL._1_)
                        .IsRequired(required: true);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.ModifiedBy)
                .HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy)
                .IsRequired(required: false);

            // CreationDate falls back to GetDateFunctionSQL when it is left at DateTime.MinValue
            // on insert.
            builder.OwnsOne(b => b.Audit)
                .Property(b => b.CreationDate)
                .HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate)
                .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
                .HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL)
                .IsRequired(required: true);

            // ModificationDate is nullable with no default and is filled only when something sets
            // it.
            builder.OwnsOne(b => b.Audit)
                .Property(b => b.ModificationDate)
                .HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate)
                .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
                .IsRequired(required: false);

            #endregion CreateModify navigation object
        }
    }
}
