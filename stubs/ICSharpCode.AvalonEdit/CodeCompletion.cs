// Stand-in for AvalonEdit 4.x's code completion (ICSharpCode.AvalonEdit.CodeCompletion): the completion window
// and its list of ICompletionData.
namespace ICSharpCode.AvalonEdit.CodeCompletion
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using ICSharpCode.AvalonEdit.Document;
	using ICSharpCode.AvalonEdit.Editing;

	/// <summary>
	/// An entry of the completion list.
	/// </summary>
	public interface ICompletionData
	{
		/// <summary>Gets the image.</summary>
		ImageSource Image { get; }

		/// <summary>Gets the text used for filtering and insertion.</summary>
		string Text { get; }

		/// <summary>Gets the content shown in the list.</summary>
		object Content { get; }

		/// <summary>Gets the description shown beside the list.</summary>
		object Description { get; }

		/// <summary>Gets the priority of the entry.</summary>
		double Priority { get; }

		/// <summary>Inserts the entry.</summary>
		/// <param name="textArea">The text area.</param>
		/// <param name="completionSegment">The text to replace.</param>
		/// <param name="insertionRequestEventArgs">What asked for the insertion.</param>
		void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
	}

	/// <summary>
	/// The list of a completion window.
	/// </summary>
	public class CompletionList : Control
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompletionList"/> class.
		/// </summary>
		public CompletionList()
		{
			this.CompletionData = new ObservableCollection<ICompletionData>();
			this.ListBox = new ListBox();
			this.ListBox.ItemsSource = this.CompletionData;
		}

		/// <summary>Raised when the selected entry is to be inserted.</summary>
		public event EventHandler InsertionRequested;

		/// <summary>Gets the entries.</summary>
		public IList<ICompletionData> CompletionData { get; private set; }

		/// <summary>Gets the list box showing the entries.</summary>
		public ListBox ListBox { get; private set; }

		/// <summary>Gets or sets a value indicating whether typing filters the entries.</summary>
		public bool IsFiltering { get; set; }

		/// <summary>Gets or sets the selected entry.</summary>
		public ICompletionData SelectedItem
		{
			get { return this.ListBox.SelectedItem as ICompletionData; }
			set { this.ListBox.SelectedItem = value; }
		}

		/// <summary>Asks for the selected entry to be inserted.</summary>
		/// <param name="e">What asked for it.</param>
		public void RequestInsertion(EventArgs e)
		{
			EventHandler handler = this.InsertionRequested;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}

	/// <summary>
	/// A window with a completion list for a text area.
	/// </summary>
	public class CompletionWindow : Window
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompletionWindow"/> class.
		/// </summary>
		/// <param name="textArea">The text area.</param>
		public CompletionWindow(TextArea textArea)
		{
			this.TextArea = textArea;
			this.CompletionList = new CompletionList();
			this.CompletionList.InsertionRequested += this.CompletionListInsertionRequested;
			this.Content = this.CompletionList;
			this.StartOffset = this.EndOffset = textArea.Caret.Offset;
			this.CloseAutomatically = true;
			this.ExpectInsertionBeforeStart = true;
		}

		/// <summary>Gets the text area.</summary>
		public TextArea TextArea { get; private set; }

		/// <summary>Gets the completion list.</summary>
		public CompletionList CompletionList { get; private set; }

		/// <summary>Gets or sets the start of the text the completion replaces.</summary>
		public int StartOffset { get; set; }

		/// <summary>Gets or sets the end of the text the completion replaces.</summary>
		public int EndOffset { get; set; }

		/// <summary>Gets or sets a value indicating whether the window closes by itself.</summary>
		public bool CloseAutomatically { get; set; }

		/// <summary>Gets or sets a value indicating whether the caret may move before StartOffset.</summary>
		public bool ExpectInsertionBeforeStart { get; set; }

		/// <summary>Gets a value indicating whether the window closes when the focus leaves.</summary>
		protected virtual bool CloseOnFocusLost
		{
			get { return true; }
		}

		/// <summary>Inserts the selected entry and closes the window.</summary>
		/// <param name="sender">The list.</param>
		/// <param name="e">What asked for it.</param>
		private void CompletionListInsertionRequested(object sender, EventArgs e)
		{
			ICompletionData item = this.CompletionList.SelectedItem;
			this.Close();
			if (item != null)
			{
				item.Complete(this.TextArea, new TextSegment { StartOffset = this.StartOffset, EndOffset = this.EndOffset }, e);
			}
		}
	}
}
