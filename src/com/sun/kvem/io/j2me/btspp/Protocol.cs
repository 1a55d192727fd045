/*
 * Supplies BTSPPNetmonConnection and BTSPPNetmonNotifier objects to the inherited btspp protocol
 * handler through two overridden factory methods. Each object is built from the inherited
 * origName.
 */
using System;
using ikvm.@internal;
using ikvm.lang;
using java.io;
using java.lang;
using com.sun.kvem.jsr082.impl.bluetooth;
using Runtime = java.lang.Runtime;
using Object = java.lang.Object;
using Class = java.lang.Class;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

/**
 * Bluetooth RFCOMM connection support.
 */

namespace com.sun.kvem.io.j2me.btspp
{
        public sealed class Protocol : com.sun.midp.io.j2me.btspp.Protocol
        {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(17)]
                public Protocol()
                   : base()
                {
                }

                /// <summary>
                /// Builds the client-side connection object from origName. Any IOException from the
                /// constructor reaches the caller.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(21)]
                [ThrowsAttribute(new string[] { "java.io.IOException" })]
                protected internal override BTConnectionBase createConnection()
                {
                        return new BTSPPNetmonConnection(origName);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(26)]
                [ThrowsAttribute(new string[] { "java.io.IOException" })]
                protected internal override com.sun.kvem.jsr082.impl.bluetooth.BTNotifierBase createNotifier()
                {
                        // BTSPPNetmonNotifier.ensureInitialized runs before the constructor, so
                        // that step comes first for every notifier built here. Keep the two calls
                        // in this order.
                        BTSPPNetmonNotifier.ensureInitialized();
                        return new BTSPPNetmonNotifier(origName);
                }
        }
}
