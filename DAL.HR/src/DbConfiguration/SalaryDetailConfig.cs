/*
 * Configures how EF Core stores salary detail rows for each employee and pay item. It sets the
 * composite key, text limits, a generated serial, and foreign keys to employee, band and currency
 * that block deletes.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using static SharedKernel.HR.DatabaseSettingsFields;
using static SharedKernel.HR.PropertiesLengthFields;

namespace DAL.HR.DbConfiguration;

public class SalaryDetailConfig : IEntityTypeConfiguration<SalaryDetail>
{
    public void Configure(EntityTypeBuilder<SalaryDetail> builder)
    {
        // Because the key is composite, each employee has at most one row per BandCode. Adding the
        // same pair again fails.
        builder.HasKey(e => new { e.EmployeeCode, e.BandCode });

        builder.ToTable("Salary_Details", Schema_dbo);

        builder.Property(e => e.ArabicAmount).HasMaxLength(_255_);

        builder.Property(e => e.EnglishAmount).HasMaxLength(_255_);

        // SerialAuto is not part of the key. The database produces it on insert and EF Core reads
        // it back afterwards.
        builder.Property(e => e.SerialAuto).ValueGeneratedOnAdd();

        builder.Property(e => e.SpecialCostCenter).HasMaxLength(_50_);

        // With Restrict, deleting an employee, band or currency that still has salary detail rows
        // fails instead of cascading.
        builder.HasOne(d => d.EmployeeCodeNavigation).WithMany(p => p.SalaryDetails)
            .HasForeignKey(d => d.EmployeeCode)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(d => d.BandCodeNavigation).WithMany(p => p.SalaryDetails)
            .HasForeignKey(d => d.BandCode)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(d => d.CurrencyCodeNavigation).WithMany(p => p.SalaryDetails)
            .HasForeignKey(d => d.CurrencyCode)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
