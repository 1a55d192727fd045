/*
 * Holds a remote device's address and bases identity on it, leaving names, trust, authentication,
 * authorization and encryption to subclasses. The constructor checks the address and upper-cases
 * it, so equals and hashCode compare a single form.
 */
namespace javax.bluetooth
{
	/// <summary>A remote Bluetooth device, known by its address: 12 hexadecimal digits, kept in upper
	/// case. Two objects with one address are equal.</summary>
	public abstract class RemoteDevice : global::java.lang.Object
	{
		private readonly string address;

		protected RemoteDevice(string address)
		{
			if (address == null)
			{
				throw new global::java.lang.NullPointerException("null address");
			}
			if (address.Length != 12 || !global::System.Text.RegularExpressions.Regex.IsMatch(address, "^[0-9a-fA-F]{12}$"))
			{
				throw new global::java.lang.IllegalArgumentException("Malformed address: " + address);
			}
			// For example, 0012ab34cd56 is stored as 0012AB34CD56, so input that differs only in
			// case yields equal devices.
			this.address = address.ToUpperInvariant();
		}

		public string getBluetoothAddress()
		{
			return address;
		}

		public override bool equals(object obj)
		{
			// An exact string comparison is enough because both addresses were upper-cased when
			// they were constructed.
			return obj is RemoteDevice other && other.address == address;
		}

		public override int hashCode()
		{
			// Hashes the same string that equals compares, so devices that are equal always have
			// the same hash code.
			return address.GetHashCode();
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public abstract string getFriendlyName(bool alwaysAsk);

		public abstract bool isTrustedDevice();

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public abstract bool authenticate();

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public abstract bool authorize(global::javax.microedition.io.Connection conn);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public abstract bool encrypt(global::javax.microedition.io.Connection conn, bool on);

		public abstract bool isAuthenticated();

		public abstract bool isAuthorized(global::javax.microedition.io.Connection conn);

		public abstract bool isEncrypted();
	}
}
