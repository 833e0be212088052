// Stand-in for the maker's framework: base types shared by the parts.
namespace DALTATO.Framework
{
    public enum Language
    {
        Ar = 1,
        En = 2,
    }
}

namespace DALTATO.ArchitectureBase.IRepositories
{
    public interface IDomainRepository<T>
    {
        void Add(T entity);
        void Edit(T entity);
        void Remove(T entity);
    }
}

namespace DALTATO.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }
}
