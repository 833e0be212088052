/*
 * Marks each public instance property of the destination type that carries IgnoreUpdateAttribute
 * as ignored, so AutoMapper leaves that member alone.
 */
using AutoMapper;
using System.Linq;
using System.Reflection;
using SharedKernel.HR.Helper;

namespace BLL.HR
{
    public static class AutoMapperExtensions
    {
        public static IMappingExpression<TSource, TDestination> IgnoreUpdateMarkedMembers<TSource, TDestination>(
            this IMappingExpression<TSource, TDestination> expression)
        {
            // TDestination type er properties gulo read koro
            var propertiesToIgnore = typeof(TDestination)
                     .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                     .Where(property => property.GetCustomAttribute<IgnoreUpdateAttribute>() != null);

            // The query runs here. With no marked properties, no ignore rule is added.
            foreach (var property in propertiesToIgnore)
            {
                expression.ForMember(property.Name, options => options.Ignore());
            }

            // Returns the same expression so it can be chained after CreateMap.
            return expression;
        }
    }
}
