/*
 * Carries a device to event handlers: the constructor stores the given device, and the settable
 * Device property exposes it.
 */
using Omron.Common.DataModel;
using System;

namespace Omron.Controls.MotorSetup
{
    /// <summary>
    /// 机种操作事件类
    /// </summary>
    public class MotorLinearSelectionEventArgs : EventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MotorLinearSelectionEventArgs(ICADeviceCurrent device)
        {
            Device = device;
        }

        /// <summary>
        /// 驱动器实例化对象
        /// </summary>
        public ICADeviceCurrent Device { get; set; }
    }
}
