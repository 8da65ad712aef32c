/*
 * Reads and downloads many parameters in blocks of up to eight through the device's CommManagerG,
 * while a single index is passed on to the base ParameterManager unchanged. Both paths first
 * filter the requested indexes into a list, work out the block count, and then handle one block
 * per loop pass while the communication manager reports online. During the operation the device's
 * ConnectionState is set to Monitor, and it is restored afterwards. A read also forces
 * SerializeMode and AllowOutOfRange on, collects the parameters whose DriveValue changed, and
 * raises one change event at the end. A download sorts by DownloadOrder, gathers the indexes that
 * need a restart for a message, and commits the values once all blocks are done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;
using Omron.Common.Resources;
using System.Globalization;

namespace Omron.Drives.Core
{
  /// <summary>
  /// Provides OMRON-specific parameter management functions.
  /// </summary>
  public class ParameterManagerG : ParameterManager
  {
    /// <summary>
    /// Number of parameters sent in one CommManagerG call; it sets both the Skip/Take slicing and
    /// CalculateNumberBlocks.
    /// </summary>
    const int MaximumBlockSize = 8;

    /// <summary>
    /// Creates a new instance of <see cref="ParameterManagerG"/> class.
    /// </summary>
    /// <param name="dev">Device object to which it is applicable.</param>
    public ParameterManagerG(ICoreDevice dev)
      : base(dev)
    {
    }

    /// <summary>
    /// Reads one or multiple parameters and assigns the value read into the parameter DriveValue.
    /// </summary>
    protected override void ReadParameter(string[] indexNames, ICAProgressMonitor monitor, bool synchronizeValue)
    {
      if (indexNames == null)
        throw new ArgumentNullException("indexNames", "Argument 'indexNames' cannot be null.");

      // A single index skips all of the block handling below, including the monitor task and the
      // state and flag changes.
      if (indexNames.Length == 1)
      {
        base.ReadParameter(indexNames, monitor, synchronizeValue);
        return;
      }

      if (monitor != null)
        monitor.BeginTask("Read Parameters", indexNames.Length);

      bool canceled = false;
      ConnectionType oldConnectionState = Device.ConnectionState;
      // From here on every exit has to restore this state: the normal end does so, and so does the
      // unexpected-exception path when a monitor is given.
      Device.ConnectionState = ConnectionType.Monitor; // Disable Storyboarding in monitor mode.

      DateTime start = DateTime.Now;
      int numParamsRead = 0;
      // Both flags are saved so they can be put back after the loop, or before the rethrow in the
      // unexpected-exception path.
      bool oldSerMode = this.SerializeMode;
      this.SerializeMode = true;
      bool oldOutOfRange = this.AllowOutOfRange;
      this.AllowOutOfRange = true;
      ICollection<ICAParameter> changedParameters = new List<ICAParameter>();

      List<Parameter> uploadList = new List<Parameter>();
      // Empty, unknown, non-uploadable and non-Regular indexes are dropped here without a warning,
      // so uploadList may be empty.
      this.SetParametersRead(indexNames, ref uploadList);
      IEnumerable<Parameter> pblock = null;
      // An empty list still gives one block, so ReadParameters is called once with an empty list.
      int numBlocks = CalculateNumberBlocks(uploadList.Count);

      for (int blockNum = 0; blockNum < numBlocks; blockNum++)
      {
        if (monitor != null)
          monitor.Subtask(string.Format(CultureInfo.InvariantCulture, "Reading block {0}", blockNum));

        // Going offline stops the loop, but the flags are still restored and the change event is
        // still raised for the blocks already read.
        if (!((this.Device.CommManager as CommManagerG).IsOnline))
        {
          break;
        }

        try
        {
          // For example, with 20 parameters, blocks 0, 1 and 2 take list positions 0-7, 8-15 and
          // 16-19.
          pblock = uploadList.Skip(MaximumBlockSize * blockNum).Take(MaximumBlockSize);

          // ToList takes a snapshot before the read overwrites DriveValue; pblock itself is lazy,
          // so each later ToList evaluates the same slice again.
          IEnumerable<double> oldDriveValues = pblock.Select(p => p.DriveValue).ToList();

          (this.Device.CommManager as CommManagerG).ReadParameters(pblock.ToList());

          if (synchronizeValue)
          {
            pblock.ToList().ForEach(p => p.CurrentValue = p.DriveValue);
          }

          // The snapshot and the block are enumerated in the same order, so moving the enumerator
          // once per parameter pairs each parameter with its previous DriveValue.
          var x = oldDriveValues.GetEnumerator();
          pblock.ToList().ForEach(p =>
            {
              x.MoveNext();

              if (p.DriveValue != (double)x.Current)
              {
                changedParameters.Add((ICAParameter)p);
              }
            });
        }
        catch (OptionBoardException e)
        {
          this.Device.Logger.LogError("ParameterManager", "Error reading parameter block ", e);
          RaiseParameterError("Error reading parameter block");
        }
        catch (CommProviderException e)
        {
          this.Device.Logger.LogError("ParameterManager", "Error reading parameter block", e);
          RaiseParameterError("Error reading parameter block");
        }
        catch (Exception e)
        {
          // With no monitor, an unexpected exception is logged and reported, and the loop goes on
          // to the next block.
          this.Device.Logger.LogError("ParameterManager", "Error reading parameter block", e);
          // With a monitor, the method ends the task, restores state and rethrows, so no change
          // event is raised.
          if (monitor != null)
          {
            monitor.EndTask();
            this.SerializeMode = oldSerMode;
            this.AllowOutOfRange = oldOutOfRange;
            this.Device.ConnectionState = oldConnectionState;
            RaiseParameterError(e.Message);
            throw e;
          }
          else
          {
            RaiseParameterError(e.Message);
          }
        }

        // pblock is assigned first inside the try, so a block whose read failed is still counted.
        numParamsRead += pblock.Count();

        if (monitor != null)
        {
          monitor.Worked(pblock.Count());

          // Cancellation is only checked after a whole block has finished.
          if (monitor.Canceled)
          {
            canceled = true;
            break;
          }
        }
      }

      this.SerializeMode = oldSerMode;
      this.AllowOutOfRange = oldOutOfRange;

      if (!canceled)
      {
        Trace.WriteLine(string.Concat("Read ", numParamsRead, " Parameters in ", DateTime.Now.Subtract(start).TotalMilliseconds, " ms"));
      }
      else
      {
        Trace.TraceInformation("Read Parameters canceled.");
      }

      if (monitor != null)
        monitor.EndTask();

      Device.ConnectionState = oldConnectionState; // restore previous state
      // This is raised even after a cancel or an offline stop, and holds only the parameters
      // changed in the blocks read so far; the list may be empty.
      RaiseParameterChanged(changedParameters);
    }

    /// <summary>
    /// Downloads downloadable parameters to the device in blocks and saves them permanently.
    /// </summary>
    public override void DownloadParameter(string[] indexNames, ICAProgressMonitor monitor, bool notifyRestartPower)
    {
      if (indexNames == null)
        throw new ArgumentNullException("indexNames", "Argument 'indexNames' cannot be null.");

      if (indexNames.Length == 1)
      {
        base.DownloadParameter(indexNames, monitor, notifyRestartPower);
        return;
      }

      bool canceled = false;

      bool commissioningNeeded = false;
      bool restartNeded = false;
      ConnectionType oldConnectionState = Device.ConnectionState;
      // This is restored at the end and in the unexpected-exception path before the rethrow.
      Device.ConnectionState = ConnectionType.Monitor; // Disable Storyboarding in monitor mode.
      List<Parameter> downloadList = new List<Parameter>();
      StringBuilder restText = new StringBuilder(Omron.Common.Resources.Resources.Core_NotifyRestartText + "  ");
      int count = 0;
      this.SetParametersWrite(indexNames, ref downloadList);

      if (monitor != null)
        monitor.BeginTask("Write Parameters", downloadList.Count);
      // Sorting happens before slicing, so the write order across blocks follows DownloadOrder:
      // orders 3, 1, 2 are written as 1, 2, 3.
      downloadList.Sort((par1, par2) => par1.DownloadOrder - par2.DownloadOrder);
      int numBlocks = CalculateNumberBlocks(downloadList.Count);
      IEnumerable<Parameter> pblock = null;
      DateTime start = DateTime.Now;

      for (int blockNum = 0; blockNum < numBlocks; blockNum++)
      {
        if (monitor != null)
          monitor.Subtask(string.Format(CultureInfo.InvariantCulture, "Writing block {0}", blockNum));

        if (!((this.Device.CommManager as CommManagerG).IsOnline))
        {
          break;
        }

        try
        {
          pblock = downloadList.Skip(MaximumBlockSize * blockNum).Take(MaximumBlockSize);
          
          (this.Device.CommManager as CommManagerG).WriteParameters(pblock.ToList());

          // This runs only when WriteParameters did not throw, so indexes from failed blocks are
          // never listed.
          var restart = pblock.Where(par => par.NeedsRestart);

          foreach (Parameter iparam in restart.ToList())
          {
            if (restartNeded)
              restText.Append(", ");

            ////max 7 params showed per line 
            if (count++ % 7 == 0)
            {
              // The count is tested before it is incremented, so a new line starts before the 1st,
              // 8th and 15th index, giving seven indexes per line.
              restText.AppendLine();
              restText.Append("  ");
            }

            restartNeded = true;
            restText.Append(iparam.Index);
          }
        }
        catch (CommProviderException e)
        {
          string msg = string.Format("Error writing block parameter {0}.", blockNum);
          this.Device.Logger.LogError("ParameterManager", msg, e);
          RaiseParameterError(msg);
        }
        catch (OptionBoardException e)
        {
          string msg = string.Format("Error writing block parameter {0}.", blockNum);
          this.Device.Logger.LogError("ParameterManager", msg, e);
          RaiseParameterError(msg);
        }
        catch (DeviceStateException exc)
        {
          // The flag blocks the final commit, but the loop still goes on with the next block.
          commissioningNeeded = true;
          RaiseParameterError(string.Format("Please set the device to commissioning mode in order to save the parameter changes permanently, {0}", exc.Message));
        }
        catch (Exception e)
        {
          // An unexpected error ends the task, restores the connection state and rethrows, which
          // skips both the commit and the restart message.
          if (monitor != null)
            monitor.EndTask();

          this.Device.ConnectionState = oldConnectionState;
          RaiseParameterError(e.Message);
          throw e;
        }

        if (monitor != null)
        {
          // Unlike the read, a canceled block is not reported to the monitor as worked.
          if (monitor.Canceled)
          {
            canceled = true;
            break;
          }

          monitor.Worked(pblock.Count());
        }
      }

      if (!canceled)
      {
        // The commit runs only when the download was not canceled and no block raised a
        // DeviceStateException; errors from the commit are reported and not rethrown.
        if (!commissioningNeeded)
        {
          try
          {
            CommitParameters();
          }
          catch (DeviceStateException exc)
          {
            commissioningNeeded = true;
            RaiseParameterError(string.Format("Please set the device to commissioning mode in order to save the parameter changes permanently, {0}", exc.Message));
          }
          catch (Exception exc)
          {
            RaiseParameterError(string.Format("Error saving the parameter changes permanently, {0}", exc.Message));
          }
        }

        // This count is the full list size, even when blocks failed or the loop stopped because
        // the device went offline.
        Trace.WriteLine(string.Concat("Downloaded ", downloadList.Count, " Parameters in ", DateTime.Now.Subtract(start).TotalMilliseconds, " ms"));
      }
      else
      {
        Trace.TraceInformation("Download canceled.");
      }

      // The restart message is shown even after a cancel, listing the indexes written up to that
      // point.
      if (notifyRestartPower)
      {
        if (restartNeded && (this.Device as ICADevice).Messages != null)
        {
          (this.Device as ICADevice).Messages.Show(Omron.Common.Resources.Resources.Core_NotifyRestartTitle, restText.ToString(), CAMessageBoxButtons.OK, CAMessageBoxIcon.Information);
        }
      }

      if (monitor != null)
        monitor.EndTask();

      Device.ConnectionState = oldConnectionState; // restore previous state
    }

    /// <summary>
    /// Sets the parameters write.
    /// </summary>
    /// <param name="indexNames">The index names.</param>
    /// <param name="downloadList">The download list.</param>
    private void SetParametersWrite(string[] indexNames, ref List<Parameter> downloadList)
    {
      Parameter par;
      foreach (string index in indexNames)
      {
        // A null, empty or unknown index falls to the else branch and only logs a trace warning.
        if (!string.IsNullOrEmpty(index) && this.Device.Parameters.ContainsKey(index))
        {
          par = this.Device.Parameters[index] as Parameter;
          if (par.IsDownloadable && par.Enabled)
          {
            // The download path never changes AllowOutOfRange, so the current setting decides
            // whether invalid values are skipped.
            if (!par.IsValid && !this.AllowOutOfRange)
            {
              RaiseParameterError(string.Format(CultureInfo.InvariantCulture, "Parameter {0} out of range.", par.Index));
              continue;
            }

            // Parameters that are not Regular are left out without any message.
            if (par.Type == ParameterType.Regular)
              downloadList.Add(par);
          }
        }
        else
        {
          Trace.TraceWarning("Parameter " + index + " not found.");
        }
      }
    }

    /// <summary>
    /// Sets the parameters read.
    /// </summary>
    /// <param name="indexNames">The index names.</param>
    /// <param name="uploadList">The upload list.</param>
    private void SetParametersRead(string[] indexNames, ref List<Parameter> uploadList)
    {
      Parameter par;
      foreach (string index in indexNames)
      {
        if (!string.IsNullOrEmpty(index) && this.Device.Parameters.ContainsKey(index))
        {
          par = this.Device.Parameters[index] as Parameter;
          // Entries that are not Parameter objects are skipped, and unlike the write path, unknown
          // indexes give no trace.
          if (par != null && par.IsUploadable)
          {
            if (par.Type == ParameterType.Regular)
              uploadList.Add(par);
          }
        }
      }
    }

    /// <summary>
    /// Calculates the number blocks.
    /// </summary>
    /// <param name="parametersCount">The parameters count.</param>
    /// <returns></returns>
    private int CalculateNumberBlocks(int parametersCount)
    {
      int numBlocks = 0;

      // For example, 0 or 5 parameters give 1 block, 8 gives 1, and 17 gives 2 with remainder 1,
      // so 3 blocks.
      if (parametersCount < MaximumBlockSize)
      {
        numBlocks = 1;
      }
      else
      {
        int rem = 0;
        numBlocks = Math.DivRem(parametersCount, MaximumBlockSize, out rem);

        if (rem != 0)
          numBlocks++;
      }

      return numBlocks;
    }
  }
}
