/*
 * Maps the Bank entity to the Banks table in dbo, keyed by BankCode, with required names and
 * length-capped optional text columns. Each bank links to one BankFileDesign through
 * ExportFileType and to one Currency through CurrencyCode. Both links use NoAction, so the
 * database rejects deleting a layout or currency that a bank still references. The owned Audit
 * value is stored in the same table as creation and modification columns.
 */
using DAL.HR.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SharedKernel.HR;
using DALTATO.ArchitectureBase;

namespace DAL.HR.DbConfiguration;

public class BankConfig : IEntityTypeConfiguration<Bank>
{
    /// <summary>
    /// EF Core calls this while building the model, so these rules shape the generated schema and
    /// how Bank rows are read and written.
    /// </summary>
    public void Configure(EntityTypeBuilder<Bank> builder)
    {
        builder.ToTable("Banks", DatabaseSettingsFields.Schema_dbo);
        // Primary key
        builder.HasKey(e => e.BankCode);
        // Name and Arabic_Name are the only required text columns. Every other column below is
        // nullable, so readers must handle nulls.
        builder.Property(c => c.Name).IsRequired().HasMaxLength(PropertiesLengthFields.NameMaxLength);
        builder.Property(c => c.Arabic_Name).IsRequired().HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength);

        // Lengths come from shared PropertiesLengthFields constants. Changing one resizes the
        // column for every entity using it and needs a migration.
        builder.Property(c => c.Serial).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        // No length is set, so the column type follows the property's CLR type.
        builder.Property(c => c.BankNet).IsRequired(false);
        // The two net-text columns use the longer TitleMaxLength250 cap.
        builder.Property(c => c.StringNet).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength250);
        builder.Property(c => c.ArbStringNet).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength250);
        builder.Property(c => c.Branch).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.AccountNumber).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.CompanyCode).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength50);
        builder.Property(c => c.CompanyAddress).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.BankAddress).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.EmployeesCountDigits).IsRequired(false);
        builder.Property(c => c.NetSalariesAccount).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.TotalAmountFormat).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.BankShortName).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.AccountNumber2).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.SpecialText1).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.SpecialText2).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.SpecialText3).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);

        // Many-To-One
        builder.HasOne(d => d.BankFileDesignNavigation)                         //BankFileDesign
                .WithMany(p => p.BankNavigation)
                .HasForeignKey(d => d.ExportFileType)
                .OnDelete(DeleteBehavior.NoAction)
                .HasConstraintName("FK_Banks_ExportFileType");

        // Many-To-One
        builder.HasOne(d => d.CurrencyNavigation)                                // Currency
                .WithMany(p => p.BankNavigation)
                .HasForeignKey(d => d.CurrencyCode)
                .OnDelete(DeleteBehavior.NoAction)
                .HasConstraintName("FK_Banks_CurrencyCode");

        // Every OwnsOne call on the same navigation configures one owned Audit type, so each
        // following statement adds one column rule to it.
        builder.OwnsOne(b => b.Audit);
        // CreatedBy is required but has a database default, which fills it when an insert omits
        // the value.
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.CreatedBy)
        .HasDefaultValueSql(PropertiesDefaultValueSQL._1_)
        .IsRequired()
        .HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy);
        // ModifiedBy stays nullable for rows never edited.
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.ModifiedBy)
        .IsRequired(false)
        .HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy);
        // CreationDate gets its default from GetDateFunctionSQL on the database side, so inserts
        // need not supply it.
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.CreationDate)
        .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
        .HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL)
        .IsRequired()
        .HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate);
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.ModificationDate)
        .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
        .IsRequired(false)
        .HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate);
    }
}
