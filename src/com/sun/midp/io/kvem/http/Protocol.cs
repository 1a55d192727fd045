/*
 * Handles HTTP connections by extending the base handler. When the shared HTTP agent reports that
 * it is enabled, each new connection is wrapped so its streams are passed to that agent; otherwise
 * the connection is returned unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using javax.microedition.io;
using com.sun.kvem.netmon;

namespace com.sun.midp.io.kvem.http{
	public class Protocol:com.sun.midp.io.j2me.http.Protocol{

/// <summary>
/// Makes sure the base class is initialised before this class is first used.
/// </summary>
[IKVM.Attributes.HideFromJavaAttribute]static Protocol(){global::com.sun.midp.io.j2me.http.Protocol.ensureInitialized();}
[MethodImpl(MethodImplOptions.NoInlining)][SpecialName]public new static void ensureInitialized(){}
[MethodImpl(MethodImplOptions.NoInlining)]public Protocol():base(){}

/// <summary>
/// The base class opens the connection first; saved_url, which the base class holds, is passed to
/// the wrapper as the URL.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)][IKVM.Attributes.ThrowsAttribute(new String[]{"java.io.IOException"})]protected internal override javax.microedition.io.StreamConnection connect(){javax.microedition.io.StreamConnection con=base.connect();if (global::com.sun.kvem.netmon.HttpAgent.instance().isEnabled()){return new global::com.sun.kvem.netmon.StreamConnectionStealer(saved_url,con,global::com.sun.kvem.netmon.HttpAgent.instance());}return con;}}}
