/*
 * Persistent root object of the storage, holding ten indexes that are reached through the storage
 * root. The Storage constructor creates every index, and the parameterless one leaves them null
 * for the storage to fill on load. writeObject saves the indexes and readObject restores them,
 * both in one fixed order. A field added here must be created, written and read in the same
 * position in all three places, or stored roots load into the wrong fields.
 */
namespace cli.fennotro
{
	using System;
	using System.Runtime.CompilerServices;
	using ikvm.@internal;
	using org.garret.perst;
	using Index = org.garret.perst.Index;
	
	
	public class Root : Persistent
	{
		
		public Index ctmCode;
		
		public Index ctmOnvan;
		
		public Index sanadCode;
		
		public Index sanadSan_no;
		
		public Index sanadDate;
		
		public Index cnfATLAS1;
		
		public Index kalaCode;
		
		public Index kalaName;
		
		public Index kalaMojodi;

		public Index kalaFanni;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Root(Storage db)
            : base(db)
        {
            // The first argument picks the key type, which must match the Key used on put. true
            // makes the index unique, so put returns false for a key already present.
            this.ctmCode = db.createIndex(5, true);
            this.ctmOnvan = db.createIndex(8, true);
            this.sanadCode = db.createIndex(5, true);
            this.sanadDate = db.createIndex(8, false);
            this.sanadSan_no = db.createIndex(5, false);
            this.cnfATLAS1 = db.createIndex(8, false);
            this.kalaCode = db.createIndex(4, true);
            this.kalaName = db.createIndex(8, true);
            // kalaMojodi allows duplicates because many items can hold the same stock quantity.
            this.kalaMojodi = db.createIndex(6, false);
            this.kalaFanni = db.createIndex(8, false);
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void readObject(IInputStream @in)
        {
            // The order follows writeObject exactly and differs from the field declaration order,
            // since sanadDate comes before sanadSan_no.
            this.ctmCode = (Index)@in.readObject();
            this.ctmOnvan = (Index)@in.readObject();
            this.sanadCode = (Index)@in.readObject();
            this.sanadDate = (Index)@in.readObject();
            this.sanadSan_no = (Index)@in.readObject();
            this.cnfATLAS1 = (Index)@in.readObject();
            this.kalaCode = (Index)@in.readObject();
            this.kalaName = (Index)@in.readObject();
            this.kalaMojodi = (Index)@in.readObject();
            this.kalaFanni = (Index)@in.readObject();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void writeObject(IOutputStream @out)
        {
            @out.writeObject(this.ctmCode);
            @out.writeObject(this.ctmOnvan);
            @out.writeObject(this.sanadCode);
            @out.writeObject(this.sanadDate);
            @out.writeObject(this.sanadSan_no);
            @out.writeObject(this.cnfATLAS1);
            @out.writeObject(this.kalaCode);
            @out.writeObject(this.kalaName);
            @out.writeObject(this.kalaMojodi);
            @out.writeObject(this.kalaFanni);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Root()
		{
		}
	}
}
