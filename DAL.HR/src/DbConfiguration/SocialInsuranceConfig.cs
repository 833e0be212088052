/*
 * Configures how EF Core stores one social insurance record per employee. EmployeeCode is both the
 * primary key and the foreign key to the employee, so the two rows share a key. The mapping also
 * sets zero defaults with named constraints for share and cap amounts, datetime columns next to
 * short Hijri text fields, and length limits on form numbers and comments.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using static SharedKernel.Global.PropertiesDataTypeSQL;
using static SharedKernel.HR.DatabaseSettingsFields;
using static SharedKernel.HR.PropertiesLengthFields;

namespace DAL.HR.DbConfiguration;

public class SocialInsuranceConfig : IEntityTypeConfiguration<SocialInsurance>
{
    public void Configure(EntityTypeBuilder<SocialInsurance> builder)
    {
        builder.HasKey(e => e.EmployeeCode);

        builder.ToTable("SocialInsurance", Schema_dbo);

        builder.Property(e => e.EmployeeCode).HasAnnotation("Relational:DefaultConstraintName",
            "DF_SocialInsurance_EmployeeCode");
        // The key is never generated, so the caller must set EmployeeCode to an existing employee
        // before inserting.
        builder.Property(e => e.EmployeeCode).ValueGeneratedNever();

        // When BasicCompanyShare is left at its CLR default, EF Core omits it and the database
        // writes 0.0. The annotation gives the default constraint a fixed name in migrations, so
        // later scripts can refer to it by that name.
        builder.Property(e => e.BasicCompanyShare).HasDefaultValue(0.0)
            .HasAnnotation("Relational:DefaultConstraintName", "DF_SocialInsurance_BasicCompanyShare");

        builder.Property(e => e.BasicEmployeeShare).HasDefaultValue(0.0)
            .HasAnnotation("Relational:DefaultConstraintName", "DF_SocialInsurance_BasicEmployeeShare");

        builder.Property(e => e.HireFormDate).HasColumnType(DataTypeDateTime);

        // Each Hijri date is kept as short text beside its datetime counterpart. The code does not
        // link the two, so they can differ.
        builder.Property(e => e.HireFormDateHijri).HasMaxLength(_10_);

        builder.Property(e => e.HireFormNumber).HasMaxLength(_100_);

        builder.Property(e => e.InsuranceDate).HasColumnType(DataTypeDateTime);

        builder.Property(e => e.InsuranceDateHijri).HasMaxLength(_10_);

        builder.Property(e => e.InsuranceSeparationDate).HasColumnType(DataTypeDateTime);

        builder.Property(e => e.InsuranceSeparationDateHijri).HasMaxLength(_10_);

        builder.Property(e => e.MaxBasic).HasDefaultValue(0.0)
            .HasAnnotation("Relational:DefaultConstraintName", "DF_SocialInsurance_MaxBasic");

        builder.Property(e => e.MaxVariable).HasDefaultValue(0.0)
            .HasAnnotation("Relational:DefaultConstraintName", "DF_SocialInsurance_MaxVariable");

        builder.Property(e => e.SocialInsuranceComment).HasMaxLength(_255_);

        builder.Property(e => e.SocialInsuranceLastChangeDate).HasColumnType(DataTypeDateTime);

        builder.Property(e => e.TerminatedFormDate).HasColumnType(DataTypeDateTime);

        builder.Property(e => e.TerminatedFormDateHijri).HasMaxLength(_10_);

        builder.Property(e => e.TerminatedFormNumber).HasMaxLength(_100_);

        // SubscriberNumber is the one text column here marked explicitly optional, with a
        // limit of 50.
        builder.Property(e => e.SubscriberNumber).IsRequired(false).HasMaxLength(_50_);

        builder.Property(e => e.VariableCompanyShare).HasDefaultValue(0.0)
            .HasAnnotation("Relational:DefaultConstraintName", "DF_SocialInsurance_VariableCompanyShare");

        builder.Property(e => e.VariableEmployeeShare).HasDefaultValue(0.0)
            .HasAnnotation("Relational:DefaultConstraintName", "DF_SocialInsurance_VariableEmployeeShare");

        // HasForeignKey<SocialInsurance> names this entity as the dependent side of the one-to-one
        // link. Restrict blocks deleting an employee who still has a social insurance row.
        builder.HasOne(d => d.Employee).WithOne(p => p.SocialInsurance)
            .HasForeignKey<SocialInsurance>(d => d.EmployeeCode).OnDelete(DeleteBehavior.Restrict);
    }
}
