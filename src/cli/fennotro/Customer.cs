using System;
using java.lang;
using org.garret.perst;
using cli.fennotro;
using IKVM.Attributes;

namespace cli.fennotro
{
	
	public class Customer:Persistent
	{
		public long code;
		public System.String onvan;
		/// <summary>
		/// Created only by the storage constructor. The parameterless constructor leaves it null
		/// until readObject loads it.
		/// </summary>
		public Link asnad;
		public System.String phone;
		public float mandeh;
		
		public Customer(Storage db, long code, System.String onvan, System.String phone, float mandeh):base(db)
		{
			this.code = code;
			this.onvan = onvan;
			this.phone = phone;
			this.mandeh = mandeh;
			asnad = db.createLink();
		}
		
		public Customer()
		{
		}
		
		/// <summary>
		/// The link is written last, not in declaration order, and readObject follows this order.
		/// </summary>
		public override void  writeObject(IOutputStream out_Renamed)
		{
			out_Renamed.writeLong(code);
			out_Renamed.writeString(onvan);
			out_Renamed.writeString(phone);
			out_Renamed.writeFloat(mandeh);
			out_Renamed.writeLink(asnad);
		}
		
		public override void  readObject(IInputStream in_Renamed)
		{
			code = in_Renamed.readLong();
			onvan = in_Renamed.readString();
			phone = in_Renamed.readString();
			mandeh = in_Renamed.readFloat();
			asnad = in_Renamed.readLink();
		}
	}
}
