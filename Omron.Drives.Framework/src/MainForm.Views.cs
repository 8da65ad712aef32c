namespace Omron.Drives.Framework
{
	#region using

	using System.Linq;
	using System.Windows.Forms;
	using System.Windows.Forms.Integration;
	using Omron.Drives.Views;
	using Omron.Drives.Views.Alarms;
	using Omron.Drives.Views.AutoTune;
	using Omron.Drives.Views.CopySets;
	using Omron.Drives.Views.DampingControl;
	using Omron.Drives.Views.DataTrace;
	using Omron.Drives.Views.DriveProgrammingEditor;
	using Omron.Drives.Views.MotorSetup;
	using Omron.Drives.Views.ParameterEditor;
	using Omron.Drives.Views.ParameterSetup;
	using Omron.Drives.Views.StatusMonitor;
	using Omron.Drives.Windows.PositioningParameterWindow;
	using Omron.Drives.Windows.PropertiesWindow;
	using Omron.Drives.Windows.ToolboxWindow;

	#endregion

	public partial class MainForm
	{
		/// <summary>
		/// The views the window offers, each for the drives that have what it needs; a function id opens its view
		/// when a view asks for it through the action manager. The WPF views (drive programming, motor setup, parameter
		/// setup, status and encoder monitors) fail to load where WPF does not run (Mono): the command shows the error.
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
			this.Offer("Drive Programming", null, d => d.FunctionManager != null, () => new DriveProgrammingEditorView());
			this.Offer("Motor Setup", null, d => d.ParameterManager != null && d.MotorManager != null && d.MotorManager.MotorSetupManager != null, () => new MotorSetupWinFormsView());
			this.Offer("Parameter Setup", null, d => d.ParameterManager != null && d.Connection.Firmware.Model.Family.Series.StartsWith("R88D-K"), () => new ParameterSetupView());
			this.Offer("Status Monitor", null, d => d.StatusManager != null, () => new StatusWMonitorView(this.device.StatusManager.SupportedMonitorCategories.First()));
			this.Offer("Absolute Encoder", null, d => d.EncoderManager != null, () => new AbsoluteWEncoderView());
		}

		/// <summary>
		/// The tab's control of a WPF view (status and encoder monitors): an ElementHost holding it.
		/// </summary>
		private Control Host(IView view)
		{
			return new ElementHost { Child = (System.Windows.UIElement)view };
		}
	}
}
