// Stand-in for AvalonEdit 4.x's highlighting (ICSharpCode.AvalonEdit.Highlighting and .Xshd): loading an .xshd
// definition (its name only) and registering it.
namespace ICSharpCode.AvalonEdit.Highlighting
{
	using System.Collections.Generic;

	/// <summary>
	/// A highlighting definition.
	/// </summary>
	public interface IHighlightingDefinition
	{
		/// <summary>Gets the name.</summary>
		string Name { get; }
	}

	/// <summary>
	/// The registered highlighting definitions.
	/// </summary>
	public class HighlightingManager
	{
		/// <summary>The definitions by name.</summary>
		private readonly Dictionary<string, IHighlightingDefinition> byName = new Dictionary<string, IHighlightingDefinition>();

		/// <summary>The definitions by file extension.</summary>
		private readonly Dictionary<string, IHighlightingDefinition> byExtension = new Dictionary<string, IHighlightingDefinition>();

		/// <summary>Gets the shared manager.</summary>
		public static HighlightingManager Instance { get; } = new HighlightingManager();

		/// <summary>Registers a definition.</summary>
		/// <param name="name">The name.</param>
		/// <param name="extensions">The file extensions it is for.</param>
		/// <param name="highlighting">The definition.</param>
		public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
		{
			lock (this.byName)
			{
				this.byName[name] = highlighting;
				foreach (string extension in extensions ?? new string[0])
				{
					this.byExtension[extension] = highlighting;
				}
			}
		}
	}
}

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
	using System.Xml;

	/// <summary>
	/// Loads .xshd highlighting definitions.
	/// </summary>
	public static class HighlightingLoader
	{
		/// <summary>Loads a definition from its root SyntaxDefinition element.</summary>
		/// <param name="reader">The reader over the .xshd.</param>
		/// <param name="resolver">The manager for references to other definitions.</param>
		/// <returns>The definition.</returns>
		public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager resolver)
		{
			reader.MoveToContent();
			if (reader.LocalName != "SyntaxDefinition")
			{
				throw new XmlException("Expected a SyntaxDefinition element, found " + reader.LocalName + ".");
			}

			return new XshdDefinition(reader.GetAttribute("name"));
		}

		/// <summary>
		/// A loaded definition.
		/// </summary>
		private sealed class XshdDefinition : IHighlightingDefinition
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="XshdDefinition"/> class.
			/// </summary>
			/// <param name="name">The name.</param>
			public XshdDefinition(string name)
			{
				this.Name = name;
			}

			/// <summary>Gets the name.</summary>
			public string Name { get; private set; }
		}
	}
}
