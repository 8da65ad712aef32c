/*
 * Describes a wizard page: Initialize hands it the auto-tune manager, and the other methods notify
 * it of online-state changes, changed or monitored parameter collections, and loading or saving
 * its settings through a string-keyed dictionary.
 */
using Omron.Common.DataModel;
using System.Collections.Generic;
using System.ComponentModel;
namespace Omron.Controls.AutoTune.Controls
{
    public interface IPage
    {
        string Caption { get; }

        /// <summary>
        /// These attributes list Id under the Wizard category in a property grid.
        /// </summary>
        [Category("Wizard")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        string Id { get; set; }

        void Initialize(ICAAutoTuneManager autoTuneManager);

        void OnOnlineChanged(bool online);

        void OnParameterChanged(ICollection<ICAParameter> pars);

        void OnParameterMonitorChanged(ICollection<ICAParameter> pars);

        void OnSettingsLoad(IDictionary<string, object> props);

        void OnSettingsSave(IDictionary<string, object> props);
    }
}
