using System;
using java.lang;
using org.garret.perst;
using cli.fennotro;
using Object = java.lang.Object;
using IKVM.Attributes;

namespace cli.fennotro
{
	
	/// <summary>
	/// Stored invoice entry that refers to its Customer. writeObject and readObject must keep the
	/// same field order.
	/// </summary>
	public class Asnad:Persistent
	{
		public Customer ctm;
		public System.String date;
		public long code;
		public long san_no;
		public float bed;
		public float bes;
		public System.String sharh;
		public long radif;
		
		
		/// <summary>
		/// Like Anbar.formatDouble, but also accepts a mantissa without a point and parses the
		/// exponent as a long. Example: "1.25e8" gives digits "125" with two fraction digits, so
		/// six zeros are appended to make "125000000". Zero gives "".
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
				int fractionLength = 0;
				if (c.IndexOf('.') > 0)
				{
					d = c.Substring(0, c.IndexOf('.')) + c.Substring(c.IndexOf('.') + 1, c.IndexOf('e') - c.IndexOf('.') - 1);
					fractionLength = c.IndexOf('e') - c.IndexOf('.') - 1;
				}
				else
				{
					d = c.Substring(0, c.IndexOf('e'));
				}
				System.Int64 f = System.Int64.Parse(e) - fractionLength;
				for (long i = 0; i < f; i++)
				{
					d = d + "0";
				}
			}
			else if (c.IndexOf('.') > 0)
			{
				d = c.Substring(0, c.IndexOf('.'));
			}
			return d;
		}
		
		public Asnad()
		{
		}
		
		public Asnad(Storage db):base(db)
		{
		}
		
		public Asnad(Storage db, Customer ctm, System.String date, long code, long san_no, float bed, float bes, System.String sharh, long radif):base(db)
		{
			this.ctm = ctm;
			this.date = date;
			this.code = code;
			this.san_no = san_no;
			this.bed = bed;
			this.bes = bes;
			this.sharh = sharh;
			this.radif = radif;
		}
		
		public override void  writeObject(IOutputStream out_Renamed)
		{
			// The customer is stored as an object reference, so readObject casts it back to
			// Customer.
			out_Renamed.writeObject(ctm);
			out_Renamed.writeString(date);
			out_Renamed.writeLong(code);
			out_Renamed.writeLong(san_no);
			out_Renamed.writeFloat(bed);
			out_Renamed.writeFloat(bes);
			out_Renamed.writeString(sharh);
			out_Renamed.writeLong(radif);
		}
		
		public override void  readObject(IInputStream in_Renamed)
		{
			ctm = (Customer) in_Renamed.readObject();
			date = in_Renamed.readString();
			code = in_Renamed.readLong();
			san_no = in_Renamed.readLong();
			bed = in_Renamed.readFloat();
			bes = in_Renamed.readFloat();
			sharh = in_Renamed.readString();
			radif = in_Renamed.readLong();
		}
		
		/// <summary>
		/// ctm is left out, so the columns start with date.
		/// </summary>
		public virtual System.Object[] toArray()
		{
			System.Object[] result = new System.Object[]{date, new java.lang.Long(code), new java.lang.Long(san_no), new java.lang.Float(bed), new java.lang.Float(bes), sharh, new java.lang.Long(radif)};
			return result;
		
		}
		
		public virtual System.Object[] toArrayWithFormat()
		{
			System.Object[] result = new System.Object[]{date, new java.lang.Long(code), new java.lang.Long(san_no), formatDouble(bed), formatDouble(bes), sharh, new java.lang.Long(radif)};
			return result;
		}
	}
}
