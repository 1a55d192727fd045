/*
 * Runs the client side of an OBEX session over a transport, accepts incoming OBEX server
 * connections through a notifier, and gives Bluetooth connections a base that settles security
 * with the peer. Each ClientSessionImpl request first passes lockCheckHeaders, which sets a busy
 * flag that unlock clears in a finally block, so requests on one session never overlap. connect
 * must succeed before disconnect, put, get, setPath or delete are accepted, and it records the
 * peer's packet size limit in maxSendLength. BTConnectionBase swaps one status byte each way
 * during setup and throws on the first failed security step; finish undoes its security
 * registration.
 */
using System;

namespace com.sun.kvem.jsr082.obex
{
    public class ClientSessionImpl : ObexPacketStream, javax.microedition.io.Connection, javax.obex.ClientSession
    {
        internal javax.obex.Operation operation;
        private object lockObject;
        private long connId;
        /// <summary>
        /// Owner tag for header sets this session builds from received replies; lockCheckHeaders
        /// rejects outgoing sets that carry this tag.
        /// </summary>
        private int owner;
        /// <summary>
        /// Guarded by lockObject; true from a successful lockCheckHeaders until the matching
        /// unlock.
        /// </summary>
        private bool busy;

        public ClientSessionImpl(ObexTransport transport) : base(transport)
        {
            lockObject = new java.lang.Object();
            operation = null;
            connId = -1L;
            owner = HeaderSetImpl.OWNER_CLIENT;
            isClient = true;
        }

        public override long getConnectionID()
        {
            return connId;
        }

        /// <summary>
        /// Every public request calls this before its try block, so a failure here leaves busy
        /// untouched and unlock is not reached.
        /// </summary>
        private void lockCheckHeaders(javax.obex.HeaderSet headers)
        {
            if (isClosed())
            {
                throw new java.io.IOException("session closed");
            }
            if (operation != null)
            {
                throw new java.io.IOException("already in operation");
            }
            if (headers != null)
            {
                // Only HeaderSetImpl instances whose owner differs from the session's pass. Sets
                // from createHeaderSet carry OWNER_CLIENT_USER and are accepted, while a set
                // returned by connect or setPath carries OWNER_CLIENT and is refused if passed
                // back in.
                if (!(headers is HeaderSetImpl) || ((HeaderSetImpl)headers).owner == owner)
                {
                    throw new java.lang.IllegalArgumentException("wrong headerset class");
                }
            }
            // Checking and setting busy under the lock makes the test-and-set atomic, so two
            // threads cannot both pass. The operation check above runs outside the lock.
            lock (lockObject)
            {
                if (busy)
                {
                    throw new java.io.IOException("already in operation");
                }
                busy = true;
            }
        }

        private void unlock()
        {
            lock (lockObject)
            {
                busy = false;
            }
        }

        public virtual javax.obex.HeaderSet createHeaderSet()
        {
            return new HeaderSetImpl(HeaderSetImpl.OWNER_CLIENT_USER);
        }

        internal override void onAuthenticationFailure(byte[] data)
        {
            if (operation != null)
            {
                operation.abort();
            }
            throw new java.io.IOException("server is not authenticated");
        }

        /// <summary>
        /// For packet type 193 a missing auth response is ignored. For any other type the running
        /// operation is aborted and the request fails.
        /// </summary>
        internal override void onMissingAuthResponse()
        {
            if (packetType != 193)
            {
                if (operation != null)
                {
                    operation.abort();
                }
                throw new java.io.IOException("no auth response from server");
            }
        }

        public override void setConnectionID(long id)
        {
            // The id must fit in an unsigned 32-bit value, 0 to 4294967295. The constructor's -1
            // is outside this range, so it cannot be restored through this method.
            if (id < 0L || id > 4294967295L)
            {
                throw new java.lang.IllegalArgumentException("invalid id");
            }
            connId = id;
        }

        internal override void headerTooLarge()
        {
            throw new java.io.IOException("header too large");
        }

