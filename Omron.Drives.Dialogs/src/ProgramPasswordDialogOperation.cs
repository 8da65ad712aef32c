namespace Omron.Drives.Dialogs
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Omron.Common.CXDrive.Resources;
    using Omron.Common.DataModel;
    using Omron.Controls;
    using Omron.Drives;

    /// <summary>
    /// Indicates if the protection has been enabled for particular operations.
    /// </summary>
    public enum ProgramPasswordDialogOperation
    {
        /// <summary>
        /// Set when Ok is not selected or the default valuse is being verified with the drive.
        /// </summary>
        NotSet,

        /// <summary>
        /// Indicates that the Open Document Protection has been enabled for operation(s).
        /// </summary>
        OpenDocument,

        /// <summary>
        /// Indicates that the Upload Protection has been enabled for operation(s).
        /// </summary>
        Upload,

        /// <summary>
        /// Indicates that the Download Protection has been enabled for operation(s).
        /// </summary>
        Download,

        /// <summary>
        /// Indicates that the Data Initialization Protection has been enabled for operation(s).
        /// </summary>
        Initialize,

        /// <summary>
        /// Indicates that the Drive Setting specified Protection has been enabled for operation(s).
        /// </summary>
        AccessCode,

        /// <summary>
        /// Indicates that the Restricted Drive Setting specified Protection has been enabled for operation(s).
        /// </summary>
        Restricted,

        /// <summary>
        /// Asks for the program password kept in the document.
        /// </summary>
        ConfirmPasswordInDocument,

        /// <summary>
        /// Asks for the program password kept in the drive.
        /// </summary>
        ConfirmPasswordInDevice,

        /// <summary>
        /// Asks for the drive's access code.
        /// </summary>
        ConfirmAccessCode,

        /// <summary>
        /// Asks for the drive's program password so that it can be cleared.
        /// </summary>
        ClearDevice,
    }
}
