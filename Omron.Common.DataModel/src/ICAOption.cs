/*
 * One selectable option of a parameter: a fixed integer Value and a settable Caption.
 */
namespace Omron.Common.DataModel
{
    public interface ICAOption
    {
        int Value { get; }
        string Caption { get; set; }
    }
}
