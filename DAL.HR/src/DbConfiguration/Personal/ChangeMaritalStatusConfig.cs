/*
 * Maps each recorded marital status change of an employee to the ChangeMaritalStatus table in the
 * dbo schema. Each row points twice at the same marital status lookup, once for the old value and
 * once for the new one, and once at the employee, each through its own named foreign key. The
 * audit fields live on an owned type whose columns sit in this same table.
 */
using DAL.HR.Entities.Personal;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global.Entities;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.Personal
{
    public class ChangeMaritalStatusConfig : IEntityTypeConfiguration<ChangeMaritalStatus>
    {
        public void Configure(EntityTypeBuilder<ChangeMaritalStatus> entity)
        {
            entity.ToTable("ChangeMaritalStatus", DatabaseSettingsFields.Schema_dbo);

            // The explicit constraint name replaces the primary key name EF Core would otherwise
            // build from the table name.
            entity.HasKey(e => e.ChangeMaritalStatusCode)
                .HasName("PK_ChangeMaritalStatusCode");

            entity.Property(c => c.Serial).IsRequired();
            entity.Property(c => c.EmployeeCode).IsRequired();
            entity.Property(c => c.NewStatus).IsRequired();
            entity.Property(c => c.OldStatus).IsRequired();
            entity.Property(c => c.EffectDate).IsRequired().HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);

            // Old and new status point at the same principal type, so each relationship needs its
            // own inverse collection. With NoAction, the database refuses to delete a status that
            // a change row still references instead of cascading the delete.
            entity.HasOne(d => d.OldMaritalStatusNavigation)
                .WithMany(m => m.OldChangeMaritalStatusNavigation)
                .HasForeignKey(d => d.OldStatus)
                .OnDelete(DeleteBehavior.NoAction)
                .HasConstraintName("FK_ChangeMaritalStatus_OldMaritalStatus");

            entity.HasOne(d => d.NewMaritalStatusNavigation)
                .WithMany(m => m.NewChangeMaritalStatusNavigation)
                .HasForeignKey(d => d.NewStatus)
                .OnDelete(DeleteBehavior.NoAction)
                .HasConstraintName("FK_ChangeMaritalStatus_NewMaritalStatus");

            entity.HasOne(d => d.EmployeeCodeNavigation)
                .WithMany(p => p.ChangeMaritalStatusNavigation)
                .HasForeignKey(d => d.EmployeeCode)
                .OnDelete(DeleteBehavior.NoAction)
                .HasConstraintName("FK_ChangeMaritalStatus_Employee");

            // HasColumnName gives the audit columns fixed names in place of EF Core's default
            // owned-type prefix. Because of the SQL defaults, an insert that leaves CreatedBy or
            // CreationDate at its CLR default lets the database fill that column.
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
