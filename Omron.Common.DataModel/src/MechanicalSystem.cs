namespace Omron.Common.DataModel
{
	/// <summary>
	/// Mechanical system labels used as keys, so they must not be localized.
	/// </summary>
	public static class MechanicalSystem
	{
		/// <summary>
		///  Cart
		/// </summary>
		public const string Cart = "Cart";

		/// <summary>
		/// Conveyor Belt
		/// </summary>
		public const string ConveyorBelt = "ConveyorBelt";

		/// <summary>
		/// Horizontal Ballscrew
		/// </summary>
		public const string HorizontalBallscrew = "HorizontalBallscrew";

		/// <summary>
		/// Other Machines
		/// </summary>
		public const string OtherMachines = "OtherMachines";

		/// <summary>
		/// Pinion Drive Cart
		/// </summary>
		public const string PinionDriveCart = "PinionDriveCart";

		/// <summary>
		/// Rack And Pinion
		/// </summary>
		public const string RackAndPinion = "RackAndPinion";

		/// <summary>
		/// Roll Feeder
		/// </summary>
		public const string RollFeeder = "RollFeeder";

		/// <summary>
		/// Suspension
		/// </summary>
		public const string Suspension = "Suspension";

		/// <summary>
		/// Turntable
		/// </summary>
		public const string Turntable = "Turntable";

		/// <summary>
		/// Vertical Ballscrew
		/// </summary>
		public const string VerticalBallscrew = "VerticalBallscrew";

		#region rotary motor labels

		/// <summary>
		/// Linear for positioning
		/// </summary>
		public const string LinearForPositioning = "Linear for positioning";

		/// <summary>
		/// Linear for stability
		/// </summary>
		public const string LinearForStability = "Linear for stability";

		/// <summary>
		/// Vertical
		/// </summary>
		public const string Vertical = "Vertical";

		#endregion

	}
}
