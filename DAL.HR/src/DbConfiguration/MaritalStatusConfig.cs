/*
 * Configures how EF Core stores marital status lookup rows. It sets the table and key, required
 * English and Arabic names, an optional serial, and a database default for Closed. The owned Audit
 * value is mapped to columns in the same table.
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

public class MaritalStatusConfig : IEntityTypeConfiguration<MaritalStatus>
{
    public void Configure(EntityTypeBuilder<MaritalStatus> builder)
    {
        builder.ToTable("MaritalStatus", Schema_dbo);

        builder.HasKey(e => e.MaritalCode);

        builder.Property(c => c.Name).IsRequired()
            .HasMaxLength(NameMaxLength);

        builder.Property(c => c.Arabic_Name).IsRequired()
            .HasMaxLength(Arabic_NameMaxLength);

        builder.Property(c => c.Serial).IsRequired(false)
            .HasMaxLength(TitleMaxLength);

        // The default is a SQL expression, so EF Core leaves Closed out of the INSERT while it
        // holds its CLR default and lets the database apply _0_.
        builder.Property(c => c.Closed).HasDefaultValueSql(_0_);

        builder.OwnsOne(b => b.Audit);
        // Every OwnsOne call reaches the same Audit ownership. HasColumnName replaces EF Core's
        // default owned-column names, which would carry an Audit_ prefix.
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
