/*
 * Configures how EF Core stores payroll group lookup rows, following the same shape as the other
 * lookup configurations. It sets the table and PayrollGroupCode key, required bilingual names, an
 * optional serial, a SQL default for Closed, and audit columns from the owned Audit value in the
 * same table.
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

public class PayrollGroupConfig : IEntityTypeConfiguration<PayrollGroup>
{
    public void Configure(EntityTypeBuilder<PayrollGroup> builder)
    {
        builder.ToTable("PayrollGroups", Schema_dbo);

        // Payroll groups are found only by PayrollGroupCode, so two rows with the same code are
        // rejected.
        builder.HasKey(e => e.PayrollGroupCode);

        builder.Property(c => c.Name).IsRequired()
            .HasMaxLength(NameMaxLength);

        builder.Property(c => c.Arabic_Name).IsRequired()
            .HasMaxLength(Arabic_NameMaxLength);

        builder.Property(c => c.Serial).IsRequired(false)
            .HasMaxLength(TitleMaxLength);

        builder.Property(c => c.Closed).HasDefaultValueSql(_0_);

        builder.OwnsOne(b => b.Audit);
        builder.OwnsOne(b => b.Audit).Property(b => b.CreatedBy).IsRequired()
            .HasDefaultValueSql(_1_)
            .HasColumnName(ColumnCreatedBy);
        builder.OwnsOne(b => b.Audit).Property(b => b.ModifiedBy).IsRequired(false)
            .HasColumnName(ColumnModifiedBy);
        // CreationDate is required but has a SQL default. When the entity leaves it unset, the
        // database fills it from GetDateFunctionSQL. ModificationDate below has no default and
        // stays nullable.
        builder.OwnsOne(b => b.Audit).Property(b => b.CreationDate).IsRequired()
            .HasColumnType(DataTypeDateTime)
            .HasDefaultValueSql(GetDateFunctionSQL)
            .HasColumnName(ColumnCreationDate);
        builder.OwnsOne(b => b.Audit).Property(b => b.ModificationDate).IsRequired(false)
            .HasColumnType(DataTypeDateTime)
            .HasColumnName(ColumnModificationDate);
    }
}
