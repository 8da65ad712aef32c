namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Error significance level.
    /// </summary>
    public enum ErrorSignificance
    {
        /// <summary>
        /// Error
        /// </summary>
        Error,

        /// <summary>
        /// Warning
        /// </summary>
        Warning,

        /// <summary>
        /// Informational message
        /// </summary>
        Information,
    }

    /// <summary>
    /// 制御モード
    /// </summary>
    public enum ControlMode
    {
        /// <summary>
        /// 位置
        /// </summary>
        Position,

        /// <summary>
        /// 速度
        /// </summary>
        Speed,

        /// <summary>
        /// トルク
        /// </summary>
        Torque,
    }

    /// <summary>
    /// 入出力信号
    /// </summary>
    public enum IOType
    {
        /// <summary>
        /// 入力
        /// </summary>
        In,

        /// <summary>
        /// 出力
        /// </summary>
        Out,

        /// <summary>
        /// The name ViewModelUtility uses for In.
        /// </summary>
        Input = In,

        /// <summary>
        /// The name ViewModelUtility uses for Out.
        /// </summary>
        Output = Out
    }
}
