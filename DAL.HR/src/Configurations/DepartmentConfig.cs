/*
 * Maps Department to dbo.Departments with a string code key, names capped by shared length
 * constants, a Closed flag that defaults to false, and a named link to its division.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.HR;
namespace DAL.HR.Configurations
{
    public class DepartmentConfig : IEntityTypeConfiguration<Department>
    {
        public void Configure(EntityTypeBuilder<Department> builder)
        {
            builder.HasKey(e => e.DepartmentCode);
            builder.ToTable("Departments",DatabaseSettingsFields.Schema_dbo);
            // DepartmentCode and DivisionCode use the same length constant as Division's key,
            // which the foreign key column needs in order to match it.
            builder.Property(e => e.DepartmentCode).HasMaxLength(PropertiesLengthFields._20_);
            builder.Property(e => e.Arabic_Name).HasMaxLength(PropertiesLengthFields._150_);
            // A department inserted without Closed is stored as false, and the annotation carries
            // the default constraint name DF_Departments_Closed.
            builder.Property(e => e.Closed).HasDefaultValue(false).HasAnnotation("Relational:DefaultConstraintName", "DF_Departments_Closed");
            builder.Property(e => e.DivisionCode).HasMaxLength(PropertiesLengthFields._20_);
            builder.Property(e => e.Name).HasMaxLength(PropertiesLengthFields._150_);
            builder.Property(e => e.TempSort).HasMaxLength(PropertiesLengthFields._2_);
            // Each department points at one division through DivisionCode, and each division lists
            // its departments; the constraint is named FK_Departments_Divisions.
            builder.HasOne(d => d.DivisionCodeNavigation).WithMany(p => p.Departments)
                .HasForeignKey(d => d.DivisionCode)
                .HasConstraintName("FK_Departments_Divisions");

        }
    }
}
