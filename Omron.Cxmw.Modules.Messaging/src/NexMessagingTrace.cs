/*
 * Declares an internal class that has only an empty public constructor.
 */
namespace Omron.Cxmw.Modules.Messaging
{
	internal class NexMessagingTrace
	{
		public NexMessagingTrace()
		{
		}
	}
}
