/*
 * Online setup command that commits through the device's communication manager; Undo is empty, so
 * the commit cannot be reverted here.
 */
namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
    public class SaveToEEPROMCommand : IOnlineSetupCommand
    {
        private Device device;

        public SaveToEEPROMCommand(Device device)
        {
            this.device = device;
        }
        public void Execute()
        {
            this.device.CommManager.Commit();
        }

        public void Undo()
        {
        }
    }
}
