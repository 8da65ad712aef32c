/*
 * Models the Then part of a parsed statement tree: the node holds the "Then" token, reads no
 * arguments from its syntax node, and runs the base visit before visiting each child in order.
 */
using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Omron.Drives.FunctionBlocks.EzSQDomain;
using Omron.Common.CXDrive.Resources;

namespace Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain
{
  /// <summary>
  /// ThenStatement.
  /// </summary>
  [Serializable]
  public class ThenStatement : AbstractStatement
  {
    #region Ctors

    /// <summary>
    /// Constructor.
    /// </summary>
    public ThenStatement()
    {
      Token = "Then";
    }

    #endregion Ctors
    #region Methods

    public override string ToString()
    {
      return "ThenStatement";
    }

    public override int GetHashCode()
    {
      return ToString().GetHashCode();
    }

    public override void ParseArguments(CommonTree node)
    {
    }

    public override void Accept(IVisitor visitor)
    {
      base.Accept(visitor);
      foreach (IVisitable visitable in Childs)
        visitable.Accept(visitor);
    }

    /// <summary>
    /// Any two ThenStatement instances compare equal, which agrees with GetHashCode hashing the
    /// constant ToString text.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (obj is ThenStatement);
    }
    #endregion Methods
  }
}
