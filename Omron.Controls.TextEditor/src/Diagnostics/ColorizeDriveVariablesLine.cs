/*
 * Colors drive variable names, drive parameter names and in-scope alias replacements in each
 * rendered editor line. The constructor collects variable and parameter names from the option
 * captions of the function manager's supported functions. Setting ProgramUnit filters the stored
 * aliases down to those visible from that unit. RefreshAlias only appends aliases, so the filtered
 * list changes only when ProgramUnit is assigned again afterwards. ColorizeLine matches each
 * space-separated, uppercased token against these lists and recolors its span, stopping at an
 * apostrophe comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.TextEditor;
using EzSQDomain = Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;

namespace Omron.Controls.TextEditor.Diagnostics
{
  /// <summary>
  /// Colorize Drive Variables being used from StandardProgram and Subroutines.
  /// </summary>
  public class ColorizeDriveVariablesLine : DocumentColorizingTransformer
  {
    ///List where all the variables will be saved.
    private List<string> listOfVariables;
    ///List where all the parameters will be saved.
    private List<string> listOfParameters;
    ///List of alias parameters.
    private List<AliasBlock> listOfAlias;
    ///List of alias replacements visible from the current program unit.
    private List<string> filterListOfAlias;
    /// <summary>
    /// Drive program to be analyzed.
    /// </summary>
    private ICAProgramUnit programUnit;
    /// <summary>
    /// Gets or sets the ICAProgram unit
    /// </summary>
    public ICAProgramUnit ProgramUnit
    {
      get
      {
        return programUnit;
      }
      set
      {
        programUnit = value;
        // A null unit is stored, but the alias filter keeps its previous contents.
        if (programUnit == null)
        {
          return;
        }

        filterListOfAlias.Clear();
        List<string> filteredAlias = null;
        // Subroutines see their parent unit's aliases and other units see their own; global
        // aliases are visible from either. Replacements are uppercased to match the uppercased
        // tokens compared in ColorizeLine.
        if (programUnit.IsSubroutine)
        {
          filteredAlias = listOfAlias.Where(
                  listOfAlias => listOfAlias.Unit == programUnit.ParentUnitNumber || 
                                 listOfAlias.Scope == EzSQDomain.AliasScope.Global)
                          .Select(listOfAlias => listOfAlias.Replacement.ToUpperInvariant())
                          .ToList();
        }
        else
        {
          filteredAlias = listOfAlias.Where(
                  listOfAlias => listOfAlias.Unit == programUnit.UnitNumber || 
                                 listOfAlias.Scope == EzSQDomain.AliasScope.Global)
                            .Select(listOfAlias => listOfAlias.Replacement.ToUpperInvariant())
                            .ToList();
        }

        filterListOfAlias.AddRange(filteredAlias);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ColorizeDriveVariablesLine"/> class.
    /// </summary>
    /// <param name="functionManager">Function Manager instance.</param>
    /// <param name="programUnit">The program unit.</param>
    public ColorizeDriveVariablesLine(ICAFunctionManager functionManager, ICAProgramUnit programUnit)
    {
        // All four lists must exist before ProgramUnit is assigned at the end, because its setter
        // clears and refills filterListOfAlias from listOfAlias.
        this.listOfVariables = new List<string>();
        this.listOfParameters = new List<string>();
        this.listOfAlias = new List<AliasBlock>();
        this.filterListOfAlias = new List<string>();
        this.FunctionManager = functionManager;

        // Options of every argument whose Role contains the variable-list marker supply the names.
        // Each caption is cut at its first ':' and trimmed, so a caption without ':' makes
        // Substring throw.
        var dataSourceVariables = (from supportedFunctionsList in FunctionManager.SupportedFunctions
                                    from arguments in supportedFunctionsList.Arguments
                                    where arguments.Role.Contains("FB_H_VARLIST")
                                    from options in arguments.Options
                                    select options).ToList();
        foreach (ICAOption resource in dataSourceVariables)
        {
          string variable = resource.Caption.Substring(0, resource.Caption.IndexOf(':')).Trim();
            if (!this.listOfVariables.Contains(variable))
            {
                this.listOfVariables.Add(variable.ToUpperInvariant());
            }
        }

        // Parameter names are gathered the same way, from arguments whose Role contains the
        // parameter-list marker.
        var dataSourceParameters = (from supportedFunctionsList in FunctionManager.SupportedFunctions
                                    from arguments in supportedFunctionsList.Arguments
                                    where arguments.Role.Contains("FB_H_PARAMLIST")
                                    from options in arguments.Options
                                    select options).ToList();
        foreach (ICAOption resource in dataSourceParameters)
        {
            string parameter = resource.Caption.Substring(0, resource.Caption.IndexOf(':')).Trim();
            if (!this.listOfParameters.Contains(parameter))
            {
                this.listOfParameters.Add(parameter.ToUpperInvariant());
            }
        }

        // listOfAlias is still empty here, so no alias is colored until RefreshAlias runs and
        // ProgramUnit is set again.
        this.ProgramUnit = programUnit;
    }

    /// <summary>
    /// Gets or sets the function manager.
    /// </summary>
    /// <value>The function manager.</value>
    public ICAFunctionManager FunctionManager { get; set; }

    /// <summary>
    /// Colorize line spreading it in a series of line parts.
    /// </summary>
    /// <param name="line">Line to be colorized.</param>
    protected override void ColorizeLine(DocumentLine line)
    {
        int start = 0;
        TextDocument document = base.CurrentContext.Document;

        // Uppercasing and replacing tabs with single spaces keep the text the same length as the
        // line, so indexes found in it add directly to line.Offset.
        string text = document.GetText(line.Offset, line.Length).ToUpperInvariant().Replace('\t', ' ');
        var words = text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
        // The first apostrophe marks the start of a comment; -1 means the line has none.
        int commentIndex = text.IndexOf('\'');
        int position = 0;

        for (int index = 0; index < words.Length; index++)
        {
            string word = words[index].Trim().ToUpperInvariant();
            if (this.listOfVariables.Contains(word))
            {
                // The token is searched for from position onward, and Math.Max turns a miss into
                // 0.
                start = Math.Max(0, text.IndexOf(word, position, StringComparison.OrdinalIgnoreCase));
                if (start == -1)
                {
                  start = 0;
                }
                // A match after the comment start ends the whole line, because the remaining
                // tokens lie further right, inside the comment.
                if ((commentIndex != -1) && (start > commentIndex))
                {
                  return;
                }
                int end = start;
                // When the token holds '(', only the part before the first '(' is colored.
                // Otherwise the whole token is colored: for example, start 4 and length 3 give the
                // span 4 to 7.
                if (word.IndexOf("(", StringComparison.OrdinalIgnoreCase) > -1)
                {
                  end = text.IndexOf("(", start, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                  end = start + word.Length;
                }
                // A span that reaches past the comment start is skipped, but later tokens are
                // still checked.
                if ((end > commentIndex) && (commentIndex != -1))
                {
                  continue;
                }

                base.ChangeLinePart(
                    line.Offset + start,
                    line.Offset + end,
                    (VisualLineElement element) =>
                    {
                        element.TextRunProperties.SetForegroundBrush(Brushes.SteelBlue);
                    });
            }
            else if (this.listOfParameters.Contains(word))
            {
                // Parameters follow the same span and comment rules as variables but are drawn in
                // teal.
                start = Math.Max(0, text.IndexOf(word, position, StringComparison.OrdinalIgnoreCase));
                if (start == -1)
                {
                  start = 0;
                }
                if ((commentIndex != -1) && (start > commentIndex))
                {
                  return;
                }
                int end = start;
                if (words[index].IndexOf("(", StringComparison.OrdinalIgnoreCase) > -1)
                {
                  end = text.IndexOf("(", start, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                  end = start + word.Length;
                }

                if ((end > commentIndex) && (commentIndex != -1))
                {
                  continue;
                }
                
                base.ChangeLinePart(
                    line.Offset + start,
                    line.Offset + end,
                    (VisualLineElement element) =>
                    {
                        element.TextRunProperties.SetForegroundBrush(Brushes.Teal);
                    });
            }
            else if (this.filterListOfAlias.Contains(word))
            {
                // Alias tokens are not colored on a line whose first character is '#'. The
                // untrimmed text is tested, so an indented '#' line still gets its aliases
                // colored.
                if (text.StartsWith("#", StringComparison.OrdinalIgnoreCase))
                {
                  continue;
                }
                
                start = Math.Max(0, text.IndexOf(word, position, StringComparison.OrdinalIgnoreCase));
                if (start == -1)
                {
                  start = 0;
                }
                if ((commentIndex != -1) && (start > commentIndex))
                {
                  return;
                }
                
                // Alias spans always cover the whole token, with no cut at '('.
                base.ChangeLinePart(
                    line.Offset + start,
                    line.Offset + start + word.Length,
                    (VisualLineElement element) =>
                    {
                        element.TextRunProperties.SetForegroundBrush(Brushes.SteelBlue);
                    });
            }

            // position grows only by token lengths and not by the spaces between tokens, so the
            // next search starts at or before the next token. In 'A B', position is 1 after A, and
            // B is then found at 2.
            position += word.Length;
        }
    }

    /// <summary>
    /// Refreshes the alias from a compilation manager instance.
    /// </summary>
    public void RefreshAlias()
    {
        // Without a function manager, or when its compilation manager is not an
        // EzSQCompilerManager, nothing is added.
        if (this.FunctionManager != null)
        {
            var driveManager = this.FunctionManager.CompilationManager as EzSQCompilerManager;
            if (driveManager != null)
            {
              // Aliases are only appended: ones already held, as judged by List.Contains, are
              // skipped, and none are removed. filterListOfAlias is not rebuilt here.
              foreach (AliasBlock alias in driveManager.Alias)
              {
                  if (!listOfAlias.Contains(alias))
                  {
                  this.listOfAlias.Add(alias);
                  }
              }
            }
        }
    }
  }
}
