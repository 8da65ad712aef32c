namespace Omron.Controls.MotorSetup
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using Omron.Common.DataModel;
    using Omron.Common.Resources;
    using Omron.Controls.PE4NET;

    /// <summary>
    /// Utility methods to be used by the parameter verify wizard.
    /// </summary>
    internal class ParameterEditorUtilities
    {
        /// <summary>
        /// Instance of the parameter manager to be used by the verify editor
        /// </summary>
        private ICAParameterManager parameterManager;

        /// <summary>
        /// Instance of the device to be used by the verify editor
        /// </summary>
        private ICADevice device;

        /// <summary>
        /// The application type.
        /// </summary>
        private readonly ApplicationType applicationType;

        /// <summary>
        /// Initializes a new instance of the ParameterEditorUtilities class.
        /// </summary>
        /// <param name="device">The device that the parameter verify wizard is being run against.</param>
        /// <param name="applicationType">Application type.</param>
        public ParameterEditorUtilities(ICADevice device, ApplicationType applicationType)
        {
            // The device must not be null; the next line dereferences it.
            this.device = device;
            this.parameterManager = device.ParameterManager;
            this.applicationType = applicationType;
        }

        /// <summary>
        /// Initialize the provided PEControl.
        /// </summary>
        /// <param name="gridParams">Parameter editor control.</param>
        public void InitParamEdit(PEControl gridParams)
        {
            // Categories are off and all are expanded, which shows the parameters as one flat
            // list.
            gridParams.UseCategories = false;
            gridParams.ExpandAllCategories = true;
            gridParams.SplitterFixed = false;

            // Not the best place to do it, but since there is no connect / disconnect event
            // in the UI part, this is done once only anyway
            // Make sure there is an Export menu, since we do not want to use the clipboard
            if (gridParams.GetPopupMenuItem("Parameter.Export") == null)
            {
                gridParams.AddPopupMenuItem("Parameter.Export", Resources.Controls_MotorSetup_ParameterEditor_ExportAction, true);
            }

            // Removing both handlers before adding them keeps one subscription each when this is
            // called again on the same grid.
            gridParams.PopupMenuItemClicked -= this.GridParams_PopupMenuItemClicked;
            gridParams.PopupMenuShowing -= GridParams_PopupMenuShowing;
            gridParams.PopupMenuItemClicked += this.GridParams_PopupMenuItemClicked;
            gridParams.PopupMenuShowing += GridParams_PopupMenuShowing;
            gridParams.ShowUnitColumn = true;

            if (device != null && device.Connection != null)
            {
                // Assumes a connected device has Firmware and Model set; either being null throws.
                ICADeviceModel model = device.Connection.Firmware.Model;

                // The OD column is shown for USB or Ethernet/CIP connections, or for a model whose
                // caption ends in "ECT-L".
                gridParams.ShowODColumn = device.Connection.Type == ProtocolType.Usb || device.Connection.Type == ProtocolType.Ethernet || device.Connection.Type == ProtocolType.EthernetCip || model.Caption.EndsWith("ECT-L");
            }

            gridParams.ShowMoreInfoColumn = false;
        }

        /// <summary>
        /// Execute the Parameter Editor actions
        /// </summary>
        /// <param name="parameterEditorControl">Parameter editor control.</param>
        /// <param name="id">'id' of the clicked button or menu action.</param>
        public void ExecutePEditorAction(PEControl parameterEditorControl, string id)
        {
            if (parameterEditorControl == null)
            {
                return;
            }

            // Created for every action, not only Export, and always disposed in the outer finally.
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = Resources.Controls_MotorSetup_ParameterEditor_ExportFilter
            };

            try
            {
                switch (id)
                {
                    case "Parameter.Export":
                        // Cancelling the dialog leaves silently; the return still runs the outer
                        // finally that disposes the dialog.
                        if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }

                        if (string.IsNullOrEmpty(sfd.FileName))
                        {
                            return;
                        }

                        try
                        {
                            // FileMode.Create overwrites an existing file. FileShare.Read lets
                            // other readers open the file while the export writes it.
                            using (FileStream stream = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                            {
                                // FilterIndex is one-based and must match the order of entries in
                                // the ExportFilter resource: spreadsheet, PDF, then HTML. Any
                                // other index leaves an empty file.
                                switch (sfd.FilterIndex)
                                {
                                    case 1:
                                        parameterEditorControl.ExportToXls(stream);
                                        break;
                                    case 2:
                                        parameterEditorControl.ExportToPdf(stream);
                                        break;
                                    case 3:
                                        parameterEditorControl.ExportToHtml(stream);
                                        break;
                                }
                            }
                        }
                        catch (IOException)
                        {
                            this.device.Messages.Show(ApplicationCaption.GetApplicationCaption(this.applicationType), Resources.Controls_MotorSetup_ParameterEditor_ExportError, CAMessageBoxButtons.OK, CAMessageBoxIcon.Error);
                        }

                        break;
                    case "Edit.Copy":
                        parameterEditorControl.Copy();
                        break;
                    case "Edit.Paste":
                        parameterEditorControl.Paste();
                        break;
                    case "File.Print":
                        parameterEditorControl.Print();
                        break;
                    case "File.PrintPreview":
                        parameterEditorControl.ShowPrintPreview();
                        break;
                    case "File.PrintSetup":
                        parameterEditorControl.ShowPrintSetup();
                        break;
                    case "Parameter.Upload":
                    {
                        // With no parameter manager the grid is only refreshed. An empty selection
                        // still calls the manager with an empty index array.
                        if (parameterManager != null)
                        {
                            List<string> parametersToUpload = new List<string>();
                            foreach (ICAParameter parameter in parameterEditorControl.SelectedParameters)
                            {
                                parametersToUpload.Add(parameter.Index);
                            }

                            parameterManager.UploadParameter(parametersToUpload.ToArray(), null);
                        }

                        parameterEditorControl.Refresh();
                        break;
                    }

                    case "Parameter.Download":
                    {
                        if (parameterManager != null)
                        {
                            List<string> parametersToDownload = new List<string>();
                            foreach (ICAParameter parameter in parameterEditorControl.SelectedParameters)
                            {
                                parametersToDownload.Add(parameter.Index);
                            }

                            parameterManager.DownloadParameter(parametersToDownload.ToArray(), null);
                        }

                        parameterEditorControl.Refresh();
                        break;
                    }

                    case "Parameter.Reset":
                    {
                        if (parameterManager != null)
                        {
                            List<string> parametersToReset = new List<string>();
                            foreach (ICAParameter parameter in parameterEditorControl.SelectedParameters)
                            {
                                parametersToReset.Add(parameter.Index);
                            }

                            try
                            {
                                // Reset-selection mode is turned on only around this call, and the
                                // finally restores it even if the reset throws.
                                parameterManager.ResetSelectionMode = true;

                                parameterManager.ResetParameter(parametersToReset.ToArray(), null, false);
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                parameterManager.ResetSelectionMode = false;
                            }
                        }

                        parameterEditorControl.Refresh();
                        break;
                    }
                }
            }
            catch (CAException)
            {
                return;
            }
            finally
            {
                sfd.Dispose();
            }
        }

        /// <summary>
        /// Since some parameters are not editable, there is
        /// need to make them visible. This is done by wrapping
        /// existing <see cref="ICAParameter"/> instance in
        /// instance of <see cref="VisibleParameter"/>.
        /// </summary>
        /// <param name="parameters">The parameters to be made visible.</param>
        /// <returns>Collection of parameters.</returns>
        public ICollection<ICAParameter> MakeParametersVisible(ICollection<ICAParameter> parameters)
        {
            // Each wrapper is new, so the returned list holds no original instance; a null
            // collection throws here.
            List<ICAParameter> result = new List<ICAParameter>(parameters.Count);
            foreach (ICAParameter param in parameters)
            {
                ICAParameter extParam = new VisibleParameter(param);
                result.Add(extParam);
            }

            return result;
        }

        /// <summary>
        /// Handle the PopupMenuShowing of the parameter editor.
        /// </summary>
        /// <param name="sender">The parameter editor.</param>
        /// <param name="e">The event args.</param>
        private static void GridParams_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            PEControl pe = sender as PEControl;
        }

        /// <summary>
        /// Execute clicked action on the PE
        /// </summary>
        /// <param name="sender">The parameter editor</param>
        /// <param name="e">The event args</param>
        private void GridParams_PopupMenuItemClicked(object sender, PopupMenuItemEventArgs e)
        {
            PEControl pe = sender as PEControl;
            if (pe == null)
            {
                return;
            }

            string action = e.PopupMenuItem.Id;
            // Grid menu ids are mapped to the shared action ids. "Edit.Undo" has no case in
            // ExecutePEditorAction, so it does nothing there.
            if (action == "PopupMenuItemUndo")
            {
                action = "Edit.Undo";
            }

            if (action == "PopupMenuItemReset")
            {
                action = "Parameter.Reset";
            }

            this.ExecutePEditorAction(pe, action);
        }
    }
}
