/*
 * Configures how EF Core stores pension scheme rows. It sets the PensionCode key, bilingual names
 * with longer limits than the simpler lookups, optional share figures with their pay codes, an
 * optional serial and a SQL default for Closed. The owned Audit value is mapped to plain column
 * names in the same table.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global.Entities;
using static SharedKernel.Global.PropertiesColumnNameSQL;
using static SharedKernel.Global.PropertiesDataTypeSQL;
using static SharedKernel.Global.PropertiesDefaultValueSQL;
using static SharedKernel.HR.DatabaseSettingsFields;
using static SharedKernel.HR.PropertiesLengthFields;

namespace DAL.HR.DbConfiguration;

public class PensionConfig : IEntityTypeConfiguration<Pension>
{
    public void Configure(EntityTypeBuilder<Pension> builder)
    {
        builder.ToTable("Pensions", Schema_dbo);

        builder.HasKey(e => e.PensionCode);

        // Both names use the 250-variant length constants, so they can be longer than names in the
        // marital status and payroll group tables.
        builder.Property(c => c.Name).IsRequired()
            .HasMaxLength(NameMaxLength250);

        builder.Property(c => c.Arabic_Name).IsRequired()
            .HasMaxLength(Arabic_NameMaxLength250);

        // IsRequired(false) makes each share and pay-code column nullable. A pension can be saved
        // with any or all of these six values absent, and code that reads them must handle null.
        builder.Property(c => c.CompanyShare).IsRequired(false);
        builder.Property(c => c.EmployeeShare).IsRequired(false);
        builder.Property(c => c.EmployeeShareAdd).IsRequired(false);
        builder.Property(c => c.CompanySharePayCode).IsRequired(false);
        builder.Property(c => c.EmployeeSharePayCode).IsRequired(false);
        builder.Property(c => c.EmployeeShareAddPayCode).IsRequired(false);

        builder.Property(c => c.Serial).IsRequired(false)
            .HasMaxLength(TitleMaxLength);

        builder.Property(c => c.Closed).HasDefaultValueSql(_0_);

        builder.OwnsOne(b => b.Audit);
        // CreatedBy is required, but the database supplies _1_ when EF Core omits it because it
        // still holds its CLR default.
        builder.OwnsOne(b => b.Audit).Property(b => b.CreatedBy).IsRequired()
            .HasDefaultValueSql(_1_)
            .HasColumnName(ColumnCreatedBy);
        builder.OwnsOne(b => b.Audit).Property(b => b.ModifiedBy).IsRequired(false)
            .HasColumnName(ColumnModifiedBy);
        builder.OwnsOne(b => b.Audit).Property(b => b.CreationDate).IsRequired()
            .HasColumnType(DataTypeDateTime)
            .HasDefaultValueSql(GetDateFunctionSQL)
            .HasColumnName(ColumnCreationDate);
        builder.OwnsOne(b => b.Audit).Property(b => b.ModificationDate).IsRequired(false)
            .HasColumnType(DataTypeDateTime)
            .HasColumnName(ColumnModificationDate);
    }
}
