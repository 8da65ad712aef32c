/*
 * A language entry: integer Id and Code, a Lang string and a display Caption.
 */
namespace Omron.Common.DataModel
{    
    public interface ICALanguage
    {
        int Id { get; }
        int Code { get; }
        string Lang { get; }
        string Caption { get; }
    }
}
