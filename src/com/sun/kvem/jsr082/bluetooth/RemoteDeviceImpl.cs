/*
 * Represents a remote Bluetooth device and forwards its security queries and actions to a BCC
 * controller fetched once at construction. Methods that take a Connection first unwrap it to a
 * BluetoothConnection, looking through an ObexPacketStream to its transport. Encrypt, authorize
 * and isAuthorized then check that the connection's remote device equals this one. Authorization
 * is kept as a flag on each connection.
 */
using System;
using com.sun.kvem.jsr082.obex;
using javax.bluetooth;
using javax.microedition.io;

namespace com.sun.kvem.jsr082.bluetooth
{
	public sealed class RemoteDeviceImpl : javax.bluetooth.RemoteDevice
	{
		/// <summary>
		/// Shared controller taken from LocalDeviceImpl when the device is built; authentication,
		/// encryption, trust, authorization and name lookups all go through it.
		/// </summary>
		private BCC bcc;

		private String friendlyName;

		public static javax.bluetooth.RemoteDevice getRemoteDevice(Connection conn)
		{
			if (conn == null)
			{
				throw new java.lang.NullPointerException("null connection");
			}
			BluetoothConnection bluetoothConnection = RemoteDeviceImpl.getBluetoothConnection(conn);
			return bluetoothConnection.getRemoteDevice();
		}

		public sealed override bool authenticate()
		{
			return bcc.authenticate(this);
		}

		public sealed override bool encrypt(Connection conn, bool on)
		{
			BluetoothConnection bluetoothConnection = RemoteDeviceImpl.getBluetoothConnection(conn);
			RemoteDeviceImpl remoteDevice = bluetoothConnection.getRemoteDevice();
			if (!base.equals(remoteDevice))
			{
				throw new java.lang.IllegalArgumentException("connection to other device");
			}
			return bcc.encrypt(this, bluetoothConnection, on);
		}

		public sealed override bool authorize(Connection conn)
		{
			BluetoothConnection bluetoothConnection = RemoteDeviceImpl.getBluetoothConnection(conn);
			RemoteDeviceImpl remoteDevice = bluetoothConnection.getRemoteDevice();
			if (!base.equals(remoteDevice))
			{
				throw new java.lang.IllegalArgumentException("connection to other device");
			}
			if (!bluetoothConnection.isServerSide())
			{
				throw new java.lang.IllegalArgumentException("not server side");
			}
			// Locking on the connection makes the check-then-set of the authorized flag atomic
			// between threads authorizing the same connection.
			lock(conn)
			{
				if (bluetoothConnection.isAuthorized())
				{
					return true;
				}
				// A trusted device is authorized without asking the controller, because the ||
				// skips bcc.authorize in that case.
				bool authorized = isTrustedDevice() || bcc.authorize(this, bluetoothConnection);
				// Authorization also needs authentication: if the device is not yet authenticated
				// and authenticating fails, the call returns false and the connection stays
				// unauthorized.
				if (authorized && !isAuthenticated() && !authenticate())
				{
					return false;
				}
				if (authorized)
				{
					bluetoothConnection.setAuthorized();
				}
				return authorized;
			}
		}

		internal RemoteDeviceImpl(String address)
			: base(address)
		{
			bcc = LocalDeviceImpl.getBCC();
		}

		private static BluetoothConnection getBluetoothConnection(Connection conn)
		{
			// Accepts a BluetoothConnection directly, or an ObexPacketStream whose transport is
			// one; a null connection gives NullPointerException and anything else
			// IllegalArgumentException.
			if (!(conn is BluetoothConnection))
			{
				if (!(conn is ObexPacketStream))
				{
					if (conn == null)
					{
						throw new java.lang.NullPointerException("null connection");
					}
					throw new java.lang.IllegalArgumentException("not bluetooth connection");
				}
				Connection transport = ((ObexPacketStream)conn).getTransport();
				if (!(transport is BluetoothConnection))
				{
					throw new java.lang.IllegalArgumentException("not bluetooth connection");
				}
				return (BluetoothConnection)transport;
			}
			return (BluetoothConnection)conn;
		}

		public sealed override bool isTrustedDevice()
		{
			return bcc.isTrustedDevice(this);
		}

		public sealed override bool isAuthenticated()
		{
			return bcc.isAuthenticated(this);
		}

		public sealed override bool isEncrypted()
		{
			return bcc.isEncrypted(this);
		}

		public sealed override string getFriendlyName(bool alwaysAsk)
		{
			// A null result from the controller leaves the cache empty, so the next call asks
			// again even when alwaysAsk is false.
			if (friendlyName == null || alwaysAsk)
			{
				friendlyName = bcc.getFriendlyName(this);
			}
			return friendlyName;
		}

		public sealed override bool isAuthorized(Connection conn)
		{
			BluetoothConnection bluetoothConnection = RemoteDeviceImpl.getBluetoothConnection(conn);
			RemoteDeviceImpl remoteDevice;
			try
			{
				remoteDevice = bluetoothConnection.getRemoteDevice();
			}
			catch (java.lang.IllegalArgumentException)
			{
				return false;
			}
			if (!base.equals(remoteDevice))
			{
				throw new java.lang.IllegalArgumentException("connection to other device");
			}
			return bluetoothConnection.isAuthorized();
		}

		public sealed override string toString()
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer("RemoteDevice[");
			stringBuffer.append("address=").append(base.getBluetoothAddress());
			stringBuffer.append(", name=").append((string)null);
			stringBuffer.append(", encrypted=").append(isEncrypted());
			stringBuffer.append(", authenticated=").append(isAuthenticated());
			stringBuffer.append("]");
			return stringBuffer.toString();
		}
	}
}
