/*
 * Maps WorkCube records, each tied to one employee, to the WorkCube table in dbo. Each record
 * holds an issue number, an issue place, and issue and saved dates, with each date stored both as
 * datetime and as 10-character Hijri text. It also carries the shared owned audit columns.
 */
using DAL.HR.Entities.Personal;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SharedKernel.HR;
using SharedKernel.Global.Entities;

namespace DAL.HR.DbConfiguration.Personal
{
    public class WorkCubeConfig : IEntityTypeConfiguration<WorkCube>
    {
        public void Configure(EntityTypeBuilder<WorkCube> entity)
        {
            entity.HasKey(e => e.WorkCubeCode);

            entity.ToTable("WorkCube", DatabaseSettingsFields.Schema_dbo);

            entity.Property(e => e.CubeIssueDate)
                .HasColumnType("datetime");

            entity.Property(e => e.CubeIssueDateHijri)
                .HasMaxLength(10);

            // The issue number and place are the required text fields, capped at 100 and 150
            // characters.
            entity.Property(e => e.CubeIssueNumber)
                .IsRequired()
                .HasMaxLength(100);

            entity.Property(e => e.CubeIssuePlace)
                .IsRequired()
                .HasMaxLength(150);

            // The saved date is explicitly optional, unlike the issue number and place.
            entity.Property(e => e.CubeSavedDate)
                .IsRequired(false)
                .HasColumnType("datetime");

            entity.Property(e => e.CubeSavedDateHijri)
                .HasMaxLength(10);

            // Under NoAction, deleting an employee who still has WorkCube rows fails in the
            // database rather than removing or orphaning those rows.
            entity.HasOne(d => d.EmployeeCodeNavigation)
                .WithMany(p => p.WorkCubeNavigation)
                .HasForeignKey(d => d.EmployeeCode)
                .OnDelete(DeleteBehavior.NoAction)
                .HasConstraintName("FK_WorkCube_Employee");

            // The column names come from PropertiesColumnNameSQL, so they match the other tables
            // that carry audit data. Created-by and creation date get database defaults when an
            // insert leaves them at their CLR default.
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
