namespace Omron.Controls.TextEditor.Indentation
{
	/// <summary>
	/// Stores indentation settings.
	/// </summary>
	public sealed class IndentationSettings
	{
		/// <summary>
		/// The default is one tab.
		/// </summary>
		string indentString = "\t";

		/// <summary>
		/// Gets or sets the string that is used for indentation.
		/// Can be any string, but usually is either a sequence of tabs or a sequence of spaces.
		/// </summary>
		public string IndentString
		{
			get { return indentString; }
			// Null is not rejected here.
			set { indentString = value; }
		}

		/// <summary>
		/// True keeps blank lines free of indentation.
		/// </summary>
		bool leaveEmptyLines = true;

		/// <summary>
		/// Gets or sets whether to leave empty lines empty (no indentation) or to indent them.
		/// </summary>
		public bool LeaveEmptyLines
		{
			get { return leaveEmptyLines; }
			set { leaveEmptyLines = value; }
		}
	}
}
