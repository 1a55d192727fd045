namespace com.sun.kvem.jsr082.bluetooth
{
	using javax.bluetooth;

	/// <summary>
	/// Data elements in the SDP encoding: a header byte (the type in the high five bits, the size
	/// in the low three), then the value big-endian. Integers take 1, 2 or 4 bytes, a UUID 2, 4 or
	/// 16, a text or a sequence a length of 1, 2 or 4 bytes first.
	/// </summary>
	internal static class DataElementCodec
	{
		internal static void encode(DataElement element, global::java.io.OutputStream @out)
		{
			switch (element.getDataType())
			{
				case DataElement.U_INT_1:
				case DataElement.U_INT_2:
				case DataElement.U_INT_4:
					int size = 1 << (element.getDataType() - DataElement.U_INT_1);
					@out.write(element.getDataType());
					writeNumber(@out, element.getLong(), size);
					break;
				case DataElement.UUID:
					@out.write(0x1C);
					@out.write(((UUID)element.getValue()).toBytes());
					break;
				case DataElement.STRING:
					writeSized(@out, 0x20, global::System.Text.Encoding.UTF8.GetBytes((string)element.getValue()));
					break;
				default:
					var items = new global::java.io.ByteArrayOutputStream();
					var e = (global::java.util.Enumeration)element.getValue();
					while (e.hasMoreElements())
					{
						encode((DataElement)e.nextElement(), items);
					}
					writeSized(@out, 0x30, items.toByteArray());
					break;
			}
		}

		private static void writeSized(global::java.io.OutputStream @out, int type, byte[] data)
		{
			@out.write(type | 6);
			writeNumber(@out, data.Length, 2);
			@out.write(data);
		}

		private static void writeNumber(global::java.io.OutputStream @out, long value, int size)
		{
			for (int i = size - 1; i >= 0; i--)
			{
				@out.write((int)(value >> (8 * i)));
			}
		}

		internal static long readNumber(byte[] data, ref int pos, int size)
		{
			if (pos + size > data.Length)
			{
				throw new global::java.io.IOException("data element ends early");
			}
			long value = 0;
			for (int i = 0; i < size; i++)
			{
				value = value << 8 | data[pos++];
			}
			return value;
		}

		/// <summary>The element at pos, which moves past it.</summary>
		internal static DataElement decode(byte[] data, ref int pos)
		{
			int header = (int)readNumber(data, ref pos, 1);
			int index = header & 7;
			int size = index < 5 ? new[] { 1, 2, 4, 8, 16 }[index] : (int)readNumber(data, ref pos, 1 << (index - 5));
			if (pos + size > data.Length)
			{
				throw new global::java.io.IOException("data element ends early");
			}
			switch (header >> 3)
			{
				case 1 when size <= 4:
					return new DataElement(DataElement.U_INT_1 + (size == 1 ? 0 : size == 2 ? 1 : 2), readNumber(data, ref pos, size));
				case 3 when size == 2 || size == 4:
					return new DataElement(DataElement.UUID, new UUID(readNumber(data, ref pos, size)));
				case 3 when size == 16:
					pos += 16;
					return new DataElement(DataElement.UUID, UUID.fromBytes(data[(pos - 16)..pos]));
				case 4:
					pos += size;
					return new DataElement(DataElement.STRING, global::System.Text.Encoding.UTF8.GetString(data, pos - size, size));
				case 6:
					var sequence = new DataElement(DataElement.DATSEQ);
					int end = pos + size;
					while (pos < end)
					{
						sequence.addElement(decode(data, ref pos));
					}
					return sequence;
				default:
					throw new global::java.io.IOException("unsupported data element " + header);
			}
		}

		/// <summary>Sends an SDP protocol data unit: its identifier, the transaction ID, the length of
		/// the parameters, the parameters.</summary>
		internal static void writePdu(global::com.sun.kvem.jsr082.impl.io.JSR082Connection conn, int pdu, int tranID, byte[] parameters)
		{
			var unit = new global::java.io.ByteArrayOutputStream();
			unit.write(pdu);
			writeNumber(unit, tranID, 2);
			writeNumber(unit, parameters.Length, 2);
			unit.write(parameters);
			conn.write(unit.toByteArray());
		}

		/// <summary>Whether the element is the UUID or holds it at any depth.</summary>
		internal static bool contains(DataElement element, UUID uuid)
		{
			if (element.getDataType() == DataElement.UUID)
			{
				return uuid.equals(element.getValue());
			}
			if (element.getDataType() == DataElement.DATSEQ)
			{
				var e = (global::java.util.Enumeration)element.getValue();
				while (e.hasMoreElements())
				{
					if (contains((DataElement)e.nextElement(), uuid))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
