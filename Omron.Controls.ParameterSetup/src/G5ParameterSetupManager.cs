using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;



using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.BaseWizard;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// This class controls the complete parameter setup wizard for G5 drive
    /// </summary>
    public class G5ParameterSetupManager : ParameterSetupManager
    {
        /// <summary>
        /// Reference to the BaseWizard.
        /// </summary>
        private BaseWizard.BaseWizard baseWizard;

        /// <summary>
        /// Contains the wizard steps
        /// </summary>
        private List<BaseWizardStep> steps = new List<BaseWizardStep>(
            new BaseWizardStep[]
                {
                    new BaseWizardStep(G5ParameterSetupGroupsId.GroupParameterSetup, "BasicSettingsPage"),
                    new BaseWizardStep(G5ParameterSetupGroupsId.GroupParameterSetup, "RotationSettingsPage"),
                    new BaseWizardStep(G5ParameterSetupGroupsId.GroupParameterSetup, "InputSignalSettingsPage"),
                    new BaseWizardStep(G5ParameterSetupGroupsId.GroupParameterSetup, "OutputSignalSettingsPage"),
                    new BaseWizardStep(G5ParameterSetupGroupsId.GroupParameterSetup, "FinishPage"),
                });

        /// <summary>
        /// Gets the IDriveModel object associated to the manager.
        /// </summary>
        /// <value>
        /// The IDriveModel.
        /// </value>
        public IDriveModel DriveModel { get; private set; }

        /// <summary>
        /// Gets the culture info formatted based on LanguageProperty converted value.
        /// </summary>
        /// <value>
        /// The current culture.
        /// </value>
        public CultureInfo CurrentCulture { get; private set; }

        /// <summary>
        /// Gets the language identifier.
        /// </summary>
        /// <value>
        /// The language identifier.
        /// </value>
        public int LanguageId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="G5ParameterSetupManager"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="baseWizard">The base wizard to use with ParameterSetupWizard.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="zoneId">The zone identifier.</param>
        /// <exception cref="System.ArgumentNullException">
        /// device
        /// or
        /// baseWizard
        /// </exception>
        /// <exception cref="System.InvalidOperationException">Failed to create IDriveModel object.</exception>
        public G5ParameterSetupManager(ICADevice device, BaseWizard.BaseWizard baseWizard, int languageId, int zoneId)
            : base(device)
        {
            // The base constructor has already stored the device by the time these checks run.
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            if (baseWizard == null)
            {
                throw new ArgumentNullException("baseWizard");
            }

            this.baseWizard = baseWizard;

            // Unknown language identifiers fall back to English, so this never fails for
            // out-of-range values.
            this.CurrentCulture = ConvertLanguageIdToCultureInfo(languageId);
            this.LanguageId = languageId;

            // Sets the shared resource culture for every StringResources lookup in the process,
            // not just for this manager. It is set before the drive model is created so that the
            // model's construction sees the chosen language.
            StringResources.Culture = CurrentCulture;

            // Returns null for a null device or an unrecognised model caption; the constructor
            // rejects both outcomes, so DriveModel is never null after construction.
            this.DriveModel = DriveModelFactory.CreateDriveModel(device, this.CurrentCulture, zoneId);

            if (this.DriveModel == null)
            {
                throw new InvalidOperationException("Failed to create IDriveModel object.");
            }
        }

        /// <summary>
        /// Gets the wizard steps.
        /// </summary>
        public override ICollection<BaseWizardStep> WizardSteps
        {
            // Returns the live list, so callers can change the step order or contents.
            get
            {
                return this.steps;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            //Do nothing
        }

        /// <summary>
        /// Force Upload, upload all parameters from web-server regarding configured language.
        /// (used to update motion tuning parameter definitions)
        /// </summary>
        public override void ForceParametersUpload()
        {
            this.DriveModel.ForceParametersUpload(false);
        }

        /// <summary>
        /// Forces the parameters download.
        /// (used to download modified BasicSettingsPage default parameters)
        /// </summary>
        public override void ForceParametersDownload()
        {
            this.DriveModel.ForceParametersDownload();
        }

        /// <summary>
        /// Starts the monitoring.
        /// </summary>
        public override void StartMonitoring()
        {
            this.DriveModel.StartMonitoring();
        }

        /// <summary>
        /// Stops the monitoring.
        /// </summary>
        public override void StopMonitoring()
        {
            this.DriveModel.StopMonitoring();
        }

        /// <summary>
        /// Finishes the wizard situation.
        /// </summary>
        public void FinishWizard()
        {
            // The constructor rejects a null wizard, so this check only matters if the field is
            // changed later.
            if (this.baseWizard != null)
            {
                this.baseWizard.FinishWizard();
            }
        }

        /// <summary>
        /// Called when [online status changed].
        /// </summary>
        /// <param name="isOnline">if set to <c>true</c> [is online].</param>
        public void OnOnlineStatusChanged(bool isOnline)
        {
            IBaseWizardPage page;

            // A page is only notified once the wizard has created and registered it; missing pages
            // are skipped silently. InputSignalSettingsPage and OutputSignalSettingsPage are never
            // notified.
            if (this.TryGetWizardPage("BasicSettingsPage", out page))
            {
                // "as" yields null if the page registered under this identifier is of another
                // type, and the next line would then throw a NullReferenceException.
                var basicSettingsPage = page as BasicSettingsPage;

                basicSettingsPage.ViewModel.OnOnlineStatusChanged(isOnline);
            }

            IBaseWizardPage rotationSettingsPage;

            if (this.TryGetWizardPage("RotationSettingsPage", out rotationSettingsPage))
            {
                var rotationSettingsPageCast = rotationSettingsPage as RotationSettingsPage;

                rotationSettingsPageCast.ViewModel.OnOnlineStatusChanged(isOnline);
            }

            IBaseWizardPage finishPage;
            if (this.TryGetWizardPage("FinishPage", out finishPage))
            {
                var finishPageCast = finishPage as FinishPage;

                //Notify FinishPage for online status changed to update its visual states
                finishPageCast.ViewModel.OnOnlineStatusChanged(isOnline);
            }
        }

        /// <summary>
        /// Called when [parameter monitor changed]. Notifies the rotation settings page about the latest parameters.
        /// </summary>
        /// <param name="pars">The paratemers.</param>
        public void OnParameterMonitorChanged(ICollection<ICAParameter> pars)
        {
            IBaseWizardPage page;
            // Only the rotation page receives monitored parameters; other pages are not notified.
            if (this.TryGetWizardPage("RotationSettingsPage", out page))
            {
                var rotationSettingsPageCast = page as RotationSettingsPage;

                rotationSettingsPageCast.ViewModel.OnParameterMonitorChanged(pars);
            }
        }

        /// <summary>
        /// Looks up a page by its identifier in the wizard's page dictionary. Returns false, with a
        /// null page, for an empty identifier, a missing wizard or an unregistered page.
        /// </summary>
        private bool TryGetWizardPage(string pageId, out IBaseWizardPage baseWizardPage)
        {
            bool result = false;
            baseWizardPage = null;
            if (!string.IsNullOrEmpty(pageId) && this.baseWizard != null)
            {
                result = this.baseWizard.Pages.TryGetValue(pageId, out baseWizardPage);
            }

            return result;
        }

        /// <summary>
        /// Maps the numeric language identifier to a neutral culture, for example 3 gives "de". Any
        /// value outside 0 to 7, including negatives, gives English.
        /// </summary>
        private CultureInfo ConvertLanguageIdToCultureInfo(int languageId)
        {
            switch (languageId)
            {
                case 0: //English
                    return new CultureInfo("en");
                case 1: //French
                    return new CultureInfo("fr");
                case 2: //Spanish
                    return new CultureInfo("es");
                case 3: //German
                    return new CultureInfo("de");
                case 4: //Italian
                    return new CultureInfo("it");
                case 5: //Japanese
                    return new CultureInfo("ja");
                case 6: //Russian
                    return new CultureInfo("ru");
                case 7: //Turkish
                    return new CultureInfo("tr");

                default://other
                    return new CultureInfo("en");
            }
        }
    }
}
