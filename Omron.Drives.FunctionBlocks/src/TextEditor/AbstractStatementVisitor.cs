/*
 * Base for statement visitors. Subclasses implement Visit for an untyped object and can use
 * whatever function manager a caller assigns through FunctionManager.
 */
using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks.TextEditor
{
    public abstract class AbstractStatementVisitor : IVisitor
    {
        ICAFunctionManager icaFunctionManager;

        #region IVisitor Members

        public abstract void Visit(object visitable);

        #endregion

        public ICAFunctionManager FunctionManager 
        { 
            get { return icaFunctionManager; } 
            set { icaFunctionManager = value; } 
        }
    }
}
