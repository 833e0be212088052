/*
 * Maps the rows that pair a city code and a level code with a transportation allowance to the
 * CityAllowanceLevel table in dbo. All three fields are required.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.BasicData
{
    public class CityAllowanceLevelConfig : IEntityTypeConfiguration<CityAllowanceLevel>
    {
        public void Configure(EntityTypeBuilder<CityAllowanceLevel> builder)
        {
            builder.ToTable("CityAllowanceLevel", DatabaseSettingsFields.Schema_dbo);

            builder.HasKey(e => e.CityAllowanceLevelCode);

            builder.Property(e => e.CityCode).IsRequired();

            builder.Property(c => c.LevelCode).IsRequired();

            builder.Property(c => c.TransportationAllowance).IsRequired();

            // Only the city code gets a relationship, and NoAction blocks deleting a referenced
            // city. LevelCode stays a plain required value with no foreign key mapped here, and
            // this table has no audit columns.
            builder.HasOne(d => d.CityNavigation)
               .WithMany(p => p.CityAllowanceLevelNavigation)
               .HasForeignKey(d => d.CityCode)
               .OnDelete(DeleteBehavior.NoAction)
               .HasConstraintName("FK_CityCode_Cities");
        }
    }
}
