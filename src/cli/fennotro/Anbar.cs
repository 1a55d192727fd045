using System;
using java.lang;
using org.garret.perst;
using cli.fennotro;
using IKVM.Attributes;

namespace cli.fennotro
{
	
	/// <summary>
	/// Stored stock item. writeObject and readObject define its stored layout, so both must keep
	/// the same field order.
	/// </summary>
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
		/// Turns an amount into a whole-number digit string with no fraction or exponent, and zero
		/// gives "". Example: 1.5E7 prints as "1.5e7", giving digits "15" with one fraction digit,
		/// so six zeros are appended to make "15000000".
		/// </summary>
		internal static System.String formatDouble(float a)
		{
			if (a == 0.0)
			{
				return "";
			}
            Float b = new Float(a);
			System.String c = b.toString().ToLower();
			System.String d = c;
			if (c.IndexOf('e') > 0)
			{
				System.String e = c.Substring(c.IndexOf('e') + 1);
				d = c.Substring(0, c.IndexOf('e'));
				System.String[] f = UpdateDatabase.splitString(d, '.');
				d = f[0];
				int g = 0;
				if (f.Length == 2)
				{
					d = f[0] + f[1];
					g = f[1].Length;
				}
				int h = Int32.Parse(e) - g;
				for (int i = 0; i < h; i++)
				{
					d = d + "0";
				}
			}
			else if (c.IndexOf('.') > 0)
			{
				// In plain notation the fraction is cut off, not rounded, so 1234.9 gives "1234".
				d = c.Substring(0, c.IndexOf('.'));
			}
			return d;
		}
		
		/// <summary>
		/// Inserts a comma every three characters from the right. result2 is the comma count,
		/// (length - 1) / 3. Example: "1234567" gives "1,234,567" and "123456" gives "123,456". An
		/// empty string stays empty.
		/// </summary>
		public static System.String camaDelim(System.String strNumber)
		{
			System.String result = "";
			System.String result1 = "";
            int j = strNumber.Length;
			int result2 = ((j % 3) != 0) ? (j / 3) : (j / 3 - 1);
			
			System.Char[] cArray = strNumber.ToCharArray();
			int c = 0;
			int d = 0;
			// Builds the grouped text reversed, then the loop below reverses it back.
			for (int i = cArray.Length - 1; i >= 0; i += - 1)
			{
				result1 = result1 + cArray[i];
				d++;
				if (d == 3 && c < result2)
				{
					result1 = result1 + ",";
					c++;
					d = 0;
				}
			}
			
			System.Char[] e = result1.ToCharArray();
			for (int i = e.Length - 1; i >= 0; i += - 1)
				result = result + e[i];
			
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
		/// This field order is the stored format and must match readObject exactly.
		/// </summary>
		public override void  writeObject(IOutputStream out_Renamed)
		{
			out_Renamed.writeString(name);
			out_Renamed.writeInt(code);
			out_Renamed.writeFloat(mojodi);
			out_Renamed.writeString(fanni);
			out_Renamed.writeString(ldatekh);
			out_Renamed.writeFloat(lmablaghkh);
			out_Renamed.writeFloat(moadel);
		}
		
		public override void  readObject(IInputStream in_Renamed)
		{
			name = in_Renamed.readString();
			code = in_Renamed.readInt();
			mojodi = in_Renamed.readFloat();
			fanni = in_Renamed.readString();
			ldatekh = in_Renamed.readString();
			lmablaghkh = in_Renamed.readFloat();
			moadel = in_Renamed.readFloat();
		}
		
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
		/// Same columns as toArray, but the two amounts become comma-grouped whole numbers, with
		/// zero shown as empty.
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
