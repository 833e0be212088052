/*
 * Maps an employee's military service record to the MilitaryData table in dbo, linking it to an
 * employee, a city and a military lookup row, and adds the shared audit columns. Dates are kept
 * twice: once as datetime columns and once as text columns whose names end in Hijri, each up to 10
 * characters. Only CertificationNumber and District are explicitly marked required.
 */
using DAL.HR.Entities.Personal;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global.Entities;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.Personal
{
    public class MilitaryDataConfig : IEntityTypeConfiguration<MilitaryData>
    {
        public void Configure(EntityTypeBuilder<MilitaryData> entity)
        {
            entity.ToTable("MilitaryData", DatabaseSettingsFields.Schema_dbo);

            entity.HasKey(e => e.MilitaryDataCode);

            // IsRequired makes these columns NOT NULL. HasMaxLength(50) gives them a bounded
            // nvarchar type on SQL Server instead of nvarchar(max).
            entity.Property(e => e.CertificationNumber)
                .IsRequired()
                .HasMaxLength(50);

            entity.Property(e => e.District)
                .IsRequired()
                .HasMaxLength(50);

            entity.Property(e => e.ExpireDateHijri)
                .HasMaxLength(10);

            entity.Property(e => e.IssueDateHijri)
                .HasMaxLength(10);

            // The type here is the literal "datetime", while the audit columns take their type
            // from PropertiesDataTypeSQL.
            entity.Property(e => e.MilitaryDate)
                .HasColumnType("datetime");

            entity.Property(e => e.MilitaryDateHijri)
                .HasMaxLength(10);

            entity.Property(e => e.MilitaryExpireDate)
                .HasColumnType("datetime");

            entity.Property(e => e.MilitaryExpireDateHijri)
                .HasMaxLength(10);

            entity.Property(e => e.MilitaryInformation)
                .HasMaxLength(255);

            entity.Property(e => e.MilitaryNotes)
                .HasMaxLength(255);

            entity.Property(e => e.StandbyExpireDate)
                .HasColumnType("datetime");

            entity.Property(e => e.StandbyExpireDateHijri)
                .HasMaxLength(10);

            // ClientSetNull gives the database constraint no delete action. When a tracked city,
            // employee or military row is deleted, EF Core sets the foreign key to null on the
            // loaded MilitaryData rows. If referencing rows are not loaded, the database refuses
            // the delete.
            entity.HasOne(d => d.CityCodeNavigation)
                .WithMany(p => p.MilitaryData)
                .HasForeignKey(d => d.CityCode)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_MilitaryData_Cities");

            entity.HasOne(d => d.EmployeeCodeNavigation)
                .WithMany(p => p.MilitaryData)
                .HasForeignKey(d => d.EmployeeCode)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_MilitaryData_EmployeeCode");

            entity.HasOne(d => d.MilitaryCodeNavigation)
                .WithMany(p => p.MilitaryData)
                .HasForeignKey(d => d.MilitaryCode)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_MilitaryData_MilitaryCode");

            // The audit mapping matches the other personnel tables, so they all share the same
            // column names, types and defaults.
            entity.OwnsOne(b => b.Audit, ab =>
            {
                ab.Property(b => b.CreatedBy).HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy).IsRequired().HasDefaultValueSql(PropertiesDefaultValueSQL._1_);
                ab.Property(b => b.ModifiedBy).HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy).IsRequired(false);
                ab.Property(b => b.CreationDate).HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate).IsRequired().HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL);
                ab.Property(b => b.ModificationDate).HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate).IsRequired(false).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
            });
        }
    }
}
