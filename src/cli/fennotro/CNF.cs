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
		
		/// <summary>
		/// The constructor takes no ___tel, so it stays unset until assigned, yet it is still
		/// written and read in its slot.
		/// </summary>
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
		/// This order is the stored layout. ___tel sits between ___addr and ___CodePostal, and
		/// readObject must read it from the same place.
		/// </summary>
		public override void  writeObject(IOutputStream out_Renamed)
		{
			out_Renamed.writeString(___ATLAS1);
			out_Renamed.writeString(___addr);
			out_Renamed.writeString(___tel);
			out_Renamed.writeString(___CodePostal);
			out_Renamed.writeInt(tpl1);
			out_Renamed.writeInt(tpl2);
			out_Renamed.writeInt(tpl3);
			out_Renamed.writeLong(___ash_m);
			out_Renamed.writeLong(___bed);
			out_Renamed.writeLong(___bes);
		}
		
		public override void  readObject(IInputStream in_Renamed)
		{
			___ATLAS1 = in_Renamed.readString();
			___addr = in_Renamed.readString();
			___tel = in_Renamed.readString();
			___CodePostal = in_Renamed.readString();
			tpl1 = in_Renamed.readInt();
			tpl2 = in_Renamed.readInt();
			tpl3 = in_Renamed.readInt();
			___ash_m = in_Renamed.readLong();
			___bed = in_Renamed.readLong();
			___bes = in_Renamed.readLong();
		}
	}
}
