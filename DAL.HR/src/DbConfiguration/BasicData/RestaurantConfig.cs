/*
 * Maps Restaurant to dbo.Restaurants with a code key, two required names capped by the
 * NameMaxLength250 constants, and the same owned Audit columns as PromotionReasonConfig.
 */
using DAL.HR.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Global;
using SharedKernel.HR;

namespace DAL.HR.DbConfiguration.BasicData
{
    /// <summary>
    /// Class RestaurantConfig.
    /// Implements the <see cref="IEntityTypeConfiguration{TEntity}" />
    /// </summary>
    /// <seealso cref="IEntityTypeConfiguration{TEntity}" />
    public class RestaurantConfig : IEntityTypeConfiguration<Restaurant>
    {
        /// <summary>
        /// Configures the specified builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Configure(EntityTypeBuilder<Restaurant> builder)
        {
            builder.ToTable("Restaurants", DatabaseSettingsFields.Schema_dbo);

            builder.HasKey(e => e.RestaurantCode);
            // Both names map to NOT NULL columns, so the database rejects a save in which either
            // name is null.
            builder.Property(c => c.Name).IsRequired().HasMaxLength(PropertiesLengthFields.NameMaxLength250);
            builder.Property(c => c.Arabic_Name).IsRequired().HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength250);

            #region audit
            // Audit is owned, so its four properties become columns of Restaurants and load
            // together with each restaurant.
            builder.OwnsOne(b => b.Audit, b => {
                // CreatedBy falls back to the SQL default in PropertiesDefaultValueSQL._1_ when it
                // is unset on insert.
                b.Property(b => b.CreatedBy).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnCreatedBy).HasDefaultValueSql(PropertiesDefaultValueSQL._1_);
                b.Property(b => b.ModifiedBy).IsRequired(false).HasColumnName(PropertiesColumnNameSQL.ColumnModifiedBy);
                // CreationDate defaults to a SQL date function, so the database stamps a new row
                // when the value is left unset.
                b.Property(b => b.CreationDate).IsRequired().HasColumnName(PropertiesColumnNameSQL.ColumnCreationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).HasDefaultValueSql(PropertiesDefaultValueSQL.GetDateFunctionSQL);
                // ModificationDate is nullable and has no default, so it stays null until code
                // assigns it.
                b.Property(b => b.ModificationDate).IsRequired(false).HasColumnName(PropertiesColumnNameSQL.ColumnModificationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime);
            });
            #endregion
        }
    }
}