        public virtual javax.obex.HeaderSet connect(javax.obex.HeaderSet headers)
        {
            lockCheckHeaders(headers);
            try
            {
                if (isConnected)
                {
                    throw new java.io.IOException("already connected");
                }
                // Byte 0 is the request code, byte 3 is the value the reply must echo in its own
                // byte 3, and bytes 5-6 carry this side's maximum packet length high byte first.
                // For example, a maximum of 4096 gives 16 and 0.
                byte[] packet = new byte[7];
                packet[0] = 0x80;
                packet[1] = 0;
                packet[2] = 0;
                packet[3] = 16;
                packet[4] = 0;
                packet[5] = unchecked((byte)(OBEX_MAXIMUM_PACKET_LENGTH / 256));
                packet[6] = unchecked((byte)(OBEX_MAXIMUM_PACKET_LENGTH % 256));
                sendPacket(packet, -1L, (HeaderSetImpl)headers, true);
                recvPacket();
                if (packetLength < 7 || buffer[3] != 16)
                {
                    throw new java.io.IOException("unsupported server obex version");
                }
                HeaderSetImpl result = new HeaderSetImpl(owner);
                parsePacketHeaders(result, 7);
                // If the server asked for authentication, the same connect packet is sent once
                // more with authFailed cleared, and that second reply replaces the first one's
                // headers and length fields.
                if (shouldSendAuthResponse())
                {
                    authFailed = false;
                    sendPacket(packet, -1L, (HeaderSetImpl)headers, true);
                    recvPacket();
                    if (packetLength < 7 || buffer[3] != 16)
                    {
                        throw new java.io.IOException("unsupported server obex version");
                    }
                    result = new HeaderSetImpl(owner);
                    parsePacketHeaders(result, 7);
                }
                // The peer's limit sits in reply bytes 5-6 and is capped at the local maximum. A
                // peer offering 65535 against a local 4096 leaves maxSendLength at 4096.
                maxSendLength = decodeLength16(5);
                if (maxSendLength > OBEX_MAXIMUM_PACKET_LENGTH)
                {
                    maxSendLength = OBEX_MAXIMUM_PACKET_LENGTH;
                }
                // Any reply type other than 160 still returns the parsed headers but leaves the
                // session unconnected, so the caller must inspect the headers.
                if (packetType == 160)
                {
                    if (authFailed)
                    {
                        throw new java.io.IOException("server is not authenticated");
                    }
                    isConnected = true;
                }
                return result;
            }
            finally
            {
                unlock();
            }
        }

        public virtual javax.obex.HeaderSet disconnect(javax.obex.HeaderSet headers)
        {
            lockCheckHeaders(headers);
            try
            {
                if (!isConnected)
                {
                    throw new java.io.IOException("not connected");
                }
                // The stored connection id goes with the request, unlike connect, which passes -1.
                sendPacket(ObexPacketStream.PACKET_DISCONNECT, connId, (HeaderSetImpl)headers, true);
                recvPacket();
                HeaderSetImpl result = new HeaderSetImpl(owner);
                // Disconnect replies have only a 3-byte fixed part, so header parsing starts at
                // offset 3.
                parsePacketHeaders(result, 3);
                if (packetType == 160)
                {
                    isConnected = false;
                }
                return result;
            }
            finally
            {
                unlock();
            }
        }

        public virtual javax.obex.Operation put(javax.obex.HeaderSet headers)
        {
            lockCheckHeaders(headers);
            try
            {
                if (!isConnected)
                {
                    throw new java.io.IOException("not connected");
                }
                // The third argument is false here and true in get, which sets the operation kind.
                // The session's operation field is returned rather than the new object.
                new ClientOperation(this, (HeaderSetImpl)headers, false);
                return operation;
            }
            finally
            {
                // busy is cleared on return even though the returned operation may still be
                // exchanging packets.
                unlock();
            }
        }

        public virtual javax.obex.Operation get(javax.obex.HeaderSet headers)
        {
            lockCheckHeaders(headers);
            try
            {
                if (!isConnected)
                {
                    throw new java.io.IOException("not connected");
                }
                new ClientOperation(this, (HeaderSetImpl)headers, true);
                return operation;
            }
            finally
            {
                unlock();
            }
        }

        public virtual javax.obex.HeaderSet setPath(javax.obex.HeaderSet headers, bool backup, bool create)
        {
            lockCheckHeaders(headers);
            try
            {
                if (!isConnected)
                {
                    throw new java.io.IOException("not connected");
                }
                // The flags byte adds 1 when backing up and 2 when not creating. For example,
                // backup with no create gives 3, and a plain descent that may create gives 0.
                byte[] data = new byte[] { 0x85, 0, 0, (byte)((backup ? 1 : 0) + (create ? 0 : 2)), 0 };
                sendPacket(data, connId, (HeaderSetImpl)headers, true);
                recvPacket();
                HeaderSetImpl result = new HeaderSetImpl(owner);
                parsePacketHeaders(result, 3);
                return result;
            }
            finally
            {
                unlock();
            }
        }

