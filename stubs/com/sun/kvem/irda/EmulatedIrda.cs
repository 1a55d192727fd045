// Stand-in for the emulator's IrDA medium: the devices in infrared range of each other, all on
// this host. A device offers an IAS name; another device that asks for the name gets a link to
// it, carried over a loopback socket.
using global::System.Collections.Generic;
using global::System.Net;
using global::System.Net.Sockets;

namespace com.sun.kvem.irda
{
	public static class EmulatedIrda
	{
		private static readonly Dictionary<string, TcpListener> offers = new Dictionary<string, TcpListener>();

		/// <summary>Starts offering the name; the links of the devices that ask for it arrive
		/// through the listener. A name offered already is refused.</summary>
		public static TcpListener offer(string ias)
		{
			lock (offers)
			{
				if (offers.ContainsKey(ias))
				{
					throw new java.io.IOException("IAS name in use: " + ias);
				}
				var listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				offers[ias] = listener;
				return listener;
			}
		}

		public static void withdraw(string ias)
		{
			lock (offers)
			{
				if (offers.Remove(ias, out TcpListener listener))
				{
					listener.Stop();
				}
			}
		}

		/// <summary>A link to the device that offers the name, or null when none does.</summary>
		public static global::System.IO.Stream connect(string ias)
		{
			int port;
			lock (offers)
			{
				if (!offers.TryGetValue(ias, out TcpListener listener))
				{
					return null;
				}
				port = ((IPEndPoint)listener.LocalEndpoint).Port;
			}
			return new TcpClient(IPAddress.Loopback.ToString(), port).GetStream();
		}
	}
}
