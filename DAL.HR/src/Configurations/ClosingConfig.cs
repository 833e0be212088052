/*
 * Maps Closing to the Closing table, keyed by period and year together, and pins the column names
 * and the datetime type of the close date.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DAL.HR.Configurations
{
    public class ClosingConfig : IEntityTypeConfiguration<Closing>
    {
        public void Configure(EntityTypeBuilder<Closing> builder)
        {
            // Period alone may repeat across years; a row is unique only for each pair of period
            // and year.
            builder.HasKey(e => new { e.Period, e.Pyear });
            builder.ToTable("Closing");
            builder.Property(e => e.Period).HasColumnName("period");
            builder.Property(e => e.Pyear).HasColumnName("PYear");
            builder.Property(e => e.CloseDate).HasColumnType("datetime");
        }
    }
}
