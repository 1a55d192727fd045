/*
 * Customer is a Perst persistent record holding a long code, two strings, a float and a Link named
 * asnad. The full constructor creates that link from the same Storage. The parameterless
 * constructor leaves it null until readObject loads it, and the link is written last.
 */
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
		
		public override void  writeObject(IOutputStream @out)
		{
			@out.writeLong(code);
			@out.writeString(onvan);
			@out.writeString(phone);
			@out.writeFloat(mandeh);
			@out.writeLink(asnad);
		}
		
		public override void  readObject(IInputStream @in)
		{
			code = @in.readLong();
			onvan = @in.readString();
			phone = @in.readString();
			mandeh = @in.readFloat();
			asnad = @in.readLink();
		}
	}
}
