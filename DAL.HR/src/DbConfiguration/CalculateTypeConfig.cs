/*
 * Supplies the EF Core mapping for two entities from one class by implementing
 * IEntityTypeConfiguration twice, so each Configure overload runs when its entity type is
 * configured. Both overloads map string lengths, a Closed column with a SQL default, and an owned
 * Audit object whose four properties use shared column names, types and defaults. Account keeps
 * its conventional table name, while CalculateType gets an explicit table, schema, key name and
 * key column.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration
{
    /// <summary>
    /// Configures the entities of type <see cref="Account"/> and <see cref="CalculateType"/>.
    /// </summary>
    public class CalculateTypeConfig : IEntityTypeConfiguration<Account>,
                                    IEntityTypeConfiguration<CalculateType>
    {
        /// <summary>
        /// Configures the entity of type <see cref="Account"/>.
        /// </summary>
        /// <param name="builder">The builder being used to configure the entity type.</param>
        public void Configure(EntityTypeBuilder<Account> builder)
        {
            #region id

            // AccountCode is a string capped at 50 characters just below, so the key is not an
            // identity column.
            builder.HasKey(e => e.AccountCode);

            #endregion id
            #region string

            builder.Property(e => e.AccountCode)
                .HasMaxLength(50);/*nvarchar(50)*/

            builder.Property(e => e.AccountTypeText)
                .HasMaxLength(150);/*nvarchar(150)*/

            builder.Property(e => e.Arabic_Name)
                .HasMaxLength(200);/*nvarchar(200)*/

            builder.Property(e => e.Name)
                .HasMaxLength(200);/*nvarchar*/

            builder.Property(e => e.CostCenterLine)
                .HasMaxLength(150);/*nvarchar(150)*/

            // The property spells Tcode while the column is FixedTCode3, so the name is mapped
            // explicitly; FixedTcode4 follows the same rule.
            builder.Property(e => e.FixedTcode3)
                .HasColumnName("FixedTCode3")
                .HasMaxLength(150);/*nvarchar(150)*/

            builder.Property(e => e.FixedTcode4)
                .HasColumnName("FixedTCode4")
                .HasMaxLength(150);/*nvarchar(150)*/

            #endregion string
            #region value

            // The default is false, the same as an unset bool, so a row inserted with false ends
            // up false whether EF sends the value or leaves it to the database.
            builder.Property(e => e.RemoveCostCenter)
                .HasDefaultValue(false);

            // The default comes from the SQL text in PropertiesDefaultValueSQL._0_, and
            // IsRequired(false) lets the column accept NULL.
            builder.Property(e => e.Closed)
                .HasDefaultValueSql(PropertiesDefaultValueSQL._0_)
                .IsRequired(false);/*tinyint*/

            #endregion value
            #region CreateModify navigation object

            // Maps Audit as an owned type, so its properties become columns of the Account table
            // rather than a table of their own.
            builder.OwnsOne(b => b.Audit);

            // Marking the owned navigation required makes EF expect an Audit object on every row
            // instead of treating it as optional.
            builder.Navigation(e => e.Audit)
                .IsRequired(required: true);

            // Each repeated OwnsOne call returns the builder for the same owned type, so each
            // block configures one Audit property; CreatedBy takes its default from
            // PropertiesDefaultValueSQL._1_.
            builder.OwnsOne(b => b.Audit)
                .Property(b => b.CreatedBy)
                .HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy)
                .HasDefaultValueSql(PropertiesDefaultValueSQL._1_)
                .IsRequired(required: true);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.ModifiedBy)
                .HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy)
                .IsRequired(required: false);

            // A new row whose CreationDate is left at DateTime.MinValue gets the database default
            // from GetDateFunctionSQL instead.
            builder.OwnsOne(b => b.Audit)
                .Property(b => b.CreationDate)
                .HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate)
                .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
                .HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL)
                .IsRequired(required: true);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.ModificationDate)
                .HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate)
                .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
                .IsRequired(required: false);

            #endregion CreateModify navigation object

        }

        /// <summary>
        /// Configures the entity of type <see cref="CalculateType"/>.
        /// </summary>
        /// <param name="builder">The builder being used to configure the entity type.</param>
        public void Configure(EntityTypeBuilder<CalculateType> builder)
        {
            // The table name is the type name plus s, which gives CalculateTypes, in the schema
            // named by DatabaseSettingsFields.Schema_dbo.
            builder.ToTable(nameof(CalculateType) + "s", DatabaseSettingsFields.Schema_dbo);
            #region id

            // The primary key constraint is named CalculateType, and the key column below carries
            // that same name instead of CalculateTypeCode.
            builder.HasKey(e => e.CalculateTypeCode)
                .HasName(nameof(CalculateType));

            // ValueGeneratedOnAdd leaves the int key to the database on insert, so new rows are
            // saved without setting it.
            builder.Property(e => e.CalculateTypeCode)
                .HasColumnName(nameof(CalculateType))
                .HasColumnType("int")
                .ValueGeneratedOnAdd();

            #endregion id
            #region string

            builder.Property(c => c.Name).IsRequired(required: true)
               .HasMaxLength(PropertiesLengthFields.NameMaxLength);

            builder.Property(c => c.Arabic_Name).IsRequired(required: true)
               .HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength);

            #endregion string
            #region value

            builder.Property(e => e.Closed)
                .HasDefaultValueSql(PropertiesDefaultValueSQL._0_)
                .IsRequired(required: false);/*tinyint*/

            #endregion value
            #region CreateModify navigation object

            // Repeats the audit mapping used for Account, so a change to one block has to be
            // copied to the other.
            builder.OwnsOne(b => b.Audit);

            builder.Navigation(e => e.Audit)
                .IsRequired(required: true);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.CreatedBy)
                        .HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy)
                        .HasDefaultValueSql(PropertiesDefaultValueSQL._1_)
                        .IsRequired(required: true);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.ModifiedBy)
                .HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy)
                .IsRequired(required: false);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.CreationDate)
                .HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate)
                .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
                .HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL)
                .IsRequired(required: true);

            builder.OwnsOne(b => b.Audit)
                .Property(b => b.ModificationDate)
                .HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate)
                .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
                .IsRequired(required: false);

            #endregion CreateModify navigation object

        }
    }
}
