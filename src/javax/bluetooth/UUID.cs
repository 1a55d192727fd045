namespace javax.bluetooth
{
	/// <summary>
	/// A 128-bit universally unique identifier. A short (16- or 32-bit) one stands for that value
	/// inside the Bluetooth base UUID 0000xxxx-0000-1000-8000-00805F9B34FB.
	/// </summary>
	public class UUID : global::java.lang.Object
	{
		private const string BASE = "00001000800000805F9B34FB";

		private readonly string hex;

		/// <summary>A short UUID, 0 to 2^32-1.</summary>
		public UUID(long uuidValue)
		{
			if (uuidValue < 0 || uuidValue > 0xFFFFFFFFL)
			{
				throw new global::java.lang.IllegalArgumentException("uuidValue is not in the range [0, 2^32 -1]");
			}
			hex = uuidValue.ToString("X8") + BASE;
		}

		/// <summary>Up to 8 hexadecimal digits for a short UUID, 1 to 32 for a long one.</summary>
		public UUID(string uuidValue, bool shortUUID)
		{
			if (uuidValue == null)
			{
				throw new global::java.lang.NullPointerException("uuidValue is null");
			}
			int max = shortUUID ? 8 : 32;
			if (uuidValue.Length == 0 || uuidValue.Length > max || !global::System.Text.RegularExpressions.Regex.IsMatch(uuidValue, "^[0-9a-fA-F]+$"))
			{
				throw new global::java.lang.IllegalArgumentException("Malformed UUID: " + uuidValue);
			}
			hex = uuidValue.ToUpperInvariant().PadLeft(max, '0') + (shortUUID ? BASE : "");
		}

		/// <summary>The 16 bytes, most significant first.</summary>
		internal byte[] toBytes()
		{
			return global::System.Convert.FromHexString(hex);
		}

		internal static UUID fromBytes(byte[] bytes)
		{
			return new UUID(global::System.Convert.ToHexString(bytes), false);
		}

		public override bool equals(object obj)
		{
			return obj is UUID other && other.hex == hex;
		}

		public override int hashCode()
		{
			return hex.GetHashCode();
		}

		/// <summary>The hexadecimal digits without leading zeros.</summary>
		public override string toString()
		{
			string s = hex.TrimStart('0');
			return s.Length == 0 ? "0" : s;
		}
	}
}
