using System;
using System.Globalization;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using Omron.Common.DataModel;

namespace Omron.Controls.TextEditor.CodeCompletion
{
	/// <summary>
	/// Implements AvalonEdit ICompletionData interface to provide the entries in the
	/// completion drop down.
	/// </summary>
	public class CompletionData : ICompletionData, IDisposable
	{
		/// <summary>
		/// Flag to mark the class as disposed.
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="CompletionData"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="type">The type.</param>
		/// <param name="language">The language.</param>
		public CompletionData(string text, CodeCompletionType type, LanguageSupported language)
		{
			this.Text = text;
			this.CodeCompletionType = type;
			this.Language = language;
			// CacheOption must be set between BeginInit and EndInit; OnLoad reads the whole image
			// at EndInit so the source is not kept open afterwards.
			ImageSource source = new BitmapImage();
			(source as BitmapImage).BeginInit();
			(source as BitmapImage).CacheOption = BitmapCacheOption.OnLoad;
			(source as BitmapImage).UriSource = CodeCompletionManagerFactory.RetrieveImageFromType(type);
			(source as BitmapImage).EndInit();
			this.Image = source;
		}

		/// <summary>
		/// Gets or sets the help.
		/// </summary>
		/// <value>
		/// The help.
		/// </value>
		public string Help { get; set; }

		/// <summary>
		/// Gets or sets the tag.
		/// </summary>
		/// <value>The tag.</value>
		public string Tag { get; set; }

		/// <summary>
		/// Gets or sets the function manager.
		/// </summary>
		public ICAFunctionManager FunctionManager { get; set; }

		/// <summary>
		/// Gets or sets the object to be used for determining which objects are available
		/// to be referenced.
		/// </summary>
		public ICACompilationUnit CurrentUnit { get; set; }

		/// <summary>
		/// Gets or sets the module.
		/// </summary>
		public ICAModule Module { get; set; }

		/// <summary>
		/// Gets or sets the token.
		/// </summary>
		public string Token { get; set; }

		/// <summary>
		/// Gets the language.
		/// </summary>
		public LanguageSupported Language { get; private set; }

		/// <summary>
		/// Gets or sets the type of the code completion.
		/// </summary>
		/// <value>The type of the code completion.</value>
		public CodeCompletionType CodeCompletionType { get; set; }

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <value>The image.</value>
		public ImageSource Image { get; private set; }

		/// <summary>
		/// Gets the text.
		/// </summary>
		/// <value>The text.</value>
		public string Text { get; private set; }

		/// <summary>
		/// Gets the content.
		/// </summary>
		/// <value>The content.</value>
		public object Content
		{
			get
			{
				return Text;
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		public object Description
		{
			get
			{
				// Only a null Help triggers the context lookup; an empty Help skips it and the
				// description comes out null.
				if (Help != null)
				{
					if (Help.Length > 0)
					{
						return Help;
					}
				}
				else
				{
					// This lookup runs on every read, using whatever Token, Module, CurrentUnit
					// and FunctionManager hold at that moment, so set them before the list shows.
					string help = CodeCompletionManagerFactory.Instance.GetCodeCompletionStrategy(Token, Module, CurrentUnit, FunctionManager).GetHelpExtendedData(Text);
					if (help.Length > 0)
					{
						return help;
					}
				}
				// Null here means the entry shows no description at all.
				return null;
			}
		}

		/// <summary>
		/// Gets the priority.
		/// </summary>
		/// <value>The priority.</value>
		public double Priority
		{
			get
			{
				// Every entry has the same priority, so none is preferred when the list picks a
				// match.
				return 0;
			}
		}

		/// <summary>
		/// Performs the completion.
		/// </summary>
		/// <param name="textArea">The text area.</param>
		/// <param name="completionSegment">The completion segment.</param>
		/// <param name="insertionRequestEventArgs">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		public void Complete(TextArea textArea, ICSharpCode.AvalonEdit.Document.ISegment completionSegment, EventArgs insertionRequestEventArgs)
		{
			// Neither branch nor the fall-through touches textArea, so choosing an entry by
			// typing, key or mouse never changes the document.
			if (insertionRequestEventArgs is TextCompositionEventArgs)
			{
				return;
			}
			if (insertionRequestEventArgs is KeyEventArgs)
			{
				return;
			}
		}

		/// <summary>
		/// Determines whether the specified <see cref="CompletionData"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="CompletionData"/> to compare with this instance.</param>
		/// <returns>
		/// <c>true</c> if the specified <see cref="CompletionData"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			CompletionData other = obj as CompletionData;
			if (other == null)
			{
				return false;
			}
			// Only Text counts for equality, compared case-sensitively; entries differing in kind
			// or language are still equal.
			if (other.Text.Equals(this.Text))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash comes from the full ToString text, so it also depends on kind and language,
			// not only on Text.
			return this.ToString().GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// Text "Timer1" gives "Timer1 <kind> 0 <language>", since Priority is always 0.
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", this.Text, this.CodeCompletionType, this.Priority, this.Language);
		}

		/// <summary>
		/// Runs app-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the unmanaged and managed resources held by this instance.
		/// </summary>
		/// <param name="disposing">If true, disposing managed resources also.</param>
		private void Dispose(bool disposing)
		{
			// Dispose(false) is never called here, so the flag is set on the first Dispose and
			// later calls do nothing.
			if (!this.disposed)
			{
				if (disposing)
				{
					// Set our references to null.  This removes the containing object's reference
					// to us allowing the garbage collector to issue a dispose request
					this.Image = null;
					// After disposal Text is null, so Equals and ToString no longer work as
					// before.
					this.Text = null;
					if (this.FunctionManager != null)
					{
						this.FunctionManager = null;
					}
					if (this.CurrentUnit != null)
					{
						this.CurrentUnit = null;
					}
					if (this.Module != null)
					{
						this.Module = null;
					}
					this.disposed = true;
				}
			}
		}
	}
}
