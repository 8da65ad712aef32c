namespace Omron.Drives.Core
{
#region Using Directives

using Omron.Common.DataModel;
using Omron.Drives.Scripting;

#endregion Using Directives

    /// <summary>
    /// The core parameter manager.
    /// </summary>
    internal interface ICoreParameterManager : IParameterManager, ICAParameterManager, IScriptManager
    {
        /// <summary>
        /// Raises the parameter changed event.
        /// </summary>
        /// <param name="par">The parameter.</param>
        void RaiseParameterChanged(ICAParameter par);
    }
}
