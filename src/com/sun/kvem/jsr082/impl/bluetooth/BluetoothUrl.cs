/*
 * Splits the URL at semicolons and takes the host and target from either side of the first colon
 * of the first part. Each parameter then sets one field, and anything malformed raises
 * IllegalArgumentException. Flags that are not given stay false.
 */
namespace com.sun.kvem.jsr082.impl.bluetooth
{
	/// <summary>
	/// A Bluetooth connection URL without its scheme: "//ADDRESS:CHANNEL" for a client,
	/// "//localhost:UUID" for a server, then ";name=value" parameters: name (server), authenticate,
	/// authorize (server), encrypt and master, each true or false.
	/// </summary>
	internal sealed class BluetoothUrl : global::java.lang.Object
	{
		internal readonly bool isServer;

		internal readonly string address;

		internal readonly int channel;

		internal readonly global::javax.bluetooth.UUID uuid;

		internal readonly string name;

		internal readonly bool authenticate, authorize, encrypt, master;

		internal BluetoothUrl(string url)
		{
			string[] parts = url.Split(';');
			int colon = parts[0].IndexOf(':');
			if (!parts[0].StartsWith("//") || colon < 0)
			{
				throw new global::java.lang.IllegalArgumentException("Malformed URL: " + url);
			}
			string host = parts[0].Substring(2, colon - 2), target = parts[0].Substring(colon + 1);
			isServer = host == "localhost";
			// A client host must be 12 characters and its channel 1 to 30: ":5" gives channel 5,
			// while ":31" is refused.
			if (isServer)
			{
				uuid = new global::javax.bluetooth.UUID(target, false);
			}
			else if (host.Length != 12 || !int.TryParse(target, out channel) || channel < 1 || channel > 30)
			{
				throw new global::java.lang.IllegalArgumentException("Malformed URL: " + url);
			}
			// On a server this stores "LOCALHOST".
			address = host.ToUpperInvariant();
			for (int i = 1; i < parts.Length; i++)
			{
				int equals = parts[i].IndexOf('=');
				// Without '=' the index is -1, so value is the whole part (for example "encrypt")
				// and the check below refuses it.
				string key = equals < 0 ? parts[i] : parts[i].Substring(0, equals), value = parts[i].Substring(equals + 1);
				if (key == "name" && isServer)
				{
					name = value;
					continue;
				}
				// && binds first, so this refuses any value other than true or false, and also
				// authorize on a client.
				if (value != "true" && value != "false" || !isServer && key == "authorize")
				{
					throw new global::java.lang.IllegalArgumentException("Invalid parameter: " + parts[i]);
				}
				bool on = value == "true";
				switch (key)
				{
					case "authenticate": authenticate = on; break;
					case "authorize": authorize = on; break;
					case "encrypt": encrypt = on; break;
					case "master": master = on; break;
					default: throw new global::java.lang.IllegalArgumentException("Invalid parameter: " + parts[i]);
				}
			}
		}
	}
}
