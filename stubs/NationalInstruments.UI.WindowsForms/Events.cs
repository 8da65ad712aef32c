// Stand-in for the event and drawing argument types of the Measurement Studio Windows Forms UI
// (NationalInstruments.UI namespace).
namespace NationalInstruments.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>Handles a graph action (Pan, Zoom).</summary>
	/// <param name="sender">The graph.</param>
	/// <param name="e">The arguments.</param>
	public delegate void ActionEventHandler(object sender, ActionEventArgs e);

	/// <summary>Handles a changed slide value.</summary>
	/// <param name="sender">The slide.</param>
	/// <param name="e">The arguments.</param>
	public delegate void AfterChangeNumericValueEventHandler(object sender, AfterChangeNumericValueEventArgs e);

	/// <summary>Arguments of a graph action done by the user.</summary>
	public class ActionEventArgs : EventArgs
	{
	}

	/// <summary>Arguments of a changed slide value.</summary>
	public class AfterChangeNumericValueEventArgs : EventArgs
	{
	}

	/// <summary>Arguments raised after a cursor moved.</summary>
	public class AfterMoveXYCursorEventArgs : EventArgs
	{
	}

	/// <summary>Arguments raised before a cursor moves; setting Cancel keeps it where it is.</summary>
	public class BeforeMoveXYCursorEventArgs : CancelEventArgs
	{
	}

	/// <summary>Where a control draws itself when asked to draw outside its window.</summary>
	public class ComponentDrawArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		/// <param name="graphics">The surface to draw on.</param>
		/// <param name="bounds">The rectangle to draw in.</param>
		public ComponentDrawArgs(Graphics graphics, Rectangle bounds)
		{
			this.Graphics = graphics;
			this.Bounds = bounds;
		}

		/// <summary>Gets the surface to draw on.</summary>
		public Graphics Graphics { get; }

		/// <summary>Gets the rectangle to draw in.</summary>
		public Rectangle Bounds { get; }
	}
}
