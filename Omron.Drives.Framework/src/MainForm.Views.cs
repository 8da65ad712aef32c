namespace Omron.Drives.Framework
{
	#region using

	using Omron.Drives.Views;
	using Omron.Drives.Views.Alarms;
	using Omron.Drives.Views.AutoTune;
	using Omron.Drives.Views.CopySets;
	using Omron.Drives.Views.DampingControl;
	using Omron.Drives.Views.DataTrace;
	using Omron.Drives.Views.ParameterEditor;
	using Omron.Drives.Windows.PositioningParameterWindow;
	using Omron.Drives.Windows.PropertiesWindow;
	using Omron.Drives.Windows.ToolboxWindow;

	#endregion

	public partial class MainForm
	{
		/// <summary>
		/// The views the window offers, each for the drives that have what it needs; a function id opens its view
		/// when a view asks for it through the action manager.
		/// </summary>
		private void RegisterViews()
		{
			this.Offer("Parameter Editor", null, d => d.ParameterManager != null, () => new ParameterEditorView());
			this.Offer("Alarms", null, d => d.AlarmManager != null, () => new AlarmsView());
			this.Offer("Data Trace", ActionConstants.FunctionDataTrace, d => d.DataTraceManager != null, () => new DataTraceView());
			this.Offer("FFT", ActionConstants.FunctionFFT, d => d.FFTManager != null, () => new FFTView());
			this.Offer("Real-time Trace", null, d => d.RealTimeTraceManager != null, () => new RealTimeTraceView());
			this.Offer("Auto-tuning", null, d => d.AutoTuneManager != null, () => new AutoTuneView());
			this.Offer("Damping Control", null, d => d.AutoTuneManager != null, () => new DampingControlView());
			this.Offer("Copy Parameter Sets", null, d => d.Connection.Firmware.Model.Family.Series == "SX", () => new CopySetsView());
			this.Offer("Function Block Toolbox", ActionConstants.ViewFunctionBlockToolboxAction, d => true, () => new ToolboxWindow());
			this.Offer("Function Block Properties", ActionConstants.ViewFunctionBlockPropertiesAction, d => true, () => new PropertiesWindow());
			this.Offer("Positioning Parameters", ActionConstants.ViewFunctionBlockParametersAction, d => d.ParameterManager != null, () => new PositioningParameterWindow());
		}
	}
}