        public virtual javax.obex.HeaderSet delete(javax.obex.HeaderSet headers)
        {
            lockCheckHeaders(headers);
            try
            {
                if (!isConnected)
                {
                    throw new java.io.IOException("not connected");
                }
                // Delete is a put-type operation built from the headers alone. Reading the
                // response code drives the exchange to its end, and the operation is closed before
                // busy is cleared.
                ClientOperation op = new ClientOperation(this, (HeaderSetImpl)headers, false);
                op.getResponseCode();
                javax.obex.HeaderSet received = op.getReceivedHeaders();
                op.close();
                return received;
            }
            finally
            {
                unlock();
            }
        }
    }

    public class SessionNotifierImpl : java.lang.Object, javax.microedition.io.Connection, javax.obex.SessionNotifier
    {
        /// <summary>
        /// Set to null by close, and acceptAndOpen treats null as a closed notifier.
        /// </summary>
        private ObexTransportNotifier notifier;

        public SessionNotifierImpl(ObexTransportNotifier notifier)
        {
            this.notifier = notifier;
        }

        public virtual javax.microedition.io.Connection getTransport()
        {
            return notifier.getUnderlyingConnection();
        }

        public virtual javax.microedition.io.Connection acceptAndOpen(javax.obex.ServerRequestHandler handler, javax.obex.Authenticator auth)
        {
            if (notifier == null)
            {
                throw new java.io.IOException("session closed");
            }
            // A null handler is refused before the transport accepts anything, so no peer
            // connection is consumed.
            if (handler == null)
            {
                throw new java.lang.NullPointerException("null handler");
            }
            ObexTransport transport = notifier.acceptAndOpen();
            return new ServerConnectionImpl(transport, handler, auth);
        }

        public virtual javax.microedition.io.Connection acceptAndOpen(javax.obex.ServerRequestHandler handler)
        {
            return acceptAndOpen(handler, null);
        }

        /// <summary>
        /// Safe to call twice, because the second call finds notifier null and only reassigns it.
        /// </summary>
        public virtual void close()
        {
            if (notifier != null)
            {
                notifier.close();
            }
            notifier = null;
        }
    }
}

namespace com.sun.kvem.jsr082.impl.bluetooth
{
    using com.sun.kvem.jsr082.impl.io;

    public abstract class BTConnectionBase : BTHandlerBase, javax.microedition.io.Connection, com.sun.kvem.jsr082.bluetooth.BluetoothConnection
    {
        private bool isFinished;
        /// <summary>
        /// Null until setRemoteAddress runs. getRemoteDevice treats null as a notifier and throws.
        /// </summary>
        private com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl remoteDevice;
        private bool authorized;
        private bool encrypted;
        private bool serverSide;
        private SecurityState securityState;
        protected internal JSR082Connection conn;
        private const bool DEBUG = false;

        protected internal abstract int clientConnectionGetTransportPort(string str, int i);

        public abstract void close();

