using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by the Function Communication Managers.
    /// This interface along with <see cref="ICommProvider"/>
    /// allows the <see cref="IDevice"/> to use functionality that can be 
    /// provided directly by the hardware.
	/// </summary>
	public interface IFunctionCommunicationManager
	{

		/// <summary>
		/// Starts drive and document programs.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops drive and document programs.
		/// </summary>
		void Stop();

		/// <summary>
		/// Starts drive and document programs trace.
		/// </summary>
		void StartTrace();

		/// <summary>
		/// Stops drive and document programs trace.
		/// </summary>
		void StopTrace();


		/// <summary>
		/// Uploads the drive program from the drive.
		/// </summary>
		byte[] Upload();

		/// <summary>
		/// Downloads drive program to the drive.
		/// </summary>
		/// <param name="code">Drive code.</param>
		void Download(byte[] code);

		/// <summary>
		/// Compares drive program loaded in application against the one that is loaded in the drive.
		/// </summary>
		/// <returns><see cref="ProgramsComparisonResult"/></returns>
		ProgramsComparisonResult Compare();

		/// <summary>
		/// Verify if the drive supports DP.
		/// </summary>
		/// <returns>True if the drive supports DP.</returns>
		bool HasDriveProgram();

		/// <summary>
		/// Verify if the drive supports DOC.
		/// </summary>
		/// <returns>True if the drive supports DOC.</returns>
		bool HasDocumentProgram();

		/// <summary>
		/// Verify if the drive supports Run Monitoring.
		/// </summary>
		/// <returns>True if the drive supports Run Monitoring.</returns>
		bool SupportsRunMonitoring();

		/// <summary>
		/// Verifies if the program is running in the drive.
		/// </summary>
		/// <returns>True if the program is running, False otherwise.</returns>
		bool IsProgramRunning();

		/// <summary>
		/// Verifies if the drive needs to cycle power to be able to clear the program. <br/>
		/// This method only returns True if DP is supported.
		/// </summary>
		/// <returns>True if power cycling is needed to clear program.</returns>
		bool NeedsPowerCycleWhenClearingProgram();

		/// <summary>
		/// Get the FB Bytecode from the drive.
		/// </summary>
		byte[] GetFBBytecode();

		/// <summary>
		/// Sets the specified bytecode as the FB Bytecode in the drive.
		/// </summary>
		/// <param name="code">Bytecode to be set.</param>
		void SetFBBytecode(byte[] code);

		/// <summary>
		/// Updates CX position annotations on current Drive Program after download or upload.
		/// </summary>
		void RepaintWorkspace(ICAModule module);

		/// <summary>
		/// Updates CX position annotations on current Drive Program after download or upload.
		/// </summary>
		void RepaintWorkspace(int compilationUnit);

        /// <summary>
        /// Determines if the device has a password set
        /// </summary>
        /// <returns>true if the device has a password set, false otherwise</returns>
        bool HasDevicePassword();

        /// <summary>
        /// Sets a password to the device if it doesn't have one already
        /// </summary>
        /// <param name="devicePassword">The new device password</param>
        /// <returns>true if the password was set, false otherwise</returns>
        bool SetDevicePassword(string devicePassword);
        
        /// <summary>
        /// Clears the device's password
        /// </summary>
        /// <param name="devicePassword">The current device password</param>
        /// <returns>True if the password was cleared, false otherwise</returns>
        bool ClearDevicePassword(string devicePassword);
    }
}
