namespace cli.fennotro
{
	using System.Runtime.CompilerServices;
	using ikvm.@internal;
	using org.garret.perst;
	
	
	/// <summary>
	/// Persistent class with no fields, whose readObject and writeObject do nothing, so a stored
	/// instance carries no data.
	/// </summary>
	public class RootKala : Persistent
	{
		
		public override void readObject(IInputStream @in)
		{
		}
		
		public override void writeObject(IOutputStream @out)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RootKala()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RootKala(Storage db) : base(db)
		{

		}
	}
}
