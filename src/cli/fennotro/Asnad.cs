/*
 * Asnad is a Perst persistent record that references a Customer and holds a date, several long
 * numbers, two float amounts and a text field. It serializes all eight fields in a fixed order. It
 * exports seven of them, everything except the customer, as an object array. One variant of that
 * array renders the two amounts through formatDouble.
 */
using System;
using java.lang;
using org.garret.perst;
using cli.fennotro;
using Object = java.lang.Object;
using IKVM.Attributes;

namespace cli.fennotro
{
	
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
		/// Gives the same digits as Anbar.formatDouble, but it finds the mantissa's point by index
		/// arithmetic instead of splitting. For "1.25e8" the digits are "1" + "25" and
		/// fractionLength is 2, so 8 - 2 = 6 zeros follow, giving "125000000".
		/// </summary>
		internal static System.String formatDouble(float amount)
		{
			if (amount == 0.0)
			{
				return "";
			}
			System.String text = new Float(amount).toString().ToLower();
			System.String digits = text;
			if (text.IndexOf('e') > 0)
			{
				System.String exponent = text.Substring(text.IndexOf('e') + 1);
				int fractionLength = 0;
				if (text.IndexOf('.') > 0)
				{
					digits = text.Substring(0, text.IndexOf('.')) + text.Substring(text.IndexOf('.') + 1, text.IndexOf('e') - text.IndexOf('.') - 1);
					fractionLength = text.IndexOf('e') - text.IndexOf('.') - 1;
				}
				else
				{
					digits = text.Substring(0, text.IndexOf('e'));
				}
				System.Int64 zeros = System.Int64.Parse(exponent) - fractionLength;
				for (long i = 0; i < zeros; i++)
				{
					digits = digits + "0";
				}
			}
			else if (text.IndexOf('.') > 0)
			{
				digits = text.Substring(0, text.IndexOf('.'));
			}
			return digits;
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
		
		public override void  writeObject(IOutputStream @out)
		{
			// The Customer is written as an object reference and cast back in readObject. The
			// field order must stay identical in both methods.
			@out.writeObject(ctm);
			@out.writeString(date);
			@out.writeLong(code);
			@out.writeLong(san_no);
			@out.writeFloat(bed);
			@out.writeFloat(bes);
			@out.writeString(sharh);
			@out.writeLong(radif);
		}
		
		public override void  readObject(IInputStream @in)
		{
			ctm = (Customer) @in.readObject();
			date = @in.readString();
			code = @in.readLong();
			san_no = @in.readLong();
			bed = @in.readFloat();
			bes = @in.readFloat();
			sharh = @in.readString();
			radif = @in.readLong();
		}
		
		/// <summary>
		/// The customer is left out of the row, so date is the first element.
		/// </summary>
		public virtual System.Object[] toArray()
		{
			return new System.Object[]{date, new java.lang.Long(code), new java.lang.Long(san_no), new java.lang.Float(bed), new java.lang.Float(bes), sharh, new java.lang.Long(radif)};
		
		}
		
		public virtual System.Object[] toArrayWithFormat()
		{
			return new System.Object[]{date, new java.lang.Long(code), new java.lang.Long(san_no), formatDouble(bed), formatDouble(bes), sharh, new java.lang.Long(radif)};
		}
	}
}
