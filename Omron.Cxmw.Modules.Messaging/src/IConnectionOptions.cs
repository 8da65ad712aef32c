namespace Omron.Cxmw.Modules.Messaging
{
	/// <summary>
	/// Options of its own that a connection carries (IConnection.ConnectionOptions). It has no members.
	/// </summary>
	public interface IConnectionOptions
	{
	}
}
