/*
 * Contract for scheme-specific factories that ConnectionFactory creates by reflection and calls.
 */
namespace Omron.Cxmw.Modules.Messaging
{
    public interface IConnectionFactory
    {
        IConnection CreateInstance( string url );
    }
}
