namespace Omron.Drives.Comm.ErrorManaging
{
   /// <summary>
   /// Base error manager class that all managers must inherit.
   /// </summary>
   public abstract class BaseErrorManager : IErrorManager
   {
      /// <summary>
      /// Gets or sets the logger.
      /// </summary>
      /// <value>
      /// The logger.
      /// </value>
      public Common.DataModel.ICALogger Logger { get; set; }

      /// <summary>
      /// Gets or sets the device details.
      /// </summary>
      /// <value>
      /// The device details.
      /// </value>
      public string DeviceDetails { get; set; }

      /// <summary>
      /// Checks the error.
      /// </summary>
      /// <param name="response">The response.</param>
      public virtual void CheckError(object response)
      {
         // The one-argument form checks alarms and option-board errors, ignoring neither; every
         // shown subclass overrides it the same way.
         CheckError(response, false, false);
      }

      /// <summary>
      /// Checks the error.
      /// </summary>
      /// <param name="response">The response.</param>
      /// <param name="ignoreAlarms">if set to <c>true</c> [ignore alarms].</param>
      /// <param name="ignoreOptionBoardErrors">If set to <c>true</c> ignore option board errors.</param>
      public abstract void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors);
   }
}
