/*
 * Holds up to 17 text fields of a postal or contact address in an array, addressed by the 1-based
 * constants EXTENSION through PHONE_NUMBER.
 */
using System;

namespace javax.microedition.location
{
	public class AddressInfo : java.lang.Object
	{
		private String[] data;

		public const int EXTENSION = 1;
		public const int STREET = 2;
		public const int POSTAL_CODE = 3;
		public const int CITY = 4;
		public const int COUNTY = 5;
		public const int STATE = 6;
		public const int COUNTRY = 7;
		public const int COUNTRY_CODE = 8;
		public const int DISTRICT = 9;
		public const int BUILDING_NAME = 10;
		public const int BUILDING_FLOOR = 11;
		public const int BUILDING_ROOM = 12;
		public const int BUILDING_ZONE = 13;
		public const int CROSSING1 = 14;
		public const int CROSSING2 = 15;
		public const int URL = 16;
		public const int PHONE_NUMBER = 17;

		internal const int DATA_SIZE = 17;

		private void checkField(int field)
		{
			// Constants are 1-based, so field 1 maps to data[0]; values below 1 or beyond the
			// array length throw IllegalArgumentException.
			if (field < 1 || field > data.Length)
			{
				throw new java.lang.IllegalArgumentException("Unsuported field attribute value: " + field);
			}
		}

		public AddressInfo()
		{
			data = new String[DATA_SIZE];
		}

		internal AddressInfo(String[] data)
		{
			this.data = new String[DATA_SIZE];
			// The given array is kept by reference, so later changes to it show up in this object,
			// and its length sets the range checkField allows.
			this.data = data;
		}

		internal virtual String[] getData()
		{
			return data;
		}

		public virtual String getField(int field)
		{
			checkField(field);
			return data[field - 1];
		}

		public virtual void setField(int field, String value)
		{
			checkField(field);
			data[field - 1] = value;
		}
	}
}
