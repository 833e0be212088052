// Stand-in for the maker's framework: the integration manager the controllers receive (no member is called).
namespace DALTATO.Integration;

public interface IIntegrationManagerForCore
{
}

public class IntegrationManagerForCore : IIntegrationManagerForCore
{
}
