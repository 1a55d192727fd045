/*
 * CNF is a Perst persistent record of four strings, three ints and three longs, stored and loaded
 * by writeObject and readObject in one fixed field order. Its full constructor sets every field
 * except ___tel, which stays null until assigned. It is still written and read in third place.
 */
using System;
using java.lang;
using org.garret.perst;
using cli.fennotro;
using IKVM.Attributes;

namespace cli.fennotro
{
	
	public class CNF:Persistent
	{
		public System.String ___ATLAS1;
		public System.String ___addr;
		public System.String ___tel;
		public System.String ___CodePostal;
		public int tpl1;
		public int tpl2;
		public int tpl3;
		public long ___ash_m;
		public long ___bed;
		public long ___bes;
		
		public CNF()
		{
		}
		
		public CNF(Storage db, System.String ___ATLAS1, System.String ___addr, System.String ___CodePostal, int tpl1, int tpl2, int tpl3, long ___ash_m, long ___bed, long ___bes):base(db)
		{
			this.___ATLAS1 = ___ATLAS1;
			this.___addr = ___addr;
			this.___CodePostal = ___CodePostal;
			this.tpl1 = tpl1;
			this.tpl2 = tpl2;
			this.tpl3 = tpl3;
			this.___ash_m = ___ash_m;
			this.___bed = ___bed;
			this.___bes = ___bes;
		}
		
		/// <summary>
		/// readObject reads the fields back in exactly this sequence, so any change here must be
		/// mirrored there to keep stored records readable.
		/// </summary>
		public override void  writeObject(IOutputStream @out)
		{
			@out.writeString(___ATLAS1);
			@out.writeString(___addr);
			@out.writeString(___tel);
			@out.writeString(___CodePostal);
			@out.writeInt(tpl1);
			@out.writeInt(tpl2);
			@out.writeInt(tpl3);
			@out.writeLong(___ash_m);
			@out.writeLong(___bed);
			@out.writeLong(___bes);
		}
		
		public override void  readObject(IInputStream @in)
		{
			___ATLAS1 = @in.readString();
			___addr = @in.readString();
			___tel = @in.readString();
			___CodePostal = @in.readString();
			tpl1 = @in.readInt();
			tpl2 = @in.readInt();
			tpl3 = @in.readInt();
			___ash_m = @in.readLong();
			___bed = @in.readLong();
			___bes = @in.readLong();
		}
	}
}
