/*
 * Hands a named message to every part of the program that receives messages.
 */
namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkRefMessage
	//----------------------------------------------------------------------------
	public class hkRefMessage
	{
		public string Message;
		public hkRefMessage(string message) { Message = message; }
	}

	public delegate object hkRefMessageHandler(object sender, hkRefMessage msg);

	//----------------------------------------------------------------------------
	// hkMessagePump
	//----------------------------------------------------------------------------
	public static class hkMessagePump
	{
		/// <summary>
		/// The event is static, so a subscriber stays until it removes itself. Forms and pads
		/// remove themselves in Dispose.
		/// </summary>
		public static event hkRefMessageHandler Receivers;

		public static void Send(object sender, string message, bool immediate, object arg1, object arg2)
		{
			// Receivers are called synchronously, in the order they subscribed. With no
			// subscriber, the ?. makes the send do nothing.
			Receivers?.Invoke(sender, new hkRefMessage(message));
		}
	}
}
