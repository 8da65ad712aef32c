/*
 * A compilation unit made of blocks, with one of them as its entry point.
 */
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    public interface ICAProgramUnit : ICACompilationUnit
    {
        ICollection< ICABlock > Blocks {get;}
        ICABlock EntryPoint { get;}        
    }
}
