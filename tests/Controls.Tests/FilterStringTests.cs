using Omron.Controls.PE4NET;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The parameter filter text, where only the And and Or that join terms open brackets and end a term's value.
	/// </summary>
	public class FilterStringTests
	{
		[Fact]
		public void ValueHoldingTheWordAndStaysWhole()
		{
			FilterString filter = new FilterString();
			filter.Add("Description", FilterString.Condition.Like, "'%Jog And Stop%'", false);
			filter.Add("Index", FilterString.Condition.Equal, "'Pn100'", false);

			Assert.Equal("[IsVisible] = True And ( [Description] Like '%Jog And Stop%' And ( [Index] = 'Pn100'))", filter.ToString());
			Assert.Equal("'%Jog And Stop%'", filter.GetValue("Description", FilterString.Condition.Like));
		}
	}
}
