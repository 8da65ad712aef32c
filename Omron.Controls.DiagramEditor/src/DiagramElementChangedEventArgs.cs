/*
 * Carries a property name with its old and new values for a change to a diagram element; the
 * constructor sets all three, and each stays writable afterwards.
 */
namespace Omron.Controls.DiagramEditor
{
	public class DiagramElementChangedEventArgs
	{
		private string propertyName;
		private object oldValue;
		private object newValue;

		public DiagramElementChangedEventArgs(string propertyName, object oldValue, object newValue)
		{
			this.propertyName = propertyName;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		public string PropertyName
		{
			get { return propertyName; }
			set { propertyName = value; }
		}

		public object OldValue
		{
			get { return oldValue; }
			set { oldValue = value; }
		}

		public object NewValue
		{
			get { return newValue; }
			set { newValue = value; }
		}
	}
}
