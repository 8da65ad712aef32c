/*
 * Turns the XML snippet text of each function the device supports into AvalonEdit snippets, and
 * hands them out by keyword. The constructor parses every non-empty snippet, keying it by the
 * upper-cased value of an attribute in its XML, then registers aliases that redirect some typed
 * keywords to other keys. Lookups upper-case the keyword, apply at most one alias, and return an
 * empty snippet when nothing matches.
 */
using System;
using ICSharpCode.AvalonEdit.Snippets;
using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks;
using System.Xml;
using System.Collections.Generic;
using TextView = ICSharpCode.AvalonEdit.Snippets.Snippet;

namespace Omron.Controls.TextEditor.SnippetsFolding
{
	/// <summary>
	/// Manage the set of available snippets.
	/// </summary>
	public class EzsqSnippetsManager : ISnippetManager
	{
		/// <summary>
		/// Element names recognised in snippet XML; the switch compares them case-sensitively.
		/// </summary>
		private const string SnippetName = "snippet";
		private const string NewLine = "newline";
		private const string Caret = "caret";
		private const string Replacement = "replacement";
		private const string Text = "text";
		private string NewLineText = "\r\n";

		/// <summary>
		/// Keys are upper-cased; for a duplicate key the first snippet parsed is kept.
		/// </summary>
		private Dictionary<string, TextView> collectionOfSnippets = new Dictionary<string, TextView>();
		private Dictionary<string, string> collectionOfReplacement = new Dictionary<string, string>();

		public EzsqSnippetsManager(ICADevice device)
		{
			BuildSnippets(device);
			this.FunctionManager = device.FunctionManager;

			//This dictionary contains the pair of Recipe and real name of function.
			collectionOfReplacement.Add("SetFreq".ToUpperInvariant(), "Set-Freq".ToUpperInvariant());
			// Aliases are applied once and not chained: typing "if" finds the IFGOTO snippet, and
			// the IF snippet is reached only through "ifs".
			collectionOfReplacement.Add("if".ToUpperInvariant(), "ifgoto".ToUpperInvariant());
			collectionOfReplacement.Add("ifs".ToUpperInvariant(), "if".ToUpperInvariant());
			collectionOfReplacement.Add("#alias".ToUpperInvariant(), "AliasGlobal".ToUpperInvariant());
			collectionOfReplacement.Add("on".ToUpperInvariant(), "ontrip".ToUpperInvariant());
		}

		/// <summary>
		/// Gets the function manageri.
		/// </summary>
		/// <value>The function manageri.</value>
		public ICAFunctionManager FunctionManager
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a snippet by keyword.
		/// </summary>
		/// <param name="keyword">Name Function.</param>
		/// <returns>Text snippet constructed with the information for that function.</returns>
		public TextView GetSnippetByKeyword(string keyword)
		{
			// Upper-casing matches the upper-cased keys of both dictionaries, so lookups ignore
			// case.
			keyword = keyword.ToUpperInvariant();
			if (this.collectionOfReplacement.ContainsKey(keyword))
			{
				keyword = this.collectionOfReplacement[keyword];
			}

			// Unknown keywords yield a new empty snippet rather than null.
			return this.collectionOfSnippets.ContainsKey(keyword) ? this.collectionOfSnippets[keyword] : new TextView();
		}

		/// <summary>
		/// Creates a snippet.
		/// </summary>
		/// <param name="textSnippet">Snippet XML.</param>
		private void CreateSnippet(string textSnippet)
		{
			if (textSnippet.Length == 0)
			{
				return;
			}

			string snippetElement = "", name = "";
			bool existsParameters = false, firstValueNewLine = true;
			XmlTextReader textReader = new XmlTextReader(textSnippet, XmlNodeType.Document, null);
			// With no resolver, no external resources are fetched while parsing.
			textReader.XmlResolver = null;
			textReader.Read();

			TextView newSnippet = null;
			while (textReader.Read())
			{
				textReader.MoveToElement();

				if (textReader.NodeType == XmlNodeType.Element)
				{
					name = textReader.Name;
					if (textReader.AttributeCount > 0)
					{
						textReader.MoveToFirstAttribute();
						// Any element with attributes overwrites the key, so when several elements
						// carry attributes the last one read decides the key.
						snippetElement = textReader.Value.ToUpperInvariant();
					}

					switch (name)
					{
						case EzsqSnippetsManager.SnippetName:
							{
								newSnippet = new TextView();
								break;
							}
						case EzsqSnippetsManager.NewLine:
							{
								newSnippet.Elements.Add(new SnippetTextElement() { Text = NewLineText });
								// Resetting both flags means the first value on the next line gets
								// no leading space.
								firstValueNewLine = true;
								existsParameters = false;
								break;
							}
						case EzsqSnippetsManager.Caret:
							{
								newSnippet.Elements.Add(new SnippetCaretElement());
								break;
							}
						case EzsqSnippetsManager.Replacement:
							{
								textReader.MoveToContent();
								// Values on one line are separated by single spaces: replacement
								// A, replacement B, text C produce "A", " ", "B", " ", "C".
								if (!firstValueNewLine)
									newSnippet.Elements.Add(new SnippetTextElement() { Text = " " });

								newSnippet.Elements.Add(new SnippetReplaceableTextElement() { Text = textReader.ReadString().Trim() });
								textReader.MoveToElement();
								existsParameters = true;
								firstValueNewLine = false;
								break;
							}
						case EzsqSnippetsManager.Text:
							{
								// A text after a replacement is separated by one space;
								// consecutive texts are joined with no space.
								if (existsParameters)
								{
									newSnippet.Elements.Add(new SnippetTextElement() { Text = " " });
									existsParameters = false;
								}
								textReader.MoveToContent();
								newSnippet.Elements.Add(new SnippetTextElement() { Text = textReader.ReadString().Trim() });
								textReader.MoveToElement();
								firstValueNewLine = false;
								break;
							}
					}
				}
			}
			textReader.Close();

			//If not exists the snippet and contains at least one element, add this.
			if (newSnippet != null && !this.collectionOfSnippets.ContainsKey(snippetElement) && newSnippet.Elements.Count > 0)
			{
				// Snippets with no elements, or whose key is already taken, are discarded.
				this.collectionOfSnippets.Add(snippetElement, newSnippet);
			}
		}

		/// <summary>
		/// Builds the snippets.
		/// </summary>
		/// <param name="device">Device.</param>
		private void BuildSnippets(ICADevice device)
		{
			ICollection<ICABlockDescriptor> functions = device.FunctionManager.SupportedFunctions;
			foreach (ICABlockDescriptor function in functions)
			{
				// Each descriptor is cast to the concrete BlockDescriptor to read its Snippet XML;
				// empty XML is skipped here, and CreateSnippet also returns early on it.
				var blockDescriptor = (BlockDescriptor) function;
				if (blockDescriptor.Snippet.Length > 0)
				{
					this.CreateSnippet(blockDescriptor.Snippet);
				}
			}
		}

	}
}
