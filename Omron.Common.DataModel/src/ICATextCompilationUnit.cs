/*
 * A program unit whose source is kept as settable Code text; it is a compilation unit through
 * ICAProgramUnit as well.
 */
namespace Omron.Common.DataModel
{
    public interface ICATextCompilationUnit : ICAProgramUnit, ICACompilationUnit
    {
        string Code { get; set; }
    }
}
