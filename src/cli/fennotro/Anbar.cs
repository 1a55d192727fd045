/*
 * Anbar is a Perst persistent record with seven fields. It writes and reads those fields in one
 * fixed order and exports them as a seven-slot object array for display. The two static helpers
 * turn a float into a whole-number digit string and then group its digits with commas. The three
 * toArray variants differ only in how the last two floats are rendered: raw, as digit strings, or
 * as comma-grouped digit strings.
 */
using System;
using java.lang;
using org.garret.perst;
using cli.fennotro;
using IKVM.Attributes;

namespace cli.fennotro
{
	
	public class Anbar:Persistent
	{
		public System.String name;
		public int code;
		public float mojodi;
		public System.String fanni;
		public System.String ldatekh;
		public float lmablaghkh;
		public float moadel;
		
		
		/// <summary>
		/// Returns the whole-number part of amount as plain digits, with zero giving an empty
		/// string. Java's Float.toString uses scientific notation for large values, so that form is
		/// expanded back into digits here.
		/// </summary>
		internal static System.String formatDouble(float amount)
		{
			if (amount == 0.0)
			{
				return "";
			}
			System.String text = new Float(amount).toString().ToLower();
			System.String digits = text;
			// Example: 2.5E8 becomes "2.5e8". UpdateDatabase.splitString cuts the mantissa into
			// "2" and "5", which gives "25" with one fraction digit. Then 8 - 1 = 7 zeros are
			// appended, giving "250000000".
			if (text.IndexOf('e') > 0)
			{
				System.String exponent = text.Substring(text.IndexOf('e') + 1);
				digits = text.Substring(0, text.IndexOf('e'));
				System.String[] parts = UpdateDatabase.splitString(digits, '.');
				digits = parts[0];
				int fractionLength = 0;
				if (parts.Length == 2)
				{
					digits = parts[0] + parts[1];
					fractionLength = parts[1].Length;
				}
				int zeros = Int32.Parse(exponent) - fractionLength;
				for (int i = 0; i < zeros; i++)
				{
					digits = digits + "0";
				}
			}
			else if (text.IndexOf('.') > 0)
			{
				// Plain decimal form: the part after the point is dropped, so "123.75" gives "123"
				// and "-4.5" gives "-4".
				digits = text.Substring(0, text.IndexOf('.'));
			}
			return digits;
		}
		
		/// <summary>
		/// Inserts a comma every three characters from the right. commaCount is the comma count,
		/// (length - 1) / 3. Example: "1234567" gives "1,234,567" and "123456" gives "123,456". An
		/// empty string stays empty.
		/// </summary>
		public static System.String camaDelim(System.String strNumber)
		{
			System.String result = "";
			System.String reversed = "";
            int length = strNumber.Length;
			int commaCount = ((length % 3) != 0) ? (length / 3) : (length / 3 - 1);
			
			System.Char[] cArray = strNumber.ToCharArray();
			int commasWritten = 0;
			int groupLength = 0;
			// Builds the text backwards, adding a comma after every third character while commas
			// remain. The cap keeps a comma off the front when the length is a multiple of three.
			for (int i = cArray.Length - 1; i >= 0; i--)
			{
				reversed = reversed + cArray[i];
				groupLength++;
				if (groupLength == 3 && commasWritten < commaCount)
				{
					reversed = reversed + ",";
					commasWritten++;
					groupLength = 0;
				}
			}
			
			System.Char[] reversedArray = reversed.ToCharArray();
			// reversed holds the grouped text back to front, e.g. "765,432,1" for "1234567", so
			// copying it in reverse restores reading order.
			for (int i = reversedArray.Length - 1; i >= 0; i--)
				result = result + reversedArray[i];
			
			return result;
		}
		
		public Anbar()
		{
		}
		
		public Anbar(Storage db):base(db)
		{
		}
		
		public Anbar(Storage db, System.String name, int code, float mojodi, System.String fanni, System.String ldatekh, float lmablaghkh, float moadel):base(db)
		{
			this.name = name;
			this.code = code;
			this.mojodi = mojodi;
			this.fanni = fanni;
			this.ldatekh = ldatekh;
			this.lmablaghkh = lmablaghkh;
			this.moadel = moadel;
		}
		
		/// <summary>
		/// readObject reads the fields back in this same sequence, so reordering or adding a field
		/// on only one side breaks loading of stored records.
		/// </summary>
		public override void  writeObject(IOutputStream @out)
		{
			@out.writeString(name);
			@out.writeInt(code);
			@out.writeFloat(mojodi);
			@out.writeString(fanni);
			@out.writeString(ldatekh);
			@out.writeFloat(lmablaghkh);
			@out.writeFloat(moadel);
		}
		
		public override void  readObject(IInputStream @in)
		{
			name = @in.readString();
			code = @in.readInt();
			mojodi = @in.readFloat();
			fanni = @in.readString();
			ldatekh = @in.readString();
			lmablaghkh = @in.readFloat();
			moadel = @in.readFloat();
		}
		
		/// <summary>
		/// Fields in declaration order, with the numbers boxed as Java Integer and Float objects.
		/// </summary>
		public virtual System.Object[] toArray()
		{
            System.Object[] result = new System.Object[7];
            result[0] = name;
            result[1] = new java.lang.Integer(code);
            result[2] = new java.lang.Float(mojodi);
            result[3] = fanni;
            result[4] = ldatekh;
            result[5] = new java.lang.Float(lmablaghkh);
            result[6] = new java.lang.Float(moadel);
            return result;
		}
		
		/// <summary>
		/// Same row, but the last two floats become formatDouble strings, so zero shows blank and
		/// fractions are cut off.
		/// </summary>
		public virtual System.Object[] toArrayWithFormat()
		{
			System.Object[] result = new System.Object[7];
            result[0] = name;
            result[1] = new java.lang.Integer(code);
            result[2] = new java.lang.Float(mojodi);
            result[3] = fanni;
            result[4] = ldatekh;
            result[5] = formatDouble(lmablaghkh);
            result[6] = formatDouble(moadel);
			return result;
		}
		
		/// <summary>
		/// Like toArrayWithFormat, with commas added, so 1234567.0 shows as "1,234,567".
		/// </summary>
		public virtual System.Object[] toArrayWithFormatAndNumberCamaDelim()
		{
            System.Object[] result = new System.Object[7];
            result[0] = name;
            result[1] = new java.lang.Integer(code);
            result[2] = new java.lang.Float(mojodi);
            result[3] = fanni;
            result[4] = ldatekh;
            result[5] = camaDelim(formatDouble(lmablaghkh));
            result[6] = camaDelim(formatDouble(moadel));
            return result;
		}
	}
}