        /// <summary>
        /// Codes 1-4 name the step that failed: authorize, authenticate, encrypt or master switch.
        /// Any other code, such as one read from the peer, gives a null message.
        /// </summary>
        private string getErrorMessage(int code)
        {
            switch (code)
            {
                case 1:
                    return "not authorized";
                case 2:
                    return "not authenticated";
                case 3:
                    return "not encrypted";
                case 4:
                    return "unable to switch master";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Registers this connection with the device's shared SecurityState. This must run before
        /// waitSecurityExchange, either init method or finish, since they all use securityState.
        /// </summary>
        internal virtual void setRemoteAddress(string address)
        {
            com.sun.kvem.jsr082.bluetooth.DiscoveryAgentImpl agent = control.getDiscoveryAgent();
            remoteDevice = agent.getRemoteDevice(address);
            securityState = SecurityState.getSecurityState(remoteDevice);
            securityState.addConnection(this);
        }

        protected internal BTConnectionBase()
        {
        }

        public virtual com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl getRemoteDevice()
        {
            if (isFinished)
            {
                throw new java.io.IOException("connection closed");
            }
            if (remoteDevice == null)
            {
                throw new java.lang.IllegalArgumentException("is notifier");
            }
            return remoteDevice;
        }

        public virtual bool isAuthorized()
        {
            return authorized;
        }

        public virtual bool isEncrypted()
        {
            return encrypted;
        }

        public virtual bool isServerSide()
        {
            return serverSide;
        }

        public virtual void setEncrypted(bool on)
        {
            encrypted = on;
        }

        public virtual void setAuthorized()
        {
            authorized = true;
        }

        protected internal virtual void waitSecurityExchange()
        {
            securityState.waitSecurityExchange();
        }

        /// <summary>
        /// Does not call setRemoteAddress, so remoteDevice and securityState must already be set.
        /// The client sends its own address, reads the server's status byte, runs its local checks,
        /// then writes its own status, mirroring initServerConnection's order.
        /// </summary>
        protected internal virtual void initClientConnection(JSR082Connection conn, int mode, bool master, bool authenticate, bool encrypt)
        {
            this.conn = conn;
            this.mode = mode;
            SecurityListener.writeBTAddress(conn, control.getBluetoothAddress());
            bool success = true;
            int errorCode = 0;
            byte[] data = new byte[1];
            conn.read(data);
            // A nonzero byte is the server's error code, read as signed. It skips all local checks
            // and is reported unchanged.
            if (data[0] != 0)
            {
                success = false;
                errorCode = (sbyte)data[0];
            }
            // errorCode is set before each step, so when that step fails the code names it. Later
            // steps are skipped once success is false.
            if (success && master)
            {
                errorCode = 4;
                success = securityState.requestMaster();
            }
            if (authenticate || control.forceAuthenticate)
            {
                if (success)
                {
                    errorCode = 2;
                    success = remoteDevice.authenticate();
                }
            }
            if (encrypt || control.forceEncrypt)
            {
                if (success)
                {
                    errorCode = 3;
                    // The caller's encrypt flag is passed through, which can be false when
                    // encryption runs only because control.forceEncrypt is set.
                    success = remoteDevice.encrypt(this, encrypt);
                }
            }
            data[0] = (byte)(success ? 0 : errorCode);
            conn.write(data);
            // On failure the connection is unregistered from the security state before throwing,
            // so finish is not needed afterward.
            if (!success)
            {
                securityState.removeConnection(this);
                throw new javax.bluetooth.BluetoothConnectionException(2, getErrorMessage(errorCode));
            }
        }

        /// <summary>
        /// The server reads the client's address first, then runs master switch, authorize,
        /// authenticate and encrypt in that order, writes its status, and finally reads the
        /// client's status.
        /// </summary>
        protected internal virtual void initServerConnection(JSR082Connection conn, BTNotifierBase parent, int mode, bool master, bool authorize, bool authenticate, bool encrypt)
        {
            this.conn = conn;
            this.mode = mode;
            serverSide = true;
            string address = SecurityListener.readBTAddress(conn);
            setRemoteAddress(address);
            int errorCode = 0;
            bool success = true;
            byte[] data = new byte[1];
            if (master)
            {
                errorCode = 4;
                success = securityState.requestMaster();
            }
            if (authorize || control.forceAuthorize)
            {
                if (success)
                {
                    errorCode = 1;
                    success = remoteDevice.authorize(this);
                    // Authorizing forces the following authentication step for this connection.
                    authenticate = true;
                }
            }
            if (authenticate || control.forceAuthenticate)
            {
                if (success)
                {
                    errorCode = 2;
                    success = remoteDevice.authenticate();
                }
            }
            if (encrypt || control.forceEncrypt)
            {
                if (success)
                {
                    errorCode = 3;
                    success = remoteDevice.encrypt(this, true);
                }
            }
            data[0] = (byte)(success ? 0 : errorCode);
            conn.write(data);
            conn.read(data);
            // The client's code counts only if the server's own checks passed. Otherwise the
            // server's code is kept.
            if (success && data[0] != 0)
            {
                errorCode = (sbyte)data[0];
                success = false;
            }
            if (!success)
            {
                securityState.removeConnection(this);
                throw new javax.bluetooth.BluetoothConnectionException(2, getErrorMessage(errorCode));
            }
        }

        /// <summary>
        /// Turns off encryption for this connection and unregisters it before marking it finished.
        /// After that getRemoteDevice throws and the underlying connection is closed.
        /// </summary>
        protected internal void finish()
        {
            securityState.encrypt(this, false);
            securityState.removeConnection(this);
            isFinished = true;
            conn.close();
        }
    }
}
