/*
 * Reads configuration values from the ConfigParameter table. A single value is fetched by key
 * through a raw scalar SQL query, and several values are fetched at once through the
 * ConfigParameters set without change tracking.
 */
using DAL.HR.ApplicationContext;
using DAL.HR.Entities;
using DAL.HR.IRepositories;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;

namespace DAL.HR.Repositories
{
    public class ConfigParametersRepo : IConfigParametersRepo
    {
        private HRContext _context;
        public ConfigParametersRepo(HRContext context)
        {
            _context = context;
        }
        public object GetConfigParameterValueByKey(string key)
        {
            // The key is trimmed and each single quote is doubled, so the key stays inside the
            // quoted SQL literal.
            return _context.GetSqlQueryScalar(String.Format("SELECT ConfigValue FROM ConfigParameter WHERE ConfigKey='{0}'", key.Trim().Replace("'", "''")));
        }

        public Dictionary<string, string> GetByIdz(List<string> configKeys)
        {
            // Lookups on the result ignore case, null values become empty strings, and keys with
            // no row are simply absent.
            return _context.ConfigParameters.AsNoTracking().Where(p => configKeys.Contains(p.ConfigKey)).ToDictionary(x => x.ConfigKey, x => x.ConfigValue ?? string.Empty, StringComparer.OrdinalIgnoreCase);
        }
        public List<string> GetConfigValueLstByIdz(List<string> configKeys)
        {
            return _context.ConfigParameters.AsNoTracking().Where(p => configKeys.Contains(p.ConfigKey)).Select(x=>x.ConfigValue).ToList();
        }

    }
}
