/*
 * Holds compile-time string keys for the auto-tune controls: public page identifiers, every one
 * starting with "PageName.", and role codes that are internal to this assembly. The function page
 * keys are built by joining a shared prefix with a suffix. Neither class has state or methods, so
 * the only rule is that callers compare these exact strings.
 */
using System.Windows.Forms;
using Omron.Common.DataModel;

namespace Omron.Controls.AutoTune.Controls
{
    /// <summary>
    /// These are const fields, so their values are copied into any calling assembly at build time,
    /// and changing one means rebuilding those callers.
    /// </summary>
    public static class PagesId
    {
        public const string PageAny = "PageName.All";

        public const string PageAutoTuneModeAutomatic = "PageName.TuneModeAutomatic";
        public const string PageAutoTuneModeManual = "PageName.TuneModeManual";
        public const string PageBasicGains = "PageName.BasicGains";
        public const string PageBasicTuneResults = "PageName.BasicTuneResults";
        public const string PageBehaviorConfiguration = "PageName.BehaviorConfiguration";
        public const string PageDataTrace = "PageName.DataTrace";
        public const string PageFFT = "PageName.FFT";
        public const string PageFinish = "PageName.Finish";
        public const string PageFinishSimple = "PageName.FinishSimple";

        /// <summary>
        /// PageFunction ends with a dot and is only a prefix, not a full key. For example,
        /// PageFunctionFriction becomes "PageName.Function.FrictionAndGravity", and because the
        /// joining happens at compile time, the results are still constants usable in switch cases.
        /// </summary>
        public const string PageFunction = "PageName.Function.";
        public const string PageFunctionExternalDisturbance = PageFunction + "ReduceExternalDisturbance";
        public const string PageFunctionFriction = PageFunction + "FrictionAndGravity";
        /// <summary>
        /// This key has no dot after "Function", so a StartsWith(PageFunction) test does not match
        /// it.
        /// </summary>
        public const string PageFunctionList = "PageName.FunctionList";
        public const string PageFunctionLoadVibration = PageFunction + "ReaduceLoadVibration";
        public const string PageFunctionPositionCommand = PageFunction + "PositionCommand";
        public const string PageFunctionResonance = PageFunction + "EliminateResonance";
        public const string PageFunctionFollowigError = PageFunction + "ReduceFE";
        public const string PageFunctionTwoGains = PageFunction + "TwoGains";

        public const string PageInertia = "PageName.Inertia";
        public const string PageInertiaEstimation = "PageName.InertiaEstimation";
        public const string PageMechanicalSelection = "PageName.MechanicalSelection";
        public const string PageMonitoring = "PageName.Monitoring";
        public const string PageRigidityJudgment = "PageName.RigidityJudgment";
        public const string PageTuningConfiguration = "PageName.TuningConfiguration";
        /// <summary>
        /// The stored value, not the member name, is what gets compared, and here the two differ
        /// ("TuningMonitoringSimple"), as they do for PageTuningType.
        /// </summary>
        public const string PageTuningMonitoring = "PageName.TuningMonitoringSimple";
        public const string PageTuningType = "PageName.RealTimeTune";
    }

    /// <summary>
    /// These role codes share no single prefix: most start with "TUNE_", but others start with
    /// "ATUNE" or "AUTO".
    /// </summary>
    internal static class TuneRoles
    {
        public const string RoleATune = "ATUNE";
        public const string RoleBasicGain = "TUNE_BASIC_GAIN";
        public const string RoleBasicResults = "TUNE_BR";
        public const string RoleDisturbance = "TUNE_DISTURBANCE";
        public const string RoleFilterPosition = "TUNE_FILTER_POS";
        public const string RoleFollowingError = "TUNE_FE";
        public const string RoleFriction = "TUNE_FRICTION";
        public const string RoleGainSwitch = "TUNE_2G";
        public const string RoleGearRatio = "TUNE_GEAR_RATIO";
        public const string RoleInertia = "TUNE_INERTIA";
        public const string RoleInertiaEstimation = "TUNE_IE";
        public const string RoleResonance = "TUNE_RESONANCE";
        public const string RoleTuneAutoConf = "AUTO_CONF";
        public const string RoleTuneCmdSetting = "ATUNE_CMD_SETTING";
        public const string RoleTuneCustom = "TUNE_CUSTOM";
        public const string RoleTuneGraph = "TUNE_GRAPH";
        /// <summary>
        /// "AUTOTUNESTATUSMON" and "AUTOTUNESTATUS0" share a stem, so a prefix test on that stem
        /// matches both.
        /// </summary>
        public const string RoleTuneMonitoring = "AUTOTUNESTATUSMON";
        public const string RoleTuneMonitorTrialNo = "AUTOTUNESTATUS0";
        public const string RoleVibration = "TUNE_VIBRATION";
    }
}
