/*
 * A graph that a parameter can belong to, exposing only its integer Id.
 */
namespace Omron.Common.DataModel
{
    public interface ICAGraph 
    {
        int Id { get; }
    }
}
