/*
 * Two read-only records implement the data model's unit and option record interfaces. Every value
 * is set once through the constructor, because the setters are private.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Db
{
	internal class UnitExtRecord : ICAUnitExtRecord
	{
		public UnitExtRecord(int unitId, int unitType, string text)
		{
			UnitId = unitId;
			UnitType = unitType;
			Text = text;
		}

		public int UnitId { get; private set; }
		public int UnitType { get; private set; }
		public string Text { get; private set; }
	}

	internal class OptionExtRecord : ICAOptionExtRecord
	{
		/// <summary>
		/// The arguments go in the order ID, number, order, text, misc; the number is a double,
		/// while the ID and order are ints.
		/// </summary>
		public OptionExtRecord(int optionId, double optionNumber, int optionOrder, string text, string misc)
		{
			OptionId = optionId;
			OptionNumber = optionNumber;
			OptionOrder = optionOrder;
			Text = text;
			Misc = misc;
		}

		public int OptionId { get; private set; }
		public int OptionOrder { get; private set; }
		public double OptionNumber { get; private set; }
		public string Text { get; private set; }
		public string Misc { get; private set; }
	}
}
