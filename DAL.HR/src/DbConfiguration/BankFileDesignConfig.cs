/*
 * Maps the BankFileDesign entity, a salary export file layout, to a table of the same name in dbo,
 * keyed by BankFileNumber. It sets required names and nullable layout settings such as per-section
 * column counts and sort order. It also gives the flag columns database defaults and adds the same
 * owned Audit columns as banks. Banks point to a layout through ExportFileType, which is
 * configured in the bank mapping.
 */
using DAL.HR.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SharedKernel.HR;
using DALTATO.ArchitectureBase;

namespace DAL.HR.DbConfiguration;

public class BankFileDesignConfig : IEntityTypeConfiguration<BankFileDesign>
{
    public void Configure(EntityTypeBuilder<BankFileDesign> builder)
    {
        // nameof makes the class name the table name, so renaming the class renames the table in
        // the next migration.
        builder.ToTable(nameof(BankFileDesign), DatabaseSettingsFields.Schema_dbo);
        // Primary key
        builder.HasKey(e => e.BankFileNumber);
        builder.Property(c => c.Name).IsRequired().HasMaxLength(PropertiesLengthFields.NameMaxLength);
        builder.Property(c => c.Arabic_Name).IsRequired().HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength);

        builder.Property(c => c.Serial).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        // Closed and the Show/Add flags get a database default when an insert omits them, yet
        // remain nullable.
        builder.Property(c => c.Closed).IsRequired(false).HasDefaultValueSql(PropertiesDefaultValueSQL._0_);
        builder.Property(c => c.FileType).IsRequired(false);
        builder.Property(c => c.FileSort).IsRequired(false);
        // Per-section column counts have no default, so unset counts read back as null.
        builder.Property(c => c.FirstLineColumnsCount).IsRequired(false);
        builder.Property(c => c.SecondLineColumnsCount).IsRequired(false);
        builder.Property(c => c.DetailsColumnsCount).IsRequired(false);
        builder.Property(c => c.LastLineColumnsCount).IsRequired(false);
        builder.Property(c => c.ThirdLineColumnsCount).IsRequired(false);
        builder.Property(c => c.BankCondition).IsRequired(false).HasMaxLength(PropertiesLengthFields.TitleMaxLength);
        builder.Property(c => c.ShowSelectDateRequired).IsRequired(false).HasDefaultValueSql(PropertiesDefaultValueSQL._0_);
        builder.Property(c => c.ShowFoundationsFilter).IsRequired(false).HasDefaultValueSql(PropertiesDefaultValueSQL._0_);
        builder.Property(c => c.ShowMainAddedFilter).IsRequired(false).HasDefaultValueSql(PropertiesDefaultValueSQL._0_);
        builder.Property(c => c.AddGosiToIncomeAndDeduction).IsRequired(false).HasDefaultValueSql(PropertiesDefaultValueSQL._0_);

        // As in the bank mapping, repeated OwnsOne calls build one Audit type stored in this
        // table.
        builder.OwnsOne(b => b.Audit);
        // CreatedBy and CreationDate are required with database defaults.
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.CreatedBy)
        .HasDefaultValueSql(PropertiesDefaultValueSQL._1_)
        .IsRequired()
        .HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy);
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.ModifiedBy)
        .IsRequired(false)
        .HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy);
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.CreationDate)
        .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
        .HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL)
        .IsRequired()
        .HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate);
        // ModificationDate has no default and stays null until written.
        builder.OwnsOne(b => b.Audit)
        .Property(b => b.ModificationDate)
        .HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime)
        .IsRequired(false)
        .HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate);
    }
}
