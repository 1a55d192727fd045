/*
 * Swaps the concrete types built by the base IrDA OBEX protocol handler: its two factory overrides
 * return Netmon connection and notifier objects, each built from origName. The base class decides
 * when these factories run.
 */
using com.sun.midp.security;
using java.lang;
using java.util;
using javax.microedition.io;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.sun.kvem.io.j2me.irdaobex
{
    public sealed class Protocol : com.sun.midp.io.j2me.irdaobex.Protocol, ImplicitlyTrustedClass
    {
        [LineNumberTable(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Protocol() : base()
        {
        }

        [LineNumberTable(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override com.sun.midp.io.j2me.irdaobex.IRDAOBEXConnection createIRDAOBEXConnection()
        {
            // Client connections get origName as is; no parsing or checking happens here.
            return new IRDAOBEXNetmonConnection(origName);
        }

        [LineNumberTable(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override com.sun.midp.io.j2me.irdaobex.IRDAOBEXNotifier createIRDAOBEXNotifier()
        {
            // Notifiers get the same origName, so both factories build from one name.
            return new IRDAOBEXNetmonNotifier(origName);
        }

        [HideFromJava]
        void ImplicitlyTrustedClass.initSecurityDomain(SecurityDomain securityDomain)
        {
            // Any call to initSecurityDomain through the interface throws AbstractMethodError, so
            // no security domain is kept by this class.
            throw new AbstractMethodError("com.sun.kvem.io.j2me.irdaobex.Protocol.initSecurityDomain(Lcom.sun.midp.security.SecurityDomain;)V");
        }
    }
}
