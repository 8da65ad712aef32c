using System.Linq;
using System.Windows.Forms;
using Omron.Controls;
using Xunit;

namespace Controls.Tests
{
	/// <summary>The LED label on a form, resized as a layout or the designer resizes it.</summary>
	public class LedLabelTests
	{
		[Fact]
		public void LooseLedFollowsEachNewHeight()
		{
			using (Form form = new Form())
			{
				LedLabel label = new LedLabel { FixedLedSize = false };
				form.Controls.Add(label);
				form.Show();
				Control ledPanel = label.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Left);
				Control led = ledPanel.Controls[0];

				// The LED is the panel height less 6, kept square, in a panel 4 wider.
				label.Height = 31;
				Assert.Equal(31, ledPanel.Height);
				Assert.Equal(25, led.Height);
				Assert.Equal(25, led.Width);
				Assert.Equal(29, ledPanel.Width);

				label.Height = 21;
				Assert.Equal(15, led.Height);
				Assert.Equal(19, ledPanel.Width);
			}
		}
	}
}
