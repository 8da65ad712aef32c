namespace Omron.Common.DataModel
{
	/// <summary>
	/// A reserved word of a program language and the group it belongs to.
	/// </summary>
	public class ReservedWord
	{
		public ReservedWord(string token, ReservedWordType reservedType)
		{
			this.Token = token;
			this.ReservedType = reservedType;
		}

		public string Token { get; private set; }

		public ReservedWordType ReservedType { get; private set; }
	}
}
