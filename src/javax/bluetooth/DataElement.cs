namespace javax.bluetooth
{
	/// <summary>A value of a service record attribute: an unsigned integer, a UUID, a text or a
	/// sequence of data elements.</summary>
	public class DataElement : global::java.lang.Object
	{
		public const int U_INT_1 = 0x08;

		public const int U_INT_2 = 0x09;

		public const int U_INT_4 = 0x0A;

		public const int UUID = 0x18;

		public const int STRING = 0x20;

		public const int DATSEQ = 0x30;

		private readonly int type;

		private readonly long number;

		private readonly object value;

		/// <summary>An unsigned integer of 1, 2 or 4 bytes, which must fit.</summary>
		public DataElement(int valueType, long value)
		{
			int bits = valueType == U_INT_1 ? 8 : valueType == U_INT_2 ? 16 : valueType == U_INT_4 ? 32 : 0;
			if (bits == 0 || value < 0 || value >> bits != 0)
			{
				throw new global::java.lang.IllegalArgumentException("Invalid value " + value + " for type " + valueType);
			}
			type = valueType;
			number = value;
		}

		/// <summary>An empty sequence.</summary>
		public DataElement(int valueType)
		{
			if (valueType != DATSEQ)
			{
				throw new global::java.lang.IllegalArgumentException("Invalid type " + valueType);
			}
			type = valueType;
			value = new global::java.util.Vector();
		}

		/// <summary>A UUID or a text.</summary>
		public DataElement(int valueType, object value)
		{
			if (!(valueType == UUID && value is global::javax.bluetooth.UUID || valueType == STRING && value is string))
			{
				throw new global::java.lang.IllegalArgumentException("Invalid value for type " + valueType);
			}
			type = valueType;
			this.value = value;
		}

		public virtual int getDataType()
		{
			return type;
		}

		public virtual long getLong()
		{
			if (type == UUID || type == STRING || type == DATSEQ)
			{
				throw new global::java.lang.ClassCastException("Not an integer: " + type);
			}
			return number;
		}

		/// <summary>The UUID, the text, or for a sequence an Enumeration of its elements.</summary>
		public virtual object getValue()
		{
			if (value == null)
			{
				throw new global::java.lang.ClassCastException("No object value: " + type);
			}
			return type == DATSEQ ? ((global::java.util.Vector)value).elements() : value;
		}

		public virtual void addElement(DataElement elem)
		{
			if (type != DATSEQ)
			{
				throw new global::java.lang.ClassCastException("Not a sequence: " + type);
			}
			((global::java.util.Vector)value).addElement(elem);
		}
	}
}
