// Namespaces the motor setup views import but read nothing from.
namespace Omron.Common.Foundation.Diagnostics { }
namespace Omron.Common.Foundation.Logging { }
namespace Omron.Common.Interop { }
namespace Omron.Common.UI { }
namespace Omron.Drives.AutoTuning { }
namespace Omron.Drives.DataModel.Compatibility { }
namespace Omron.Drives.DataModel.Dialogs { }
namespace Omron.Drives.DataModel.MotorDiagnostics { }
namespace Omron.Drives.DataModel.Settings { }
namespace Omron.Drives.Framework.Compare { }
namespace Omron.Drives.Views.Framework { }
namespace OmronDrives.Resources.Common { }
