/*
 * Maps Budget to the Budget table with a composite key, so each pair of section code and position
 * code identifies exactly one row.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DAL.HR.Configurations
{
    public class BudgetConfig : IEntityTypeConfiguration<Budget>
    {
        public void Configure(EntityTypeBuilder<Budget> builder)
        {
            builder.HasKey(e => new { e.SectionCode, e.PositionCode });
            builder.ToTable("Budget");
        }
    }
}
