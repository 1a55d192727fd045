/*
 * Serves a Bluetooth serial-port link as a StreamConnection by wrapping the inherited
 * JSR082Connection conn, which does the actual reading and writing. Each connection can open at
 * most one input stream and one output stream. A shared counter, objects, counts the connection
 * itself plus each open stream. The connection's close and each stream's close decrement it, and
 * whichever close brings it to zero calls finish. Every change to that counter and to the open
 * flags happens while holding the lock on conn. Before each transfer, the streams call
 * waitSecurityExchange and then pass the bytes through the connection's read and write.
 */
using System;
using System.Threading;
using ikvm.@internal;
using ikvm.lang;
using java.io;
using java.lang;
using javax.microedition.io;
using javax.bluetooth;
using com.sun.kvem.jsr082.impl.io;
using Runtime = java.lang.Runtime;
using Object = java.lang.Object;
using Class = java.lang.Class;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.sun.midp.io.j2me.btspp
{
        /// <summary>
        /// Mode bit 1 permits reading and bit 2 permits writing, so a connection opened with mode 3
        /// can hand out both streams.
        /// </summary>
        [ImplementsAttribute(new string[] {"javax.microedition.io.StreamConnection"})]
        public class BTSPPConnection : com.sun.kvem.jsr082.impl.bluetooth.BTConnectionBase, Connection, InputConnection, OutputConnection, StreamConnection
        {
                // Live-object count: it starts at 1 for the connection and rises by one per opened
                // stream. Example: opening both streams gives 3, and closing the connection, the
                // input and the output takes it to 2, 1, then 0. Only that last close calls
                // finish.
                private int objects;
                // Set once the input stream is handed out and never cleared, so a second
                // openInputStream call fails even after the first stream closes.
                private bool isOpened;
                // Same rule as isOpened, applied to the single output stream.
                private bool osOpened;
                [MethodImpl(MethodImplOptions.NoInlining)]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                [LineNumberTableAttribute(new byte[] {2, 104, 176, 106, 176, 109, 104, 144, 103, 110, 111})]
                public InputStream openInputStream()
                {
                        // The closed and permission checks run before the lock is taken, and they
                        // throw without touching the counter.
                        if (isClosed)
                        {
                                throw new IOException("connection closed");
                        }
                        // (mode & 1) tests the read bit, so a mode of 2 makes this throw.
                        if ((mode & 1) == 0)
                        {
                                throw new IOException("permission denied");
                        }
                        JSR082Connection monitor;
                        // Locks conn, the same object every close method locks, so the flag test
                        // and the counter increment cannot interleave with a close that reads
                        // objects.
                        Monitor.Enter(monitor = conn);
                        try
                        {
                                if (isOpened)
                                {
                                        throw new IOException("no more input streams");
                                }
                                isOpened = true;
                                objects++;
                        }
                        finally
                        {
                                Monitor.Exit(monitor);
                        }
                        // The stream is created outside the lock and holds only a reference back
                        // to this connection.
                        return new SPPInputStream(this);
                }
                
                // Mirrors openInputStream but uses the write bit of mode and osOpened. Its
                // increment happens under the same conn lock.
                [MethodImpl(MethodImplOptions.NoInlining)]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                [LineNumberTableAttribute(new byte[] {21, 104, 176, 106, 176, 109, 104, 144, 103, 110, 111})]
                public OutputStream openOutputStream()
                {
                        if (isClosed)
                        {
                                throw new IOException("connection closed");
                        }
                        if ((mode & 2) == 0)
                        {
                                throw new IOException("permission denied");
                        }
                        JSR082Connection monitor;
                        Monitor.Enter(monitor = conn);
                        try
                        {
                                if (osOpened)
                                {
                                        throw new IOException("no more output streams");
                                }
                                osOpened = true;
                                objects++;
                        }
                        finally
                        {
                                Monitor.Exit(monitor);
                        }
                        return new SPPOutputStream(this);
                }
                
                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(new byte[] {159, 175, 8, 135})]
                protected internal BTSPPConnection()
                   : base()
                {
                        // Counts the connection itself, so the count reaches zero only after the
                        // connection and every stream it handed out are closed.
                        objects = 1;
                }
                
                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(new byte[] {159, 179, 162})]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                protected internal override int clientConnectionGetTransportPort(string remoteAddress, int psmOrChannel)
                {
                        // Port lookup for a client connection is delegated to control, with the
                        // remote address and the PSM or channel number passed unchanged.
                        return control.getBTSPPNotifierPort(remoteAddress, psmOrChannel);
                }
                
                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(44)]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                public DataInputStream openDataInputStream()
                {
                        // Wraps a fresh input stream, so the same one-stream limit and permission
                        // checks apply. A DataInputStream and a plain openInputStream stream
                        // cannot both be obtained.
                        return new DataInputStream(openInputStream());
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(48)]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                public DataOutputStream openDataOutputStream()
                {
                        // Same as the data input case: this uses up the single output stream slot.
                        return new DataOutputStream(openOutputStream());
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(new byte[] {159, 100, 172, 141})]
                [ThrowsAttribute(new string[] {"javax.bluetooth.BluetoothConnectionException", "java.io.IOException"})]
                protected internal override void initServerConnection(JSR082Connection conn, com.sun.kvem.jsr082.impl.bluetooth.BTNotifierBase parent, int mode, bool master, bool authorize, bool authenticate, bool encrypt)
                {
                        // Adds nothing to the base setup; all arguments pass through unchanged.
                        base.initServerConnection(conn, parent, mode, master, authorize, authenticate, encrypt);
                }
                
                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(new byte[] {160, 64, 110})]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                protected internal virtual void write(byte[] output, int offset, int length)
                {
                        // Raw pass-through with no closed or security checks. SPPOutputStream
                        // performs those before calling here.
                        conn.write(output, offset, length);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(184)]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                protected internal virtual int read(byte[] input, int offset, int length)
                {
                        // Returns conn.read's result directly. SPPInputStream does the closed
                        // check and the security wait before calling this.
                        return conn.read(input, offset, length);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                [LineNumberTableAttribute(new byte[] {160, 74, 109, 104, 152, 103, 110, 104, 134, 111})]
                [ThrowsAttribute(new string[] {"java.io.IOException"})]
                public override void close()
                {
                        // Uses the conn lock shared with the stream close methods, so concurrent
                        // closes decrement objects one at a time and exactly one of them sees
                        // zero.
                        lock (conn)
                        {
                                // A repeated close does nothing, so the connection's own share of
                                // the count is released only once.
                                if (isClosed)
                                {
                                        return;
                                }
                                isClosed = true;
                                objects--;
                                if (objects == 0)
                                {
                                        // While streams are still open, finish waits until the
                                        // last of them closes.
                                        finish();
                                }
                        }
                }

        // These static helpers give the nested stream classes access to this connection's members.
        // Each one simply forwards to the instance member it names.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(27)]
                internal static void accessWaitSecurityExchangeInput(BTSPPConnection connection)
        {
            connection.waitSecurityExchange();
        }

        // available and the stream close methods use these helpers to reach conn directly, and the
        // stream closes lock on the returned object.
        [LineNumberTableAttribute(27)]
                internal static JSR082Connection accessConnectionForAvailable(BTSPPConnection connection)
        {
            return connection.conn;
        }

        [LineNumberTableAttribute(27)]
                internal static JSR082Connection accessConnectionForInputClose(BTSPPConnection connection)
        {
            return connection.conn;
        }

        [LineNumberTableAttribute(27)]
                internal static int accessDecrementObjects(BTSPPConnection connection)
        {
            // The post-decrement returns the old value. Callers ignore it and read the new count
            // through accessObjects.
            return connection.objects--;
        }

        [LineNumberTableAttribute(27)]
                internal static int accessObjects(BTSPPConnection connection)
        {
            return connection.objects;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(27)]
                [ThrowsAttribute(new string[] { "java.io.IOException" })]
        internal static void accessFinishInput(BTSPPConnection connection)
        {
            // The input and output variants both call the same finish; each stream uses its own
            // variant when it drops the count to zero.
            connection.finish();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(27)]
                internal static void accessWaitSecurityExchangeOutput(BTSPPConnection connection)
        {
            connection.waitSecurityExchange();
        }

        [LineNumberTableAttribute(27)]
                internal static JSR082Connection accessConnectionForOutputClose(BTSPPConnection connection)
        {
            return connection.conn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(27)]
                [ThrowsAttribute(new string[] { "java.io.IOException" })]
        internal static void accessFinishOutput(BTSPPConnection connection)
        {
            connection.finish();
        }

        // Input side handed out by openInputStream. Its isClosed flag is separate from the
        // connection's, so closing the connection does not stop reads through this stream.
        [InnerClass(null, Modifiers.Private | Modifiers.Final)]
                [SourceFileAttribute("BTSPPConnection.java")]
                internal sealed class SPPInputStream : InputStream
                {
                        [Modifiers(Modifiers.Private | Modifiers.Final)]
                        private BTSPPConnection connection;
                        /// <summary>
                        /// Guards against a double close, so this stream subtracts from the shared
                        /// count at most once.
                        /// </summary>
                        private bool isClosed;

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [LineNumberTableAttribute(92)]
                        internal SPPInputStream(BTSPPConnection connection)
                        {
                                // Keeps a back reference used for every read, for the security
                                // wait and for the shared close count.
                                this.connection = connection;
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 45, 103, 104, 102 })]
                        public override int read()
                        {
                                // Reads through a one-element buffer by way of the inherited
                                // read(byte[]), which calls the three-argument overload below.
                                byte[] array = new byte[1];
                                int count = base.read(array);
                                if (count == -1)
                                {
                                        return -1;
                                }
                                // A C# byte is unsigned, so the result ranges from 0 to 255 and
                                // never collides with -1. For example, a byte 0xFF returns 255.
                                return array[0];
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 53, 104, 176, 107 })]
                        public override int read(byte[] array, int offset, int length)
                        {
                                if (isClosed)
                                {
                                        throw new IOException("stream closed");
                                }
                                // waitSecurityExchange runs before every read, so no data is taken
                                // from conn until it returns.
                                BTSPPConnection.accessWaitSecurityExchangeInput(connection);
                                return connection.read(array, offset, length);
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 62, 104, 144 })]
                        public override int available()
                        {
                                if (isClosed)
                                {
                                        throw new IOException("stream closed");
                                }
                                // Reports conn.ready() as the available byte count, without the
                                // security wait that read performs.
                                return BTSPPConnection.accessConnectionForAvailable(connection).ready();
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 69, 114, 104, 152, 103, 108, 109, 139, 111 })]
                        public override void close()
                        {
                                // Locks the same conn as BTSPPConnection.close, which keeps the
                                // decrement and the zero test atomic across all three closers.
                                lock (BTSPPConnection.accessConnectionForInputClose(connection))
                                {
                                        if (isClosed)
                                        {
                                                return;
                                        }
                                        isClosed = true;
                                        BTSPPConnection.accessDecrementObjects(connection);
                                        // Re-reads the count after decrementing. If the connection
                                        // and the output stream are already closed, this close
                                        // reaches zero and calls finish.
                                        if (BTSPPConnection.accessObjects(connection) == 0)
                                        {
                                                BTSPPConnection.accessFinishInput(connection);
                                        }
                                }
                        }
                        }

                // Output counterpart of SPPInputStream, with the same separate closed flag and
                // shared-count close.
                [InnerClass(null, Modifiers.Private | Modifiers.Final)]
                [SourceFileAttribute("BTSPPConnection.java")]
                internal sealed class SPPOutputStream : OutputStream
                {
                        [Modifiers(Modifiers.Private | Modifiers.Final)]
                        private BTSPPConnection connection;
                        private bool isClosed;

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [LineNumberTableAttribute(135)]
                        internal SPPOutputStream(BTSPPConnection connection)
                        {
                                this.connection = connection;
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 88, 113 })]
                        public override void write(int b)
                        {
                                // Sends only the low eight bits of b, so 0x1FF is written as 0xFF.
                                // The inherited write(byte[]) forwards to the three-argument
                                // overload.
                                base.write(new byte[] {unchecked((byte)b)});
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 93, 104, 144, 107, 110 })]
                        public override void write(byte[] array, int offset, int length)
                        {
                                // A write after close throws before the security wait runs or conn
                                // is touched.
                                if (isClosed)
                                {
                                        throw new IOException("stream closed");
                                }
                                // waitSecurityExchange runs before every write, so nothing reaches
                                // conn until it returns.
                                BTSPPConnection.accessWaitSecurityExchangeOutput(connection);
                                connection.write(array, offset, length);
                        }

                        [MethodImpl(MethodImplOptions.NoInlining)]
                        [ThrowsAttribute(new string[] { "java.io.IOException" })]
                        [LineNumberTableAttribute(new byte[] { 101, 114, 104, 152, 103, 108, 109, 139, 111 })]
                        public override void close()
                        {
                                // Same locked decrement as the input stream. Whichever of the
                                // connection and its two streams closes last triggers finish.
                                lock (BTSPPConnection.accessConnectionForOutputClose(connection))
                                {
                                        if (isClosed)
                                        {
                                                return;
                                        }
                                        isClosed = true;
                                        BTSPPConnection.accessDecrementObjects(connection);
                                        if (BTSPPConnection.accessObjects(connection) == 0)
                                        {
                                                BTSPPConnection.accessFinishOutput(connection);
                                        }
                                }
                        }
                }
        }
}
