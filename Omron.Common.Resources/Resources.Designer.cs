//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx, written in the form of the Visual Studio
// generated resource classes: one property per key that the program reads.
//------------------------------------------------------------------------------

namespace Omron.Common.Resources
{
#region Using Directives

	using System.Globalization;
	using System.Resources;

#endregion Using Directives

	/// <summary>
	/// The program's common strings (views, dialogs and messages).
	/// </summary>
	public class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		/// Gets the cached ResourceManager instance used by this class.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Omron.Common.Resources.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Gets or sets the culture used for all lookups through this class.
		/// </summary>
		public static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm concurrence
		/// </summary>
		public static string Alarm_AlarmConcurrence_Text
		{
			get { return ResourceManager.GetString("Alarm_AlarmConcurrence_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm history
		/// </summary>
		public static string Alarm_AlarmHistory_Text
		{
			get { return ResourceManager.GetString("Alarm_AlarmHistory_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm history trace
		/// </summary>
		public static string Alarm_AlarmHistoryTrace_Text
		{
			get { return ResourceManager.GetString("Alarm_AlarmHistoryTrace_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm incidental
		/// </summary>
		public static string Alarm_AlarmIncidental_Text
		{
			get { return ResourceManager.GetString("Alarm_AlarmIncidental_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm life
		/// </summary>
		public static string Alarm_AlarmLife_Text
		{
			get { return ResourceManager.GetString("Alarm_AlarmLife_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm trace
		/// </summary>
		public static string Alarm_AlarmTrace_Text
		{
			get { return ResourceManager.GetString("Alarm_AlarmTrace_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Clear
		/// </summary>
		public static string Alarm_Clear_Text
		{
			get { return ResourceManager.GetString("Alarm_Clear_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Clear history
		/// </summary>
		public static string Alarm_ClearHistory_Text
		{
			get { return ResourceManager.GetString("Alarm_ClearHistory_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Clear history trace
		/// </summary>
		public static string Alarm_ClearHistoryTrace_Text
		{
			get { return ResourceManager.GetString("Alarm_ClearHistoryTrace_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Current alarm information
		/// </summary>
		public static string Alarm_CurrentAlarmInformation_Text
		{
			get { return ResourceManager.GetString("Alarm_CurrentAlarmInformation_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Description
		/// </summary>
		public static string Alarm_Description_Text
		{
			get { return ResourceManager.GetString("Alarm_Description_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Index
		/// </summary>
		public static string Alarm_Index_Text
		{
			get { return ResourceManager.GetString("Alarm_Index_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Occurrence
		/// </summary>
		public static string Alarm_Occurrence_Text
		{
			get { return ResourceManager.GetString("Alarm_Occurrence_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Unit
		/// </summary>
		public static string Alarm_Unit_Text
		{
			get { return ResourceManager.GetString("Alarm_Unit_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Accept the estimated value of {0}?
		/// </summary>
		public static string Control_AutoTune_resAcceptValue
		{
			get { return ResourceManager.GetString("Control_AutoTune_resAcceptValue", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Adaptive filter
		/// </summary>
		public static string Control_AutoTune_resAdaptiveFilter
		{
			get { return ResourceManager.GetString("Control_AutoTune_resAdaptiveFilter", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Adaptive filter help.
		/// </summary>
		public static string Control_AutoTune_resAdaptiveFilterHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resAdaptiveFilterHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Run the application motion, then press {0}.
		/// </summary>
		public static string Control_AutoTune_resApplicationMotionProcess
		{
			get { return ResourceManager.GetString("Control_AutoTune_resApplicationMotionProcess", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Auto tune functions
		/// </summary>
		public static string Control_AutoTune_resAutoTuneFunctions
		{
			get { return ResourceManager.GetString("Control_AutoTune_resAutoTuneFunctions", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Auto tune monitor
		/// </summary>
		public static string Control_AutoTune_resAutoTuneMonitor
		{
			get { return ResourceManager.GetString("Control_AutoTune_resAutoTuneMonitor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Auto tune monitor results
		/// </summary>
		public static string Control_AutoTune_resAutoTuneMonitorResults
		{
			get { return ResourceManager.GetString("Control_AutoTune_resAutoTuneMonitorResults", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Basic auto tune results
		/// </summary>
		public static string Control_AutoTune_resBasicAutoTuneResults
		{
			get { return ResourceManager.GetString("Control_AutoTune_resBasicAutoTuneResults", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Basic gains
		/// </summary>
		public static string Control_AutoTune_resBasicGainsCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resBasicGainsCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Basic results help contents.
		/// </summary>
		public static string Control_AutoTune_resBasicResultsHelpContents
		{
			get { return ResourceManager.GetString("Control_AutoTune_resBasicResultsHelpContents", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Behavior config message.
		/// </summary>
		public static string Control_AutoTune_resBehaviorConfigMessage
		{
			get { return ResourceManager.GetString("Control_AutoTune_resBehaviorConfigMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Behavior configuration
		/// </summary>
		public static string Control_AutoTune_resBehaviorConfiguration
		{
			get { return ResourceManager.GetString("Control_AutoTune_resBehaviorConfiguration", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cancel
		/// </summary>
		public static string Control_AutoTune_resCancel
		{
			get { return ResourceManager.GetString("Control_AutoTune_resCancel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Choose the mechanical system. It sets {0} ({1}) and the rigidity ({2}).
		/// </summary>
		public static string Control_AutoTune_resChooseMechanicalSystem
		{
			get { return ResourceManager.GetString("Control_AutoTune_resChooseMechanicalSystem", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Configure
		/// </summary>
		public static string Control_AutoTune_resConfigure
		{
			get { return ResourceManager.GetString("Control_AutoTune_resConfigure", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace
		/// </summary>
		public static string Control_AutoTune_resDataTrace
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDataTrace", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace results
		/// </summary>
		public static string Control_AutoTune_resDataTraceResults
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDataTraceResults", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Default
		/// </summary>
		public static string Control_AutoTune_resDefault
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDefault", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delta
		/// </summary>
		public static string Control_AutoTune_resDelta
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDelta", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Details
		/// </summary>
		public static string Control_AutoTune_resDetails
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDetails", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Details choose
		/// </summary>
		public static string Control_AutoTune_resDetailsChoose
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDetailsChoose", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Details select
		/// </summary>
		public static string Control_AutoTune_resDetailsSelect
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDetailsSelect", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Disable
		/// </summary>
		public static string Control_AutoTune_resDisable
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDisable", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set {0} to {1} to disable the inertia update.
		/// </summary>
		public static string Control_AutoTune_resDisableInertia
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDisableInertia", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Disable question.
		/// </summary>
		public static string Control_AutoTune_resDisableQuestion
		{
			get { return ResourceManager.GetString("Control_AutoTune_resDisableQuestion", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Edit
		/// </summary>
		public static string Control_AutoTune_resEdit
		{
			get { return ResourceManager.GetString("Control_AutoTune_resEdit", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to EEPROM error.
		/// </summary>
		public static string Control_AutoTune_resEEPROMError
		{
			get { return ResourceManager.GetString("Control_AutoTune_resEEPROMError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Estimate inertia
		/// </summary>
		public static string Control_AutoTune_resEstimateInertia
		{
			get { return ResourceManager.GetString("Control_AutoTune_resEstimateInertia", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start the motion from the controller, then press {0}.
		/// </summary>
		public static string Control_AutoTune_resExternalMotionProcess
		{
			get { return ResourceManager.GetString("Control_AutoTune_resExternalMotionProcess", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT
		/// </summary>
		public static string Control_AutoTune_resFFT
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFFT", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Filters
		/// </summary>
		public static string Control_AutoTune_resFilters
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFilters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Fine adjustment
		/// </summary>
		public static string Control_AutoTune_resFineAdjustment
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFineAdjustment", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Fine adjustment q
		/// </summary>
		public static string Control_AutoTune_resFineAdjustmentQ
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFineAdjustmentQ", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Fine adjustment results
		/// </summary>
		public static string Control_AutoTune_resFineAdjustmentResults
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFineAdjustmentResults", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Finish
		/// </summary>
		public static string Control_AutoTune_resFinish
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFinish", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Finish criteria
		/// </summary>
		public static string Control_AutoTune_resFinishCriteria
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFinishCriteria", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Finish help.
		/// </summary>
		public static string Control_AutoTune_resFinishHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFinishHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Press {0} to keep the results, or go to {1}.
		/// </summary>
		public static string Control_AutoTune_resFinishSimpleExplain
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFinishSimpleExplain", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Following error.
		/// </summary>
		public static string Control_AutoTune_resFollowingErrorCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFollowingErrorCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Following error help.
		/// </summary>
		public static string Control_AutoTune_resFollowingErrorHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFollowingErrorHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Following error help hint.
		/// </summary>
		public static string Control_AutoTune_resFollowingErrorHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFollowingErrorHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Force stop
		/// </summary>
		public static string Control_AutoTune_resForceStop
		{
			get { return ResourceManager.GetString("Control_AutoTune_resForceStop", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function external disturbance
		/// </summary>
		public static string Control_AutoTune_resFunctionExternalDisturbanceCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionExternalDisturbanceCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function external disturbance help.
		/// </summary>
		public static string Control_AutoTune_resFunctionExternalDisturbanceHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionExternalDisturbanceHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function external disturbance help hint.
		/// </summary>
		public static string Control_AutoTune_resFunctionExternalDisturbanceHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionExternalDisturbanceHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function friction
		/// </summary>
		public static string Control_AutoTune_resFunctionFrictionCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionFrictionCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function friction help.
		/// </summary>
		public static string Control_AutoTune_resFunctionFrictionHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionFrictionHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function friction help hint.
		/// </summary>
		public static string Control_AutoTune_resFunctionFrictionHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionFrictionHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function load vibration
		/// </summary>
		public static string Control_AutoTune_resFunctionLoadVibrationCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionLoadVibrationCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function load vibration help.
		/// </summary>
		public static string Control_AutoTune_resFunctionLoadVibrationHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionLoadVibrationHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function load vibration help hint.
		/// </summary>
		public static string Control_AutoTune_resFunctionLoadVibrationHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionLoadVibrationHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function position command
		/// </summary>
		public static string Control_AutoTune_resFunctionPositionCommandCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionPositionCommandCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function position command help.
		/// </summary>
		public static string Control_AutoTune_resFunctionPositionCommandHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionPositionCommandHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function position command help hint.
		/// </summary>
		public static string Control_AutoTune_resFunctionPositionCommandHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionPositionCommandHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function resonance
		/// </summary>
		public static string Control_AutoTune_resFunctionResonanceCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionResonanceCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function resonance help.
		/// </summary>
		public static string Control_AutoTune_resFunctionResonanceHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionResonanceHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function resonance help hint.
		/// </summary>
		public static string Control_AutoTune_resFunctionResonanceHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionResonanceHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function two gains
		/// </summary>
		public static string Control_AutoTune_resFunctionTwoGainsCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionTwoGainsCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function two gains help.
		/// </summary>
		public static string Control_AutoTune_resFunctionTwoGainsHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionTwoGainsHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Function two gains help hint.
		/// </summary>
		public static string Control_AutoTune_resFunctionTwoGainsHelpHint
		{
			get { return ResourceManager.GetString("Control_AutoTune_resFunctionTwoGainsHelpHint", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Hide
		/// </summary>
		public static string Control_AutoTune_resHide
		{
			get { return ResourceManager.GetString("Control_AutoTune_resHide", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Hide all
		/// </summary>
		public static string Control_AutoTune_resHideAll
		{
			get { return ResourceManager.GetString("Control_AutoTune_resHideAll", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Hide hints.
		/// </summary>
		public static string Control_AutoTune_resHideHints
		{
			get { return ResourceManager.GetString("Control_AutoTune_resHideHints", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Hide jog
		/// </summary>
		public static string Control_AutoTune_resHideJog
		{
			get { return ResourceManager.GetString("Control_AutoTune_resHideJog", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to High responsive
		/// </summary>
		public static string Control_AutoTune_resHighResponsive
		{
			get { return ResourceManager.GetString("Control_AutoTune_resHighResponsive", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to High responsive help.
		/// </summary>
		public static string Control_AutoTune_resHighResponsiveHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resHighResponsiveHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Inertia condition
		/// </summary>
		public static string Control_AutoTune_resInertiaCondition
		{
			get { return ResourceManager.GetString("Control_AutoTune_resInertiaCondition", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Inertia estimation
		/// </summary>
		public static string Control_AutoTune_resInertiaEstimation
		{
			get { return ResourceManager.GetString("Control_AutoTune_resInertiaEstimation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Inertia ratio conditions
		/// </summary>
		public static string Control_AutoTune_resInertiaRatioConditions
		{
			get { return ResourceManager.GetString("Control_AutoTune_resInertiaRatioConditions", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Initial rigidity
		/// </summary>
		public static string Control_AutoTune_resInitialRigidity
		{
			get { return ResourceManager.GetString("Control_AutoTune_resInitialRigidity", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Launch area
		/// </summary>
		public static string Control_AutoTune_resLaunchArea
		{
			get { return ResourceManager.GetString("Control_AutoTune_resLaunchArea", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Launch
		/// </summary>
		public static string Control_AutoTune_resLaunchText
		{
			get { return ResourceManager.GetString("Control_AutoTune_resLaunchText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Load inertia
		/// </summary>
		public static string Control_AutoTune_resLoadInertiaCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resLoadInertiaCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Low responsive
		/// </summary>
		public static string Control_AutoTune_resLowResponsive
		{
			get { return ResourceManager.GetString("Control_AutoTune_resLowResponsive", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Low responsive help.
		/// </summary>
		public static string Control_AutoTune_resLowResponsiveHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resLowResponsiveHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical cart
		/// </summary>
		public static string Control_AutoTune_resMechanicalCart
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalCart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical conveyor belt
		/// </summary>
		public static string Control_AutoTune_resMechanicalConveyorBelt
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalConveyorBelt", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical horizontal ball screw
		/// </summary>
		public static string Control_AutoTune_resMechanicalHorizontalBallScrew
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalHorizontalBallScrew", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical linear positioning
		/// </summary>
		public static string Control_AutoTune_resMechanicalLinearPositioning
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalLinearPositioning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical linear stability
		/// </summary>
		public static string Control_AutoTune_resMechanicalLinearStability
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalLinearStability", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical other machines
		/// </summary>
		public static string Control_AutoTune_resMechanicalOtherMachines
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalOtherMachines", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical pinion driven cart
		/// </summary>
		public static string Control_AutoTune_resMechanicalPinionDrivenCart
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalPinionDrivenCart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical rack and pinion
		/// </summary>
		public static string Control_AutoTune_resMechanicalRackAndPinion
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalRackAndPinion", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical roll feeder
		/// </summary>
		public static string Control_AutoTune_resMechanicalRollFeeder
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalRollFeeder", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical selection
		/// </summary>
		public static string Control_AutoTune_resMechanicalSelection
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalSelection", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical suspension
		/// </summary>
		public static string Control_AutoTune_resMechanicalSuspension
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalSuspension", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical turntable
		/// </summary>
		public static string Control_AutoTune_resMechanicalTurntable
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalTurntable", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical vertical
		/// </summary>
		public static string Control_AutoTune_resMechanicalVertical
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalVertical", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mechanical vertical ball screw
		/// </summary>
		public static string Control_AutoTune_resMechanicalVerticalBallScrew
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMechanicalVerticalBallScrew", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Middle responsive
		/// </summary>
		public static string Control_AutoTune_resMiddleResponsive
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMiddleResponsive", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Mode choice
		/// </summary>
		public static string Control_AutoTune_resModeChoice
		{
			get { return ResourceManager.GetString("Control_AutoTune_resModeChoice", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Monitor results help.
		/// </summary>
		public static string Control_AutoTune_resMonitorResultsHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMonitorResultsHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motion profiler
		/// </summary>
		public static string Control_AutoTune_resMotionProfiler
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMotionProfiler", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motion profiler explain.
		/// </summary>
		public static string Control_AutoTune_resMotionProfilerExplain
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMotionProfilerExplain", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Move down
		/// </summary>
		public static string Control_AutoTune_resMoveDown
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMoveDown", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Move up
		/// </summary>
		public static string Control_AutoTune_resMoveUp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resMoveUp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Next btn
		/// </summary>
		public static string Control_AutoTune_resNextBtn
		{
			get { return ResourceManager.GetString("Control_AutoTune_resNextBtn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to OK
		/// </summary>
		public static string Control_AutoTune_resOk
		{
			get { return ResourceManager.GetString("Control_AutoTune_resOk", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Online prompt.
		/// </summary>
		public static string Control_AutoTune_resOnlinePrompt
		{
			get { return ResourceManager.GetString("Control_AutoTune_resOnlinePrompt", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter help.
		/// </summary>
		public static string Control_AutoTune_resParameterHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resParameterHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameters
		/// </summary>
		public static string Control_AutoTune_resParameters
		{
			get { return ResourceManager.GetString("Control_AutoTune_resParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameters changed
		/// </summary>
		public static string Control_AutoTune_resParametersChanged
		{
			get { return ResourceManager.GetString("Control_AutoTune_resParametersChanged", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Peak rigidity
		/// </summary>
		public static string Control_AutoTune_resPeakRigidity
		{
			get { return ResourceManager.GetString("Control_AutoTune_resPeakRigidity", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Range: {0}  Default: {1}
		/// </summary>
		public static string Control_AutoTune_resRangeDefault
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRangeDefault", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Real time adjust
		/// </summary>
		public static string Control_AutoTune_resRealTimeAdjustCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRealTimeAdjustCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Real time monitor
		/// </summary>
		public static string Control_AutoTune_resRealTimeMonitor
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRealTimeMonitor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Restart
		/// </summary>
		public static string Control_AutoTune_resRestart
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRestart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Restart description.
		/// </summary>
		public static string Control_AutoTune_resRestartDescription
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRestartDescription", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity and inertia
		/// </summary>
		public static string Control_AutoTune_resRigidityAndInertia
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigidityAndInertia", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity judgment
		/// </summary>
		public static string Control_AutoTune_resRigidityJudgment
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigidityJudgment", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity judgment help.
		/// </summary>
		public static string Control_AutoTune_resRigidityJudgmentHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigidityJudgmentHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity judgment process
		/// </summary>
		public static string Control_AutoTune_resRigidityJudgmentProcess
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigidityJudgmentProcess", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity message.
		/// </summary>
		public static string Control_AutoTune_resRigidityMessage
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigidityMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity setting help.
		/// </summary>
		public static string Control_AutoTune_resRigiditySettingHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigiditySettingHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity settings
		/// </summary>
		public static string Control_AutoTune_resRigiditySettings
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigiditySettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Rigidity start value
		/// </summary>
		public static string Control_AutoTune_resRigidityStartValue
		{
			get { return ResourceManager.GetString("Control_AutoTune_resRigidityStartValue", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Safety disable
		/// </summary>
		public static string Control_AutoTune_resSafetyDisable
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSafetyDisable", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Save EEPROM
		/// </summary>
		public static string Control_AutoTune_resSaveEeprom
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSaveEeprom", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Save EEPROM explain.
		/// </summary>
		public static string Control_AutoTune_resSaveEepromExplain
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSaveEepromExplain", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Search origin check.
		/// </summary>
		public static string Control_AutoTune_resSearchOriginCheck
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSearchOriginCheck", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select details
		/// </summary>
		public static string Control_AutoTune_resSelectDetails
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSelectDetails", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set basic gains
		/// </summary>
		public static string Control_AutoTune_resSetBasicGains
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSetBasicGains", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set load inertia
		/// </summary>
		public static string Control_AutoTune_resSetLoadInertia
		{
			get { return ResourceManager.GetString("Control_AutoTune_resSetLoadInertia", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show
		/// </summary>
		public static string Control_AutoTune_resShow
		{
			get { return ResourceManager.GetString("Control_AutoTune_resShow", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show all
		/// </summary>
		public static string Control_AutoTune_resShowAll
		{
			get { return ResourceManager.GetString("Control_AutoTune_resShowAll", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show hints.
		/// </summary>
		public static string Control_AutoTune_resShowHints
		{
			get { return ResourceManager.GetString("Control_AutoTune_resShowHints", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show jog
		/// </summary>
		public static string Control_AutoTune_resShowJog
		{
			get { return ResourceManager.GetString("Control_AutoTune_resShowJog", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start
		/// </summary>
		public static string Control_AutoTune_resStart
		{
			get { return ResourceManager.GetString("Control_AutoTune_resStart", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Check that the machine can move safely before pressing {0}.
		/// </summary>
		public static string Control_AutoTune_resStartCaution
		{
			get { return ResourceManager.GetString("Control_AutoTune_resStartCaution", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start description.
		/// </summary>
		public static string Control_AutoTune_resStartDescription
		{
			get { return ResourceManager.GetString("Control_AutoTune_resStartDescription", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Stop
		/// </summary>
		public static string Control_AutoTune_resStop
		{
			get { return ResourceManager.GetString("Control_AutoTune_resStop", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Stop description.
		/// </summary>
		public static string Control_AutoTune_resStopDescription
		{
			get { return ResourceManager.GetString("Control_AutoTune_resStopDescription", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Test run
		/// </summary>
		public static string Control_AutoTune_resTestRun
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTestRun", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Time
		/// </summary>
		public static string Control_AutoTune_resTime
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTime", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tune config
		/// </summary>
		public static string Control_AutoTune_resTuneConfigCaption
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTuneConfigCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select the tuning mode with {0}.
		/// </summary>
		public static string Control_AutoTune_resTuneConfigHelpContent
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTuneConfigHelpContent", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tune mode
		/// </summary>
		public static string Control_AutoTune_resTuneMode
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTuneMode", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tuning parameter config
		/// </summary>
		public static string Control_AutoTune_resTuningParameterConfig
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTuningParameterConfig", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tuning parameter config help.
		/// </summary>
		public static string Control_AutoTune_resTuningParameterConfigHelp
		{
			get { return ResourceManager.GetString("Control_AutoTune_resTuningParameterConfigHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Waiting trigger
		/// </summary>
		public static string Control_AutoTune_resWaitingTrigger
		{
			get { return ResourceManager.GetString("Control_AutoTune_resWaitingTrigger", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Widthof column
		/// </summary>
		public static string Control_AutoTune_resWidthofColumn
		{
			get { return ResourceManager.GetString("Control_AutoTune_resWidthofColumn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Absolute
		/// </summary>
		public static string Control_DataTrace_Absolute
		{
			get { return ResourceManager.GetString("Control_DataTrace_Absolute", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to s
		/// </summary>
		public static string Control_DataTrace_AbsoluteUnits
		{
			get { return ResourceManager.GetString("Control_DataTrace_AbsoluteUnits", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cancel
		/// </summary>
		public static string Control_DataTrace_Cancel
		{
			get { return ResourceManager.GetString("Control_DataTrace_Cancel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Color
		/// </summary>
		public static string Control_DataTrace_Color
		{
			get { return ResourceManager.GetString("Control_DataTrace_Color", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Comment
		/// </summary>
		public static string Control_DataTrace_Comment
		{
			get { return ResourceManager.GetString("Control_DataTrace_Comment", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor colors
		/// </summary>
		public static string Control_DataTrace_CursorColors
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorColors", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor frequency
		/// </summary>
		public static string Control_DataTrace_CursorFrequency
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorFrequency", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor frequency difference
		/// </summary>
		public static string Control_DataTrace_CursorFrequencyDifference
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorFrequencyDifference", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor line style
		/// </summary>
		public static string Control_DataTrace_CursorLineStyle
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorLineStyle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor line width
		/// </summary>
		public static string Control_DataTrace_CursorLineWidth
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorLineWidth", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor point style
		/// </summary>
		public static string Control_DataTrace_CursorPointStyle
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorPointStyle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor time
		/// </summary>
		public static string Control_DataTrace_CursorTime
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorTime", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor time difference
		/// </summary>
		public static string Control_DataTrace_CursorTimeDifference
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorTimeDifference", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor visible error 1.
		/// </summary>
		public static string Control_DataTrace_CursorVisibleError1
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorVisibleError1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cursor visible error 2.
		/// </summary>
		public static string Control_DataTrace_CursorVisibleError2
		{
			get { return ResourceManager.GetString("Control_DataTrace_CursorVisibleError2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cutoff freq
		/// </summary>
		public static string Control_DataTrace_CutoffFreq
		{
			get { return ResourceManager.GetString("Control_DataTrace_CutoffFreq", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Cyclic data trace
		/// </summary>
		public static string Control_DataTrace_CyclicDataTrace
		{
			get { return ResourceManager.GetString("Control_DataTrace_CyclicDataTrace", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace completed
		/// </summary>
		public static string Control_DataTrace_DataTraceCompleted
		{
			get { return ResourceManager.GetString("Control_DataTrace_DataTraceCompleted", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The current trace data will be deleted. Continue?
		/// </summary>
		public static string Control_DataTrace_DeleteGraphMessage
		{
			get { return ResourceManager.GetString("Control_DataTrace_DeleteGraphMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete graph message auto tune.
		/// </summary>
		public static string Control_DataTrace_DeleteGraphMessage_AutoTune
		{
			get { return ResourceManager.GetString("Control_DataTrace_DeleteGraphMessage_AutoTune", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete reference
		/// </summary>
		public static string Control_DataTrace_DeleteReference
		{
			get { return ResourceManager.GetString("Control_DataTrace_DeleteReference", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace description.
		/// </summary>
		public static string Control_DataTrace_Description
		{
			get { return ResourceManager.GetString("Control_DataTrace_Description", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Division
		/// </summary>
		public static string Control_DataTrace_Division
		{
			get { return ResourceManager.GetString("Control_DataTrace_Division", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Drive
		/// </summary>
		public static string Control_DataTrace_Drive
		{
			get { return ResourceManager.GetString("Control_DataTrace_Drive", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The file {0} could not be written.
		/// </summary>
		public static string Control_DataTrace_ErrorFileWrite
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorFileWrite", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error incorrect value.
		/// </summary>
		public static string Control_DataTrace_ErrorIncorrectValue
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorIncorrectValue", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The file {0} could not be loaded.
		/// </summary>
		public static string Control_DataTrace_ErrorLoadFile
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorLoadFile", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error monitoring empty.
		/// </summary>
		public static string Control_DataTrace_ErrorMonitoringEmpty
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorMonitoringEmpty", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The value {0} is out of range ({1} to {2} {3}).
		/// </summary>
		public static string Control_DataTrace_ErrorOutOfRange
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorOutOfRange", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The sampling time must be between {0} and {1}, in steps of {2} ({3}).
		/// </summary>
		public static string Control_DataTrace_ErrorSampling
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorSampling", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error scale limit.
		/// </summary>
		public static string Control_DataTrace_ErrorScaleLimit
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorScaleLimit", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error zoom limit.
		/// </summary>
		public static string Control_DataTrace_ErrorZoomLimit
		{
			get { return ResourceManager.GetString("Control_DataTrace_ErrorZoomLimit", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Export to CSV
		/// </summary>
		public static string Control_DataTrace_ExportToCSV
		{
			get { return ResourceManager.GetString("Control_DataTrace_ExportToCSV", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to CSV files (*.csv)|*.csv|All files (*.*)|*.*
		/// </summary>
		public static string Control_DataTrace_FilterExportCsv
		{
			get { return ResourceManager.GetString("Control_DataTrace_FilterExportCsv", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML files (*.xml)|*.xml|All files (*.*)|*.*
		/// </summary>
		public static string Control_DataTrace_FilterExportXml
		{
			get { return ResourceManager.GetString("Control_DataTrace_FilterExportXml", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Hz
		/// </summary>
		public static string Control_DataTrace_FrequencyUnits
		{
			get { return ResourceManager.GetString("Control_DataTrace_FrequencyUnits", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Full
		/// </summary>
		public static string Control_DataTrace_Full
		{
			get { return ResourceManager.GetString("Control_DataTrace_Full", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace help.
		/// </summary>
		public static string Control_DataTrace_Help
		{
			get { return ResourceManager.GetString("Control_DataTrace_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to History
		/// </summary>
		public static string Control_DataTrace_History
		{
			get { return ResourceManager.GetString("Control_DataTrace_History", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to History settings
		/// </summary>
		public static string Control_DataTrace_HistorySettings
		{
			get { return ResourceManager.GetString("Control_DataTrace_HistorySettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Horizontal cursor
		/// </summary>
		public static string Control_DataTrace_HorizontalCursor
		{
			get { return ResourceManager.GetString("Control_DataTrace_HorizontalCursor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Justify cursors
		/// </summary>
		public static string Control_DataTrace_JustifyCursors
		{
			get { return ResourceManager.GetString("Control_DataTrace_JustifyCursors", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Justify x
		/// </summary>
		public static string Control_DataTrace_JustifyX
		{
			get { return ResourceManager.GetString("Control_DataTrace_JustifyX", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Justify y
		/// </summary>
		public static string Control_DataTrace_JustifyY
		{
			get { return ResourceManager.GetString("Control_DataTrace_JustifyY", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Line style options
		/// </summary>
		public static string Control_DataTrace_LineStyleOptions
		{
			get { return ResourceManager.GetString("Control_DataTrace_LineStyleOptions", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Load trace data
		/// </summary>
		public static string Control_DataTrace_LoadTraceData
		{
			get { return ResourceManager.GetString("Control_DataTrace_LoadTraceData", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Load user settings
		/// </summary>
		public static string Control_DataTrace_LoadUserSettings
		{
			get { return ResourceManager.GetString("Control_DataTrace_LoadUserSettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to ms
		/// </summary>
		public static string Control_DataTrace_Miliseconds
		{
			get { return ResourceManager.GetString("Control_DataTrace_Miliseconds", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No trace
		/// </summary>
		public static string Control_DataTrace_NoTrace
		{
			get { return ResourceManager.GetString("Control_DataTrace_NoTrace", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Offset
		/// </summary>
		public static string Control_DataTrace_Offset
		{
			get { return ResourceManager.GetString("Control_DataTrace_Offset", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to OK
		/// </summary>
		public static string Control_DataTrace_Ok
		{
			get { return ResourceManager.GetString("Control_DataTrace_Ok", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Options
		/// </summary>
		public static string Control_DataTrace_Options
		{
			get { return ResourceManager.GetString("Control_DataTrace_Options", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The file {0} already exists. Overwrite it?
		/// </summary>
		public static string Control_DataTrace_OverwriteFile
		{
			get { return ResourceManager.GetString("Control_DataTrace_OverwriteFile", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Pan
		/// </summary>
		public static string Control_DataTrace_Pan
		{
			get { return ResourceManager.GetString("Control_DataTrace_Pan", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parallel cursor
		/// </summary>
		public static string Control_DataTrace_ParallelCursor
		{
			get { return ResourceManager.GetString("Control_DataTrace_ParallelCursor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace parameter
		/// </summary>
		public static string Control_DataTrace_Parameter
		{
			get { return ResourceManager.GetString("Control_DataTrace_Parameter", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Point style
		/// </summary>
		public static string Control_DataTrace_PointStyle
		{
			get { return ResourceManager.GetString("Control_DataTrace_PointStyle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Point style options
		/// </summary>
		public static string Control_DataTrace_PointStyleOptions
		{
			get { return ResourceManager.GetString("Control_DataTrace_PointStyleOptions", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Properties
		/// </summary>
		public static string Control_DataTrace_Properties
		{
			get { return ResourceManager.GetString("Control_DataTrace_Properties", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Range
		/// </summary>
		public static string Control_DataTrace_Range
		{
			get { return ResourceManager.GetString("Control_DataTrace_Range", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Ref
		/// </summary>
		public static string Control_DataTrace_Ref
		{
			get { return ResourceManager.GetString("Control_DataTrace_Ref", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Relative
		/// </summary>
		public static string Control_DataTrace_Relative
		{
			get { return ResourceManager.GetString("Control_DataTrace_Relative", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Sampling time
		/// </summary>
		public static string Control_DataTrace_SamplingTime
		{
			get { return ResourceManager.GetString("Control_DataTrace_SamplingTime", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Save
		/// </summary>
		public static string Control_DataTrace_Save
		{
			get { return ResourceManager.GetString("Control_DataTrace_Save", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The file {0} was saved.
		/// </summary>
		public static string Control_DataTrace_SavedCorrectly
		{
			get { return ResourceManager.GetString("Control_DataTrace_SavedCorrectly", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Save the changes to {0}?
		/// </summary>
		public static string Control_DataTrace_SaveGraphChanges
		{
			get { return ResourceManager.GetString("Control_DataTrace_SaveGraphChanges", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Save user settings
		/// </summary>
		public static string Control_DataTrace_SaveUserSettings
		{
			get { return ResourceManager.GetString("Control_DataTrace_SaveUserSettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Scale
		/// </summary>
		public static string Control_DataTrace_Scale
		{
			get { return ResourceManager.GetString("Control_DataTrace_Scale", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to s
		/// </summary>
		public static string Control_DataTrace_Seconds
		{
			get { return ResourceManager.GetString("Control_DataTrace_Seconds", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Selection
		/// </summary>
		public static string Control_DataTrace_Selection
		{
			get { return ResourceManager.GetString("Control_DataTrace_Selection", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set as left axis
		/// </summary>
		public static string Control_DataTrace_SetAsLeftAxis
		{
			get { return ResourceManager.GetString("Control_DataTrace_SetAsLeftAxis", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set as right axis
		/// </summary>
		public static string Control_DataTrace_SetAsRightAxis
		{
			get { return ResourceManager.GetString("Control_DataTrace_SetAsRightAxis", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Setting up
		/// </summary>
		public static string Control_DataTrace_SettingUp
		{
			get { return ResourceManager.GetString("Control_DataTrace_SettingUp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Show cursors
		/// </summary>
		public static string Control_DataTrace_ShowCursors
		{
			get { return ResourceManager.GetString("Control_DataTrace_ShowCursors", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start
		/// </summary>
		public static string Control_DataTrace_Start
		{
			get { return ResourceManager.GetString("Control_DataTrace_Start", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Still monitoring
		/// </summary>
		public static string Control_DataTrace_StillMonitoring
		{
			get { return ResourceManager.GetString("Control_DataTrace_StillMonitoring", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace stop
		/// </summary>
		public static string Control_DataTrace_Stop
		{
			get { return ResourceManager.GetString("Control_DataTrace_Stop", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Width
		/// </summary>
		public static string Control_DataTrace_STR_WIDTH
		{
			get { return ResourceManager.GetString("Control_DataTrace_STR_WIDTH", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to X axis
		/// </summary>
		public static string Control_DataTrace_STR_XAXIS
		{
			get { return ResourceManager.GetString("Control_DataTrace_STR_XAXIS", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to X axis scale
		/// </summary>
		public static string Control_DataTrace_STR_XAXISSCALE
		{
			get { return ResourceManager.GetString("Control_DataTrace_STR_XAXISSCALE", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Y axis
		/// </summary>
		public static string Control_DataTrace_STR_YAXIS
		{
			get { return ResourceManager.GetString("Control_DataTrace_STR_YAXIS", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Style
		/// </summary>
		public static string Control_DataTrace_Style
		{
			get { return ResourceManager.GetString("Control_DataTrace_Style", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab cursors
		/// </summary>
		public static string Control_DataTrace_TabCursors
		{
			get { return ResourceManager.GetString("Control_DataTrace_TabCursors", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab general settings
		/// </summary>
		public static string Control_DataTrace_TabGeneralSettings
		{
			get { return ResourceManager.GetString("Control_DataTrace_TabGeneralSettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab parameter settings
		/// </summary>
		public static string Control_DataTrace_TabParameterSettings
		{
			get { return ResourceManager.GetString("Control_DataTrace_TabParameterSettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Tab trigger settings
		/// </summary>
		public static string Control_DataTrace_TabTriggerSettings
		{
			get { return ResourceManager.GetString("Control_DataTrace_TabTriggerSettings", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Time scale
		/// </summary>
		public static string Control_DataTrace_TimeScale
		{
			get { return ResourceManager.GetString("Control_DataTrace_TimeScale", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to To ref
		/// </summary>
		public static string Control_DataTrace_ToRef
		{
			get { return ResourceManager.GetString("Control_DataTrace_ToRef", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Total traces
		/// </summary>
		public static string Control_DataTrace_TotalTraces
		{
			get { return ResourceManager.GetString("Control_DataTrace_TotalTraces", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Total trace time
		/// </summary>
		public static string Control_DataTrace_TotalTraceTime
		{
			get { return ResourceManager.GetString("Control_DataTrace_TotalTraceTime", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trace
		/// </summary>
		public static string Control_DataTrace_Trace
		{
			get { return ResourceManager.GetString("Control_DataTrace_Trace", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trace final time
		/// </summary>
		public static string Control_DataTrace_TraceFinalTime
		{
			get { return ResourceManager.GetString("Control_DataTrace_TraceFinalTime", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trace initial time
		/// </summary>
		public static string Control_DataTrace_TraceInitialTime
		{
			get { return ResourceManager.GetString("Control_DataTrace_TraceInitialTime", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trace number
		/// </summary>
		public static string Control_DataTrace_TraceNumber
		{
			get { return ResourceManager.GetString("Control_DataTrace_TraceNumber", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Units
		/// </summary>
		public static string Control_DataTrace_Units
		{
			get { return ResourceManager.GetString("Control_DataTrace_Units", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Update configuration message.
		/// </summary>
		public static string Control_DataTrace_UpdateConfigurationMessage
		{
			get { return ResourceManager.GetString("Control_DataTrace_UpdateConfigurationMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Value
		/// </summary>
		public static string Control_DataTrace_Value
		{
			get { return ResourceManager.GetString("Control_DataTrace_Value", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Vertical cursor
		/// </summary>
		public static string Control_DataTrace_VerticalCursor
		{
			get { return ResourceManager.GetString("Control_DataTrace_VerticalCursor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Visible
		/// </summary>
		public static string Control_DataTrace_Visible
		{
			get { return ResourceManager.GetString("Control_DataTrace_Visible", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom in x
		/// </summary>
		public static string Control_DataTrace_ZoomInX
		{
			get { return ResourceManager.GetString("Control_DataTrace_ZoomInX", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom in y
		/// </summary>
		public static string Control_DataTrace_ZoomInY
		{
			get { return ResourceManager.GetString("Control_DataTrace_ZoomInY", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom out x
		/// </summary>
		public static string Control_DataTrace_ZoomOutX
		{
			get { return ResourceManager.GetString("Control_DataTrace_ZoomOutX", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom out y
		/// </summary>
		public static string Control_DataTrace_ZoomOutY
		{
			get { return ResourceManager.GetString("Control_DataTrace_ZoomOutY", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Zoom selection
		/// </summary>
		public static string Control_DataTrace_ZoomSelection
		{
			get { return ResourceManager.GetString("Control_DataTrace_ZoomSelection", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Application motion
		/// </summary>
		public static string Control_Jog_strApplicationMotion
		{
			get { return ResourceManager.GetString("Control_Jog_strApplicationMotion", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Application motion 2
		/// </summary>
		public static string Control_Jog_strApplicationMotion2
		{
			get { return ResourceManager.GetString("Control_Jog_strApplicationMotion2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Forward
		/// </summary>
		public static string Control_Jog_strForward
		{
			get { return ResourceManager.GetString("Control_Jog_strForward", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motion controller
		/// </summary>
		public static string Control_Jog_strMotionController
		{
			get { return ResourceManager.GetString("Control_Jog_strMotionController", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Reverse
		/// </summary>
		public static string Control_Jog_strReverse
		{
			get { return ResourceManager.GetString("Control_Jog_strReverse", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Revolutions
		/// </summary>
		public static string Control_Jog_strRevolutions
		{
			get { return ResourceManager.GetString("Control_Jog_strRevolutions", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Search origin
		/// </summary>
		public static string Control_Jog_strSearchOrigin
		{
			get { return ResourceManager.GetString("Control_Jog_strSearchOrigin", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Servo off
		/// </summary>
		public static string Control_Jog_strServoOff
		{
			get { return ResourceManager.GetString("Control_Jog_strServoOff", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Servo on
		/// </summary>
		public static string Control_Jog_strServoOn
		{
			get { return ResourceManager.GetString("Control_Jog_strServoOn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Stop
		/// </summary>
		public static string Control_Jog_strStop
		{
			get { return ResourceManager.GetString("Control_Jog_strStop", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Z phase search
		/// </summary>
		public static string Control_Jog_ZPhase_search
		{
			get { return ResourceManager.GetString("Control_Jog_ZPhase_search", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter help.
		/// </summary>
		public static string Controls_Damping_resParameterHelp
		{
			get { return ResourceManager.GetString("Controls_Damping_resParameterHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Clear
		/// </summary>
		public static string Controls_Damping_strClear
		{
			get { return ResourceManager.GetString("Controls_Damping_strClear", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Control mode group
		/// </summary>
		public static string Controls_Damping_strControlModeGroup
		{
			get { return ResourceManager.GetString("Controls_Damping_strControlModeGroup", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Control setting group
		/// </summary>
		public static string Controls_Damping_strControlSettingGroup
		{
			get { return ResourceManager.GetString("Controls_Damping_strControlSettingGroup", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Detected frequency
		/// </summary>
		public static string Controls_Damping_strDetectedFrequency
		{
			get { return ResourceManager.GetString("Controls_Damping_strDetectedFrequency", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help detected freq.
		/// </summary>
		public static string Controls_Damping_strHelpDetectedFreq
		{
			get { return ResourceManager.GetString("Controls_Damping_strHelpDetectedFreq", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Hz
		/// </summary>
		public static string Controls_Damping_strHzUnits
		{
			get { return ResourceManager.GetString("Controls_Damping_strHzUnits", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Negative dir
		/// </summary>
		public static string Controls_Damping_strNegativeDir
		{
			get { return ResourceManager.GetString("Controls_Damping_strNegativeDir", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Pn001 detail KP
		/// </summary>
		public static string Controls_Damping_strPn001DetailKP
		{
			get { return ResourceManager.GetString("Controls_Damping_strPn001DetailKP", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Pn001 detail KT
		/// </summary>
		public static string Controls_Damping_strPn001DetailKT
		{
			get { return ResourceManager.GetString("Controls_Damping_strPn001DetailKT", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Pn001 detail KTN
		/// </summary>
		public static string Controls_Damping_strPn001DetailKTN
		{
			get { return ResourceManager.GetString("Controls_Damping_strPn001DetailKTN", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Positive dir
		/// </summary>
		public static string Controls_Damping_strPositiveDir
		{
			get { return ResourceManager.GetString("Controls_Damping_strPositiveDir", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Profile generator group
		/// </summary>
		public static string Controls_Damping_strProfileGeneratorGroup
		{
			get { return ResourceManager.GetString("Controls_Damping_strProfileGeneratorGroup", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set
		/// </summary>
		public static string Controls_Damping_strSet
		{
			get { return ResourceManager.GetString("Controls_Damping_strSet", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Column drive value
		/// </summary>
		public static string Controls_Grid_ColumnDriveValueCaption
		{
			get { return ResourceManager.GetString("Controls_Grid_ColumnDriveValueCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Column inverter value
		/// </summary>
		public static string Controls_Grid_ColumnInverterValueCaption
		{
			get { return ResourceManager.GetString("Controls_Grid_ColumnInverterValueCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Column IO value
		/// </summary>
		public static string Controls_Grid_ColumnIOValueCaption
		{
			get { return ResourceManager.GetString("Controls_Grid_ColumnIOValueCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Column sensor value
		/// </summary>
		public static string Controls_Grid_ColumnSensorValueCaption
		{
			get { return ResourceManager.GetString("Controls_Grid_ColumnSensorValueCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Column servo value
		/// </summary>
		public static string Controls_Grid_ColumnServoValueCaption
		{
			get { return ResourceManager.GetString("Controls_Grid_ColumnServoValueCaption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Access code error.
		/// </summary>
		public static string Controls_MotorSetup_AccessCodeError
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_AccessCodeError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Access code title
		/// </summary>
		public static string Controls_MotorSetup_AccessCodeTitle
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_AccessCodeTitle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Device information.
		/// </summary>
		public static string Controls_MotorSetup_Label_DeviceInformation
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_DeviceInformation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Difference
		/// </summary>
		public static string Controls_MotorSetup_Label_Difference
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Difference", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Distance
		/// </summary>
		public static string Controls_MotorSetup_Label_Distance
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Distance", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Encodertype SINCOS
		/// </summary>
		public static string Controls_MotorSetup_Label_Encodertype_SINCOS
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Encodertype_SINCOS", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Fix
		/// </summary>
		public static string Controls_MotorSetup_Label_Fix
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Fix", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Information.
		/// </summary>
		public static string Controls_MotorSetup_Label_Information
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Information", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motor setup position
		/// </summary>
		public static string Controls_MotorSetup_Label_Position
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Position", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Position 0
		/// </summary>
		public static string Controls_MotorSetup_Label_Position_0
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Position_0", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Position 1
		/// </summary>
		public static string Controls_MotorSetup_Label_Position_1
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Position_1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Speed
		/// </summary>
		public static string Controls_MotorSetup_Label_Speed
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Speed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start
		/// </summary>
		public static string Controls_MotorSetup_Label_Start
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Start", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motor setup stop
		/// </summary>
		public static string Controls_MotorSetup_Label_Stop
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Stop", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Encoder units
		/// </summary>
		public static string Controls_MotorSetup_Label_Units_EncoderUnits
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Units_EncoderUnits", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to um
		/// </summary>
		public static string Controls_MotorSetup_Label_Units_MicroM
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Units_MicroM", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to mm/s
		/// </summary>
		public static string Controls_MotorSetup_Label_Units_mms
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Units_mms", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to pulse
		/// </summary>
		public static string Controls_MotorSetup_Label_Units_pulse
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Units_pulse", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to r/min
		/// </summary>
		public static string Controls_MotorSetup_Label_Units_rpm
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_Label_Units_rpm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motor setup
		/// </summary>
		public static string Controls_MotorSetup_MotorSetup
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_MotorSetup", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No motor available warning.
		/// </summary>
		public static string Controls_MotorSetup_NoMotorAvailableWarning
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_NoMotorAvailableWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter editor export action
		/// </summary>
		public static string Controls_MotorSetup_ParameterEditor_ExportAction
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_ParameterEditor_ExportAction", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter editor export error.
		/// </summary>
		public static string Controls_MotorSetup_ParameterEditor_ExportError
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_ParameterEditor_ExportError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Excel files (*.xls)|*.xls|PDF files (*.pdf)|*.pdf|HTML files (*.html)|*.html
		/// </summary>
		public static string Controls_MotorSetup_ParameterEditor_ExportFilter
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_ParameterEditor_ExportFilter", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to EEPROM successful
		/// </summary>
		public static string Controls_MotorSetup_resEEPROMSuccessful
		{
			get { return ResourceManager.GetString("Controls_MotorSetup_resEEPROMSuccessful", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to to
		/// </summary>
		public static string Controls_PE4Net_ColumnRangeSeparator
		{
			get { return ResourceManager.GetString("Controls_PE4Net_ColumnRangeSeparator", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Label vacant
		/// </summary>
		public static string Controls_PE4Net_LabelVacant
		{
			get { return ResourceManager.GetString("Controls_PE4Net_LabelVacant", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Popup menu item copy
		/// </summary>
		public static string Controls_PE4Net_PopupMenuItemCopy
		{
			get { return ResourceManager.GetString("Controls_PE4Net_PopupMenuItemCopy", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Popup menu item cut
		/// </summary>
		public static string Controls_PE4Net_PopupMenuItemCut
		{
			get { return ResourceManager.GetString("Controls_PE4Net_PopupMenuItemCut", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Popup menu item delete
		/// </summary>
		public static string Controls_PE4Net_PopupMenuItemDelete
		{
			get { return ResourceManager.GetString("Controls_PE4Net_PopupMenuItemDelete", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Popup menu item paste
		/// </summary>
		public static string Controls_PE4Net_PopupMenuItemPaste
		{
			get { return ResourceManager.GetString("Controls_PE4Net_PopupMenuItemPaste", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Popup menu item select all
		/// </summary>
		public static string Controls_PE4Net_PopupMenuItemSelectAll
		{
			get { return ResourceManager.GetString("Controls_PE4Net_PopupMenuItemSelectAll", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Popup menu item undo
		/// </summary>
		public static string Controls_PE4Net_PopupMenuItemUndo
		{
			get { return ResourceManager.GetString("Controls_PE4Net_PopupMenuItemUndo", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Delete multurn data encoder error clear.
		/// </summary>
		public static string Controls_Status_DeleteMulturnDataEncoderErrorClear
		{
			get { return ResourceManager.GetString("Controls_Status_DeleteMulturnDataEncoderErrorClear", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Status description.
		/// </summary>
		public static string Controls_Status_Description
		{
			get { return ResourceManager.GetString("Controls_Status_Description", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Display parameter
		/// </summary>
		public static string Controls_Status_DisplayParameter
		{
			get { return ResourceManager.GetString("Controls_Status_DisplayParameter", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Drive current error and battery alarm clear.
		/// </summary>
		public static string Controls_Status_DriveCurrentErrorAndBatteryAlarmClear
		{
			get { return ResourceManager.GetString("Controls_Status_DriveCurrentErrorAndBatteryAlarmClear", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Status help.
		/// </summary>
		public static string Controls_Status_Help
		{
			get { return ResourceManager.GetString("Controls_Status_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Index
		/// </summary>
		public static string Controls_Status_Index
		{
			get { return ResourceManager.GetString("Controls_Status_Index", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Status control value high
		/// </summary>
		public static string Controls_Status_StatusControlValueHigh
		{
			get { return ResourceManager.GetString("Controls_Status_StatusControlValueHigh", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Status control value low
		/// </summary>
		public static string Controls_Status_StatusControlValueLow
		{
			get { return ResourceManager.GetString("Controls_Status_StatusControlValueLow", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Status control value off
		/// </summary>
		public static string Controls_Status_StatusControlValueOff
		{
			get { return ResourceManager.GetString("Controls_Status_StatusControlValueOff", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Status control value on
		/// </summary>
		public static string Controls_Status_StatusControlValueOn
		{
			get { return ResourceManager.GetString("Controls_Status_StatusControlValueOn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Value
		/// </summary>
		public static string Controls_Status_Value
		{
			get { return ResourceManager.GetString("Controls_Status_Value", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard action back
		/// </summary>
		public static string Controls_Wizard_WizardActionBack
		{
			get { return ResourceManager.GetString("Controls_Wizard_WizardActionBack", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard action cancel
		/// </summary>
		public static string Controls_Wizard_WizardActionCancel
		{
			get { return ResourceManager.GetString("Controls_Wizard_WizardActionCancel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard action finish
		/// </summary>
		public static string Controls_Wizard_WizardActionFinish
		{
			get { return ResourceManager.GetString("Controls_Wizard_WizardActionFinish", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Wizard action next
		/// </summary>
		public static string Controls_Wizard_WizardActionNext
		{
			get { return ResourceManager.GetString("Controls_Wizard_WizardActionNext", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Command error.
		/// </summary>
		public static string Core_CommandError
		{
			get { return ResourceManager.GetString("Core_CommandError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Comm error.
		/// </summary>
		public static string Core_CommError
		{
			get { return ResourceManager.GetString("Core_CommError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Criteria satisfied
		/// </summary>
		public static string Core_CriteriaSatisfied
		{
			get { return ResourceManager.GetString("Core_CriteriaSatisfied", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace 32 bit error.
		/// </summary>
		public static string Core_DataTrace32BitError
		{
			get { return ResourceManager.GetString("Core_DataTrace32BitError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace completed
		/// </summary>
		public static string Core_DataTraceCompleted
		{
			get { return ResourceManager.GetString("Core_DataTraceCompleted", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace recording
		/// </summary>
		public static string Core_DataTraceRecording
		{
			get { return ResourceManager.GetString("Core_DataTraceRecording", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace setting up
		/// </summary>
		public static string Core_DataTraceSettingUp
		{
			get { return ResourceManager.GetString("Core_DataTraceSettingUp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace trigger
		/// </summary>
		public static string Core_DataTraceTrigger
		{
			get { return ResourceManager.GetString("Core_DataTraceTrigger", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Data trace uploading
		/// </summary>
		public static string Core_DataTraceUploading
		{
			get { return ResourceManager.GetString("Core_DataTraceUploading", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Encoder manager clean encoder error.
		/// </summary>
		public static string Core_EncoderManager_CleanEncoderError
		{
			get { return ResourceManager.GetString("Core_EncoderManager_CleanEncoderError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Set up the absolute encoder? Its multi-turn data and encoder errors are cleared.
		/// </summary>
		public static string Core_EncoderManager_SetupAbsoluteEncoder
		{
			get { return ResourceManager.GetString("Core_EncoderManager_SetupAbsoluteEncoder", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The operation failed. Possible causes: {0}
		/// </summary>
		public static string Core_ErrorCauses
		{
			get { return ResourceManager.GetString("Core_ErrorCauses", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error excessive data.
		/// </summary>
		public static string Core_FFTErrorExcessiveData
		{
			get { return ResourceManager.GetString("Core_FFTErrorExcessiveData", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error force.
		/// </summary>
		public static string Core_FFTErrorForce
		{
			get { return ResourceManager.GetString("Core_FFTErrorForce", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error memory.
		/// </summary>
		public static string Core_FFTErrorMemory
		{
			get { return ResourceManager.GetString("Core_FFTErrorMemory", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error sampling.
		/// </summary>
		public static string Core_FFTErrorSampling
		{
			get { return ResourceManager.GetString("Core_FFTErrorSampling", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error servo alarm.
		/// </summary>
		public static string Core_FFTErrorServoAlarm
		{
			get { return ResourceManager.GetString("Core_FFTErrorServoAlarm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error servo off.
		/// </summary>
		public static string Core_FFTErrorServoOff
		{
			get { return ResourceManager.GetString("Core_FFTErrorServoOff", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT error torque.
		/// </summary>
		public static string Core_FFTErrorTorque
		{
			get { return ResourceManager.GetString("Core_FFTErrorTorque", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The FFT data could not be transferred: {0}
		/// </summary>
		public static string Core_FFTErrorTransferData
		{
			get { return ResourceManager.GetString("Core_FFTErrorTransferData", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The white noise could not be applied: {0}
		/// </summary>
		public static string Core_FFTErrorWhiteNoise
		{
			get { return ResourceManager.GetString("Core_FFTErrorWhiteNoise", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to FFT uploading
		/// </summary>
		public static string Core_FFTUploading
		{
			get { return ResourceManager.GetString("Core_FFTUploading", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to General error.
		/// </summary>
		public static string Core_GeneralError
		{
			get { return ResourceManager.GetString("Core_GeneralError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Jog could not start. Possible causes: {0}
		/// </summary>
		public static string Core_JogErrorCauses
		{
			get { return ResourceManager.GetString("Core_JogErrorCauses", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Jog error command.
		/// </summary>
		public static string Core_JogErrorCommand
		{
			get { return ResourceManager.GetString("Core_JogErrorCommand", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Jog error not ready.
		/// </summary>
		public static string Core_JogErrorNotReady
		{
			get { return ResourceManager.GetString("Core_JogErrorNotReady", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Jog error servo on.
		/// </summary>
		public static string Core_JogErrorServoOn
		{
			get { return ResourceManager.GetString("Core_JogErrorServoOn", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Jog error used another.
		/// </summary>
		public static string Core_JogErrorUsedAnother
		{
			get { return ResourceManager.GetString("Core_JogErrorUsedAnother", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Multi trigger name
		/// </summary>
		public static string Core_MultiTriggerName
		{
			get { return ResourceManager.GetString("Core_MultiTriggerName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Notify restart
		/// </summary>
		public static string Core_NotifyRestartText
		{
			get { return ResourceManager.GetString("Core_NotifyRestartText", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Notify restart title
		/// </summary>
		public static string Core_NotifyRestartTitle
		{
			get { return ResourceManager.GetString("Core_NotifyRestartTitle", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Number error.
		/// </summary>
		public static string Core_NumberError
		{
			get { return ResourceManager.GetString("Core_NumberError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Busy error.
		/// </summary>
		public static string Core_OnlineMotorSetupManager_BusyError
		{
			get { return ResourceManager.GetString("Core_OnlineMotorSetupManager_BusyError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Force limit error.
		/// </summary>
		public static string Core_OnlineMotorSetupManager_ForceLimitError
		{
			get { return ResourceManager.GetString("Core_OnlineMotorSetupManager_ForceLimitError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Not supported
		/// </summary>
		public static string Core_OnlineMotorSetupManager_NotSupported
		{
			get { return ResourceManager.GetString("Core_OnlineMotorSetupManager_NotSupported", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Servo off error.
		/// </summary>
		public static string Core_OnlineMotorSetupManager_ServoOffError
		{
			get { return ResourceManager.GetString("Core_OnlineMotorSetupManager_ServoOffError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter help motor type note.
		/// </summary>
		public static string Core_ParameterHelpMotorTypeNote
		{
			get { return ResourceManager.GetString("Core_ParameterHelpMotorTypeNote", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter help unit warning.
		/// </summary>
		public static string Core_ParameterHelpUnitWarning
		{
			get { return ResourceManager.GetString("Core_ParameterHelpUnitWarning", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter help validation rule warning post.
		/// </summary>
		public static string Core_ParameterHelpValidationRuleWarningPost
		{
			get { return ResourceManager.GetString("Core_ParameterHelpValidationRuleWarningPost", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter help validation rule warning pre.
		/// </summary>
		public static string Core_ParameterHelpValidationRuleWarningPre
		{
			get { return ResourceManager.GetString("Core_ParameterHelpValidationRuleWarningPre", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Read parameters
		/// </summary>
		public static string Core_ReadParameters
		{
			get { return ResourceManager.GetString("Core_ReadParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Reset parameters
		/// </summary>
		public static string Core_ResetParameters
		{
			get { return ResourceManager.GetString("Core_ResetParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Alarm: {0}. Reset the alarm?
		/// </summary>
		public static string Core_TextBoxAlarm
		{
			get { return ResourceManager.GetString("Core_TextBoxAlarm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alarm has been reset.
		/// </summary>
		public static string Core_TextBoxAlarmReset
		{
			get { return ResourceManager.GetString("Core_TextBoxAlarmReset", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to No alarm is active. Reset the alarms anyway?
		/// </summary>
		public static string Core_TextBoxNoAlarm
		{
			get { return ResourceManager.GetString("Core_TextBoxNoAlarm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The alarm could not be reset.
		/// </summary>
		public static string Core_TextBoxnotClearAlarm
		{
			get { return ResourceManager.GetString("Core_TextBoxnotClearAlarm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Transfer from warning message.
		/// </summary>
		public static string Core_TransferFromWarningMessage
		{
			get { return ResourceManager.GetString("Core_TransferFromWarningMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Transfer to warning message.
		/// </summary>
		public static string Core_TransferToWarningMessage
		{
			get { return ResourceManager.GetString("Core_TransferToWarningMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trigger edge a name
		/// </summary>
		public static string Core_TriggerEdgeAName
		{
			get { return ResourceManager.GetString("Core_TriggerEdgeAName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trigger edge b name
		/// </summary>
		public static string Core_TriggerEdgeBName
		{
			get { return ResourceManager.GetString("Core_TriggerEdgeBName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trigger level a name
		/// </summary>
		public static string Core_TriggerLevelAName
		{
			get { return ResourceManager.GetString("Core_TriggerLevelAName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trigger level b name
		/// </summary>
		public static string Core_TriggerLevelBName
		{
			get { return ResourceManager.GetString("Core_TriggerLevelBName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trigger selection a name
		/// </summary>
		public static string Core_TriggerSelectionAName
		{
			get { return ResourceManager.GetString("Core_TriggerSelectionAName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trigger selection b name
		/// </summary>
		public static string Core_TriggerSelectionBName
		{
			get { return ResourceManager.GetString("Core_TriggerSelectionBName", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Vibration detected
		/// </summary>
		public static string Core_VibrationDetected
		{
			get { return ResourceManager.GetString("Core_VibrationDetected", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Write parameters
		/// </summary>
		public static string Core_WriteParameters
		{
			get { return ResourceManager.GetString("Core_WriteParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Drive Tool
		/// </summary>
		public static string Dialog_CXDrive
		{
			get { return ResourceManager.GetString("Dialog_CXDrive", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to OK button
		/// </summary>
		public static string Dialog_OkButton_Text
		{
			get { return ResourceManager.GetString("Dialog_OkButton_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Confirmation exit
		/// </summary>
		public static string G5Wizard_Confirmation_Exit
		{
			get { return ResourceManager.GetString("G5Wizard_Confirmation_Exit", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Encoder selection
		/// </summary>
		public static string G5Wizard_EncoderPage_EncoderSelection
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_EncoderSelection", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to External encoder direction
		/// </summary>
		public static string G5Wizard_EncoderPage_ExternalEncoderDirection
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_ExternalEncoderDirection", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to External encoder resolution
		/// </summary>
		public static string G5Wizard_EncoderPage_ExternalEncoderResolution
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_ExternalEncoderResolution", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to First option
		/// </summary>
		public static string G5Wizard_EncoderPage_FirstOption
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_FirstOption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Input the resolution
		/// </summary>
		public static string G5Wizard_EncoderPage_InputTheResolution
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_InputTheResolution", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Note
		/// </summary>
		public static string G5Wizard_EncoderPage_Note
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_Note", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Online
		/// </summary>
		public static string G5Wizard_EncoderPage_Online
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_Online", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Second option
		/// </summary>
		public static string G5Wizard_EncoderPage_SecondOption
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_SecondOption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select external encoder
		/// </summary>
		public static string G5Wizard_EncoderPage_SelectExternalEncoder
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_SelectExternalEncoder", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select type
		/// </summary>
		public static string G5Wizard_EncoderPage_SelectType
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_SelectType", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Third option
		/// </summary>
		public static string G5Wizard_EncoderPage_ThirdOption
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_ThirdOption", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Encoder page title
		/// </summary>
		public static string G5Wizard_EncoderPage_Title
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Check {0} and {1} before you go on.
		/// </summary>
		public static string G5Wizard_EncoderPage_WarningMessage
		{
			get { return ResourceManager.GetString("G5Wizard_EncoderPage_WarningMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Finish help.
		/// </summary>
		public static string G5Wizard_Finish_Help
		{
			get { return ResourceManager.GetString("G5Wizard_Finish_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Magnetic help.
		/// </summary>
		public static string G5Wizard_Finish_MagneticHelp
		{
			get { return ResourceManager.GetString("G5Wizard_Finish_MagneticHelp", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Magnetic save button
		/// </summary>
		public static string G5Wizard_Finish_MagneticSaveButton
		{
			get { return ResourceManager.GetString("G5Wizard_Finish_MagneticSaveButton", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameters changed
		/// </summary>
		public static string G5Wizard_Finish_ParametersChanged
		{
			get { return ResourceManager.GetString("G5Wizard_Finish_ParametersChanged", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Finish title
		/// </summary>
		public static string G5Wizard_Finish_Title
		{
			get { return ResourceManager.GetString("G5Wizard_Finish_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Arms
		/// </summary>
		public static string G5Wizard_InfoMotorControl_Arms
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_Arms", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Drive
		/// </summary>
		public static string G5Wizard_InfoMotorControl_Drive
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_Drive", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to F nominal
		/// </summary>
		public static string G5Wizard_InfoMotorControl_FNominal
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_FNominal", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to F peak
		/// </summary>
		public static string G5Wizard_InfoMotorControl_FPeak
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_FPeak", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to I peak
		/// </summary>
		public static string G5Wizard_InfoMotorControl_IPeak
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_IPeak", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motor
		/// </summary>
		public static string G5Wizard_InfoMotorControl_Motor
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_Motor", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to N
		/// </summary>
		public static string G5Wizard_InfoMotorControl_N
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_N", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Nm
		/// </summary>
		public static string G5Wizard_InfoMotorControl_Nm
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_Nm", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Nominal
		/// </summary>
		public static string G5Wizard_InfoMotorControl_Nominal
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_Nominal", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to T nominal
		/// </summary>
		public static string G5Wizard_InfoMotorControl_TNominal
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_TNominal", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to T peak
		/// </summary>
		public static string G5Wizard_InfoMotorControl_TPeak
		{
			get { return ResourceManager.GetString("G5Wizard_InfoMotorControl_TPeak", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Communication
		/// </summary>
		public static string G5Wizard_MagneticPoleSettings_Communication
		{
			get { return ResourceManager.GetString("G5Wizard_MagneticPoleSettings_Communication", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Communication note
		/// </summary>
		public static string G5Wizard_MagneticPoleSettings_Communication_Note
		{
			get { return ResourceManager.GetString("G5Wizard_MagneticPoleSettings_Communication_Note", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Method
		/// </summary>
		public static string G5Wizard_MagneticPoleSettings_Method
		{
			get { return ResourceManager.GetString("G5Wizard_MagneticPoleSettings_Method", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Method note
		/// </summary>
		public static string G5Wizard_MagneticPoleSettings_Method_Note
		{
			get { return ResourceManager.GetString("G5Wizard_MagneticPoleSettings_Method_Note", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Magnetic pole settings parameters
		/// </summary>
		public static string G5Wizard_MagneticPoleSettings_Parameters
		{
			get { return ResourceManager.GetString("G5Wizard_MagneticPoleSettings_Parameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Magnetic pole settings title
		/// </summary>
		public static string G5Wizard_MagneticPoleSettings_Title
		{
			get { return ResourceManager.GetString("G5Wizard_MagneticPoleSettings_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Compatibility
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Compatibility
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Compatibility", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Green
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Green
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Green", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Limited
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Limited
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Limited", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Linear easy
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_LinearEasy
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_LinearEasy", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Linear motor parameters
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_LinearMotorParameters
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_LinearMotorParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Linear motor selection
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_LinearMotorSelection
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_LinearMotorSelection", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Maker model
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_OmronModel
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_OmronModel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Optimun
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Optimun
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Optimun", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Orange
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Orange
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Orange", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Other model help.
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_OtherModel_Help
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_OtherModel_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Over dimensioned
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_OverDimensioned
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_OverDimensioned", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Red
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Red
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Red", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Select model
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_SelectModel
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_SelectModel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Third party model
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_ThirdPartyModel
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_ThirdPartyModel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motor selection page title
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Title
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Motor selection page welcome
		/// </summary>
		public static string G5Wizard_MotorSelectionPage_Welcome
		{
			get { return ResourceManager.GetString("G5Wizard_MotorSelectionPage_Welcome", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Next action
		/// </summary>
		public static string G5Wizard_NextAction
		{
			get { return ResourceManager.GetString("G5Wizard_NextAction", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Nothing
		/// </summary>
		public static string G5Wizard_Nothing
		{
			get { return ResourceManager.GetString("G5Wizard_Nothing", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Force stop
		/// </summary>
		public static string G5Wizard_OnlineTuning_ForceStop
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_ForceStop", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Group box
		/// </summary>
		public static string G5Wizard_OnlineTuning_GroupBox
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_GroupBox", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Online tuning help.
		/// </summary>
		public static string G5Wizard_OnlineTuning_Help
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help caution.
		/// </summary>
		public static string G5Wizard_OnlineTuning_Help_Caution
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_Help_Caution", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Related parameters
		/// </summary>
		public static string G5Wizard_OnlineTuning_RelatedParameters
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_RelatedParameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State 1
		/// </summary>
		public static string G5Wizard_OnlineTuning_State1
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_State1", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State 2
		/// </summary>
		public static string G5Wizard_OnlineTuning_State2
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_State2", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State 3
		/// </summary>
		public static string G5Wizard_OnlineTuning_State3
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_State3", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State 4
		/// </summary>
		public static string G5Wizard_OnlineTuning_State4
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_State4", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State 5
		/// </summary>
		public static string G5Wizard_OnlineTuning_State5
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_State5", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State error.
		/// </summary>
		public static string G5Wizard_OnlineTuning_StateError
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_StateError", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to State user cancel
		/// </summary>
		public static string G5Wizard_OnlineTuning_StateUserCancel
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_StateUserCancel", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Online tuning title
		/// </summary>
		public static string G5Wizard_OnlineTuning_Title
		{
			get { return ResourceManager.GetString("G5Wizard_OnlineTuning_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Confirmation.
		/// </summary>
		public static string G5Wizard_SummaryPage_Confirmation
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Confirmation", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Continue online
		/// </summary>
		public static string G5Wizard_SummaryPage_ContinueOnline
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_ContinueOnline", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help KN ECT l NCF
		/// </summary>
		public static string G5Wizard_SummaryPage_Help_KN_ECT_L_NCF
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Help_KN_ECT_L_NCF", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help KN ECT l NEX
		/// </summary>
		public static string G5Wizard_SummaryPage_Help_KN_ECT_L_NEX
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Help_KN_ECT_L_NEX", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help KN ECT l USB
		/// </summary>
		public static string G5Wizard_SummaryPage_Help_KN_ECT_L_USB
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Help_KN_ECT_L_USB", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help KT l USB
		/// </summary>
		public static string G5Wizard_SummaryPage_Help_KT_L_USB
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Help_KT_L_USB", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Summary page parameters
		/// </summary>
		public static string G5Wizard_SummaryPage_Parameters
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Parameters", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Summary page result
		/// </summary>
		public static string G5Wizard_SummaryPage_Result
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Result", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Summary page title
		/// </summary>
		public static string G5Wizard_SummaryPage_Title
		{
			get { return ResourceManager.GetString("G5Wizard_SummaryPage_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Encoder
		/// </summary>
		public static string G5Wizard_TestRun_Encoder
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_Encoder", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Test run help.
		/// </summary>
		public static string G5Wizard_TestRun_Help
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_Help", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help caution.
		/// </summary>
		public static string G5Wizard_TestRun_Help_Caution
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_Help_Caution", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Help steps.
		/// </summary>
		public static string G5Wizard_TestRun_HelpSteps
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_HelpSteps", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Test run option
		/// </summary>
		public static string G5Wizard_TestRun_Option
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_Option", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Test run title
		/// </summary>
		public static string G5Wizard_TestRun_Title
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Trouble servo lock
		/// </summary>
		public static string G5Wizard_TestRun_TroubleServoLock
		{
			get { return ResourceManager.GetString("G5Wizard_TestRun_TroubleServoLock", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Start
		/// </summary>
		public static string Generic_Start
		{
			get { return ResourceManager.GetString("Generic_Start", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Compare
		/// </summary>
		public static string ParameterEditorView_Compare
		{
			get { return ResourceManager.GetString("ParameterEditorView_Compare", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The document is in {0} mode and the drive in {1} mode.
		/// </summary>
		public static string ParameterEditorView_CompareWrongMode
		{
			get { return ResourceManager.GetString("ParameterEditorView_CompareWrongMode", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter "%s" was not found.
		/// </summary>
		public static string ParameterEditorView_Dialog_Message_NotFound
		{
			get { return ResourceManager.GetString("ParameterEditorView_Dialog_Message_NotFound", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Dialog
		/// </summary>
		public static string ParameterEditorView_Dialog_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_Dialog_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error title.
		/// </summary>
		public static string ParameterEditorView_Error_Title
		{
			get { return ResourceManager.GetString("ParameterEditorView_Error_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error message transfer from drive failed.
		/// </summary>
		public static string ParameterEditorView_ErrorMessage_TransferFromDriveFailed
		{
			get { return ResourceManager.GetString("ParameterEditorView_ErrorMessage_TransferFromDriveFailed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Error message transfer to drive failed.
		/// </summary>
		public static string ParameterEditorView_ErrorMessage_TransferToDriveFailed
		{
			get { return ResourceManager.GetString("ParameterEditorView_ErrorMessage_TransferToDriveFailed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Export
		/// </summary>
		public static string ParameterEditorView_Export_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_Export_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Found {0} differences.{1}Show them?
		/// </summary>
		public static string ParameterEditorView_FoundDifferences
		{
			get { return ResourceManager.GetString("ParameterEditorView_FoundDifferences", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Import
		/// </summary>
		public static string ParameterEditorView_Import_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_Import_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to XML files (*.xml)|*.xml|All files (*.*)|*.*
		/// </summary>
		public static string ParameterEditorView_ImportExportFilter_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ImportExportFilter_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The file is for {0}, not for {1}.
		/// </summary>
		public static string ParameterEditorView_ImportParameters_DifferentFamily
		{
			get { return ResourceManager.GetString("ParameterEditorView_ImportParameters_DifferentFamily", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Import parameters failed
		/// </summary>
		public static string ParameterEditorView_ImportParameters_Failed
		{
			get { return ResourceManager.GetString("ParameterEditorView_ImportParameters_Failed", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Not found differences
		/// </summary>
		public static string ParameterEditorView_NotFoundDifferences
		{
			get { return ResourceManager.GetString("ParameterEditorView_NotFoundDifferences", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter download action
		/// </summary>
		public static string ParameterEditorView_ParameterDownloadAction_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterDownloadAction_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter download all action
		/// </summary>
		public static string ParameterEditorView_ParameterDownloadAllAction_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterDownloadAllAction_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter export action
		/// </summary>
		public static string ParameterEditorView_ParameterExportAction_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterExportAction_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter reset
		/// </summary>
		public static string ParameterEditorView_ParameterReset_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterReset_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter reset all
		/// </summary>
		public static string ParameterEditorView_ParameterResetAll_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterResetAll_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter upload action
		/// </summary>
		public static string ParameterEditorView_ParameterUploadAction_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterUploadAction_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Parameter upload all action
		/// </summary>
		public static string ParameterEditorView_ParameterUploadAllAction_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ParameterUploadAllAction_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Print
		/// </summary>
		public static string ParameterEditorView_Print_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_Print_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Print preview
		/// </summary>
		public static string ParameterEditorView_PrintPreview_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_PrintPreview_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Print setup
		/// </summary>
		public static string ParameterEditorView_PrintSetup_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_PrintSetup_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to All parameters will be reset to their defaults.\nContinue?
		/// </summary>
		public static string ParameterEditorView_ResetAllQuestion_Text
		{
			get { return ResourceManager.GetString("ParameterEditorView_ResetAllQuestion_Text", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Reset all question title
		/// </summary>
		public static string ParameterEditorView_ResetAllQuestion_Title
		{
			get { return ResourceManager.GetString("ParameterEditorView_ResetAllQuestion_Title", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to Create trace error.
		/// </summary>
		public static string RealTimeTraceManager_CreateTraceError
		{
			get { return ResourceManager.GetString("RealTimeTraceManager_CreateTraceError", resourceCulture); }
		}
	}
}
