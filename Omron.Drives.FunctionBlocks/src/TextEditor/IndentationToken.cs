/*
 * Pairs an indentation keyword with its IndentationType and gives the pair value equality, so
 * tokens match regardless of letter case.
 */
#region Using Directives

using System;
using System.Globalization;
using Omron.Common.DataModel;
#endregion

namespace Omron.Drives.FunctionBlocks.TextEditor
{
	/// <summary>
	/// Description of IndentationToken.
	/// </summary>
	public class IndentationToken
	{
		public IndentationToken(string token, IndentationType type)
		{
			this.Token = token;
			this.TokenType = type;
		}

		public string Token { get; set; }
		
		public IndentationType TokenType { get; set; }

		/// <summary>
		/// Tokens are equal when their texts match ignoring case and their types are the same, so
		/// "For" and "FOR" of one type are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			IndentationToken indentationToken = obj as IndentationToken;
			if (indentationToken == null)
			{
				return false;
			}
			if (this.Token.Equals(indentationToken.Token, StringComparison.OrdinalIgnoreCase)
			    && this.TokenType.Equals(indentationToken.TokenType))
			{
				return true;
			}

			return false;
		}

		
		/// <summary>
		/// Hashes the text with the same case-insensitive comparer that Equals uses, so equal
		/// tokens get equal hash codes.
		/// </summary>
		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(this.Token) ^ this.TokenType.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture,"Indentation Token {0} {1}", this.Token, this.TokenType.ToString());
		}		
	}
}
