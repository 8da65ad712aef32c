namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// コネクションごとに要求種別を作るためのインタフェース
    /// </summary>
    public interface IRequestType
    {
		/// <summary>
		/// プロトコル種別を返すプロパティ
		/// </summary>
		string Protocol { get; }
    }
}
