/*
 * Fluent Entity Framework Core mapping that takes effect only when the context applies it while
 * building its model; the sizes and column types come from shared constants.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.Configurations;

public class EmployeeGroupConfig : IEntityTypeConfiguration<EmployeeGroup>
{
    public void Configure(EntityTypeBuilder<EmployeeGroup> builder)
    {
        // EmployeeGroupCode alone forms the primary key.
        builder.HasKey(e => e.EmployeeGroupCode);
        builder.ToTable("EmployeeGroup");
        // Both name columns share one length constant, so changing it resizes both.
        builder.Property(e => e.Arabic_Name).HasMaxLength(PropertiesLengthFields._150_);
        builder.Property(e => e.CreationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
        builder.Property(e => e.ModificationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
        builder.Property(e => e.Name).HasMaxLength(PropertiesLengthFields._150_);
    }
}
