/*
 * Maps Division to dbo.Divisions with a string code key, names capped by shared length constants,
 * and a Closed flag that defaults to false; DepartmentConfig links departments to this key.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.HR;

namespace DAL.HR.Configurations
{
    public class DivisionConfig : IEntityTypeConfiguration<Division>
    {
        public void Configure(EntityTypeBuilder<Division> builder)
        {
            builder.HasKey(e => e.DivisionCode);
            builder.ToTable("Divisions",DatabaseSettingsFields.Schema_dbo);
            builder.Property(e => e.DivisionCode).HasMaxLength(PropertiesLengthFields._20_);
            builder.Property(e => e.Arabic_Name).HasMaxLength(PropertiesLengthFields._60_);
            builder.Property(e => e.Closed).HasDefaultValue(false).HasAnnotation("Relational:DefaultConstraintName", "DF_Divisions_Closed");
            // FatherCode gets the same length constant as DivisionCode, so it can hold any
            // division code.
            builder.Property(e => e.FatherCode).HasMaxLength(PropertiesLengthFields._20_);
            builder.Property(e => e.Name).HasMaxLength(PropertiesLengthFields._60_);
        }
    }
}
