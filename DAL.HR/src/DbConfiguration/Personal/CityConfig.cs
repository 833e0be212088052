/*
 * Maps cities to the City table, each with a Name and an Arabic_Name that are both required and at
 * most 100 characters.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using DAL.HR.Entities.Personal;
using SharedKernel.Global.Entities;
using SharedKernel.Global;

namespace DAL.HR.DbConfiguration.Personal
{
    public class CityConfig : IEntityTypeConfiguration<City>
    {
        public void Configure(EntityTypeBuilder<City> entity)
        {
            entity.HasKey(e => e.CityCode);

            // No schema is given here, so the table goes into the model's default schema.
            entity.ToTable("City");

            entity.Property(e => e.Arabic_Name)
                .IsRequired()
                .HasMaxLength(100);

            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(100);
        }
    }
}
