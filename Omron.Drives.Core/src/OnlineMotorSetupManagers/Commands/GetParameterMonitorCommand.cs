/*
 * Reads one monitor value from the drive. Execute sends the monitor position with the
 * CcvReadMonitor command and reads the first four bytes of the reply as an Int32 into Value.
 */
using System;
using System.Text;
using Omron.Common.DataModel;
using OmronDrives = Omron.Drives;
namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    public class GetParameterMonitorCommand : IOnlineSetupCommand
    {
        private Device _device;
        private Int32 _value;
        private Int32 monitorPosition;

        public GetParameterMonitorCommand(Device device, Int32 position)
        {
            this.monitorPosition = position;
            _device = device;
        }

        public Int32 Value
        {
            get
            {
                return _value;
            }
        }
        public void Execute()
        {
            // BitConverter uses the host machine's byte order for both the request and the reply.
            byte[] buffMonitor = _device.CommManager.SendCommand(CommProviderCommand.CcvReadMonitor, BitConverter.GetBytes(this.monitorPosition));
		    // On a null reply, Value keeps its previous result, which is 0 before the first
		    // successful read.
		    if(buffMonitor != null)
		    {	
			    _value = BitConverter.ToInt32(buffMonitor, 0);			
		    }

        }

        /// <summary>
        /// Left empty because a read makes no change on the drive.
        /// </summary>
        public void Undo()
        {
        }
    }
}
