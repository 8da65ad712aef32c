/*
 * Tests the EzSQ indentation and folding strategies on AvalonEdit text documents, with no editor
 * control involved. The indentation strategy takes a function manager whose block descriptors map
 * tokens to indentation kinds. Fake builds those interfaces as transparent proxies that answer
 * property getters from a dictionary. IndentLines, CommentLines and UncommentLines take a first
 * and a last line number, counted from 1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using Omron.Common.DataModel;
using Omron.Controls.TextEditor.Indentation;
using Omron.Controls.TextEditor.SnippetsFolding;
using Xunit;

namespace TextEditor.Tests
{
	/// <summary>
	/// EzSQ text editing below the editor control: indentation over a text document and region folding.
	/// </summary>
	public class TextEditorTests
	{
		/// <summary>
		/// A function manager whose supported functions give the block keywords their indentation.
		/// </summary>
		private static ICAFunctionManager Functions()
		{
			// Each descriptor answers Token and Indentation; every other member reads as null.
			ICABlockDescriptor[] functions =
			{
				Fake.Create<ICABlockDescriptor>(new Dictionary<string, object> { { "Token", "if" }, { "Indentation", IndentationType.Statement } }),
				Fake.Create<ICABlockDescriptor>(new Dictionary<string, object> { { "Token", "else" }, { "Indentation", IndentationType.ElseBlock } }),
				Fake.Create<ICABlockDescriptor>(new Dictionary<string, object> { { "Token", "endif" }, { "Indentation", IndentationType.EndStatement } }),
			};
			return Fake.Create<ICAFunctionManager>(new Dictionary<string, object> { { "SupportedFunctions", functions.ToList() } });
		}

		[Fact]
		public void AutoFormatIndentsTheBodyOfABlock()
		{
			// The spaces before the body lines and around else are replaced: body lines get one
			// tab, else and endif get none, and trailing blanks are removed.
			TextDocument document = new TextDocument { Text = "if u(00) > 1 then\n  u(01) := 1\n   else  \nu(01) := 2\nendif\n" };

			new EzsqIndentationStrategy(Functions()).IndentLines(document, 1, document.LineCount);

			Assert.Equal("if u(00) > 1 then\n\tu(01) := 1\nelse\n\tu(01) := 2\nendif\n", document.Text);
		}

		[Fact]
		public void CommentingASelectionChangesOnlyItsLines()
		{
			const string Program = "entry\n\twait 10\n\tgoto again\nend";
			TextDocument document = new TextDocument { Text = Program };
			EzsqIndentationStrategy strategy = new EzsqIndentationStrategy(Functions());

			strategy.CommentLines(document, 2, 3);
			Assert.Equal("entry\n\t'wait 10\n\t'goto again\nend", document.Text);

			strategy.UncommentLines(document, 2, 3);
			Assert.Equal(Program, document.Text);
		}

		[Fact]
		public void RegionFoldsFromItsStartToItsEnd()
		{
			TextDocument document = new TextDocument { Text = "#region Init\r\nu(00) := 1\r\n#endregion\r\nend" };
			int firstError;

			NewFolding folding = new EzsqBraceFoldingStrategy().CreateNewFoldings(document, out firstError).Single();

			Assert.Equal(0, folding.StartOffset);
			// With CRLF endings the #endregion line ends at offset 36, where the line break before
			// end starts, and the fold stops there.
			Assert.Equal(document.Text.IndexOf("\r\nend"), folding.EndOffset);
			Assert.Equal("#region Init...", folding.Name);
		}

		[Fact]
		public void AutoFormatKeepsAnElseThatNoBlockOpened()
		{
			TextDocument document = new TextDocument { Text = "else\n  u(01) := 2\nendif\n" };

			new EzsqIndentationStrategy(Functions()).IndentLines(document, 1, document.LineCount);

			// An else that no block opened stays at column zero, and its body gets no tab; only
			// its leading spaces are removed.
			Assert.Equal("else\nu(01) := 2\nendif\n", document.Text);
		}

		[Fact]
		public void RegionFoldsFromItsStartToItsEndWithLineFeedEndings()
		{
			TextDocument document = new TextDocument { Text = "#region Init\nu(00) := 1\nu(01) := 2\n#endregion\nend" };
			int firstError;

			NewFolding folding = new EzsqBraceFoldingStrategy().CreateNewFoldings(document, out firstError).Single();

			Assert.Equal(0, folding.StartOffset);
			// With LF endings the same rule gives offset 45: 13, 11 and 11 characters for the
			// first three lines, plus 10 for #endregion.
			Assert.Equal(document.Text.IndexOf("\nend"), folding.EndOffset);
		}
	}

	/// <summary>
	/// An interface whose property getters answer given values (null for the rest).
	/// </summary>
	internal class Fake : RealProxy
	{
		private readonly IDictionary<string, object> values;

		private Fake(System.Type type, IDictionary<string, object> values)
			: base(type)
		{
			this.values = values;
		}

		internal static T Create<T>(IDictionary<string, object> values)
		{
			return (T)new Fake(typeof(T), values).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			object result;
			// Stripping get_ turns a getter such as get_Token into its key Token; a name that is
			// not in the dictionary leaves result null.
			this.values.TryGetValue(call.MethodName.Replace("get_", string.Empty), out result);
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}
}
