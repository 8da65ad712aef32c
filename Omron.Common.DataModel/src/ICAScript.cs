/*
 * A compilation unit holding script source text and its ScriptType, EasySequence (0) or
 * HighEasySequence (1).
 */
using System;

namespace Omron.Common.DataModel
{
    public interface ICAScript : ICACompilationUnit
    {
        ScriptType Type { get; }
        string Source { get; }
    }
}
