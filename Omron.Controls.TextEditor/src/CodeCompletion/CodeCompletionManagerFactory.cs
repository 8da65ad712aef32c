using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Controls.TextEditor.CodeCompletion
{
  /// <summary>
  /// Instance of factory class for CodeCompletionStrategy.
  /// </summary>
  public class CodeCompletionManagerFactory
  {
    /// <summary>
    /// Pack URI for loading images in Omron.Controls.TextEditor project.
    /// </summary>
    private const string PackImagesDirectory = "pack://application:,,,/Omron.Controls.TextEditor;component/Properties/Resources/Images/";

    /// <summary>
    /// End Class name for the implementation.
    /// </summary>
    private const string EndClassName = "CodeCompletionStrategy";

    /// <summary>
    /// The start class name.
    /// </summary>
    private const string StartClassName = "Omron.Controls.TextEditor.CodeCompletion.";

    /// <summary>
    /// Instance of factory class.
    /// </summary>
    private static CodeCompletionManagerFactory instance = new CodeCompletionManagerFactory();

    /// <summary>
    /// Cache of Code Completion Strategy instances already implemented.
    /// </summary>
    private Dictionary<string, ICodeCompletionStrategy> cache = new Dictionary<string, ICodeCompletionStrategy>();

    /// <summary>
    /// Gets the instance of factory class.
    /// </summary>
    /// <value>The instance.</value>
    public static CodeCompletionManagerFactory Instance
    {
      get
      {
        return instance;
      }
    }

    /// <summary>
    /// Retrieves the type of the image from type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>Uri of image to load.</returns>
    public static Uri RetrieveImageFromType(CodeCompletionType type)
    {
      switch (type)
      {
        case CodeCompletionType.Call:
          return new Uri(PackImagesDirectory + "methodPublic.png");
        case CodeCompletionType.Parameter:
          return new Uri(PackImagesDirectory + "parameterPublic.png");
        case CodeCompletionType.Function:
          return new Uri(PackImagesDirectory + "methodPublic.png");
        case CodeCompletionType.Snippet:
          return new Uri(PackImagesDirectory + "document_icon.png");
        case CodeCompletionType.AliasReplacement:
          return new Uri(PackImagesDirectory + "nodeType.png");
        case CodeCompletionType.AliasReplacementLocal:
          return new Uri(PackImagesDirectory + "localNodeType.png");
        case CodeCompletionType.Variable:
          return new Uri(PackImagesDirectory + "variablePublic.png");
        case CodeCompletionType.Alias:
          return new Uri(PackImagesDirectory + "arroba.png");
        default:
          return new Uri(PackImagesDirectory + "constantPublic.png");
      }
    }

    /// <summary>
    /// Gets the code completion strategy.
    /// </summary>
    /// <param name="token">The token.</param>
    /// <param name="module">The module.</param>
    /// <param name="selectedUnit">The selected unit.</param>
    /// <param name="functionManager">The function manager.</param>
    /// <returns>Code Completion Strategy instance.</returns>
    public ICodeCompletionStrategy GetCodeCompletionStrategy(string token, ICAModule module, ICACompilationUnit selectedUnit, ICAFunctionManager functionManager)
    {
      string tokenToSet = string.Empty;
      // Tokens are looked up upper-cased; an unknown, null or empty token uses the default
      // strategy with an empty infix.
      if (token != null && token.Length > 0 && functionManager.CompilationManager.CodeCompletionImplementations.ContainsKey(token.ToUpperInvariant()))
      {
        tokenToSet = functionManager.CompilationManager.CodeCompletionImplementations[token.ToUpperInvariant()];
      }

      // One strategy is cached per token mapping, program language and device series; all three
      // must match to reuse an instance.
      string cacheToken = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", tokenToSet, functionManager.CompilationManager.ProgramLanguage, functionManager.Device.Connection.Firmware.Model.Family.Series);
      ICodeCompletionStrategy strategy;
      if (!this.cache.ContainsKey(cacheToken))
      {
        // The class name is built as prefix + language + mapped token + "CodeCompletionStrategy"
        // and must exist in the Omron.Controls.TextEditor.CodeCompletion namespace of an assembly
        // Type.GetType searches.
        var classFullName = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", StartClassName, functionManager.CompilationManager.ProgramLanguage, tokenToSet, EndClassName);
        // If no type has that name, GetType returns null and CreateInstance throws.
        strategy = (ICodeCompletionStrategy)Activator.CreateInstance(Type.GetType(classFullName));
        strategy.DriveProgrammingModule = module;
        strategy.CurrentUnit = selectedUnit;
        strategy.FunctionManager = functionManager;
        this.cache.Add(cacheToken, strategy);
      }
      else
      {
        strategy = this.cache[cacheToken];
        // A cached strategy is reused; module, unit and FunctionManager are replaced,
        // so callers share and overwrite them.
        strategy.DriveProgrammingModule = module;
        strategy.CurrentUnit = selectedUnit;
        strategy.FunctionManager = functionManager;
      }

      return strategy;
    }
  }

}
