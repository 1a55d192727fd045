/*
 * Maps a MIDlet to its state for the MIDP state-map base class, but the only lookup throws instead
 * of returning a state.
 */
using System.Runtime.CompilerServices;

namespace javax.microedition.midlet
{
	internal sealed class MIDletStateMapImpl : global::com.sun.midp.midlet.MIDletStateMap
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MIDletStateMapImpl()
		{
		}
		protected internal override global::com.sun.midp.midlet.MIDletState getStateImpl(global::javax.microedition.midlet.MIDlet midlet)
		{
			// Every call raises NoSuchMethodError naming MIDlet.getProxy, so no caller receives a
			// MIDletState.
			throw new global::java.lang.NoSuchMethodError("javax.microedition.midlet.MIDlet.getProxy()Ljavax.microedition.midlet.MIDletProxy;");
		}
	}
}
