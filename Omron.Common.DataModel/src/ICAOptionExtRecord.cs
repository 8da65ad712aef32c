/*
 * A record of option data: option id and order, a number as a double, a Text string and a Misc
 * string.
 */
namespace Omron.Common.DataModel
{   
    public interface ICAOptionExtRecord
    {
        int OptionId { get; }
        int OptionOrder { get; }
        double OptionNumber { get; }
        string Text { get; }
        string Misc { get; }
    }
}
