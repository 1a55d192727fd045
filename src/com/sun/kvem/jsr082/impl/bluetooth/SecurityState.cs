/*
 * Tracks the Bluetooth link security for each remote device: master role, authentication and
 * encryption. It also keeps local requests from overlapping with requests that arrive from the
 * peer. Instances are shared through a static table keyed by device, and each is created on first
 * lookup. A local operation claims the request lock with startRequest, reads the cached flag and,
 * if needed, sends a command outside the monitor. It keeps the result only when endRequest reports
 * that no remote request marked it failed; otherwise it undoes its tentative changes and loops.
 * Remote requests go through resetRequest, where the master flag decides which side yields.
 */
using System;
using System.Runtime.CompilerServices;
using IOException = java.io.IOException;
using BluetoothStateException = javax.bluetooth.BluetoothStateException;
using LocalDevice = javax.bluetooth.LocalDevice;


namespace com.sun.kvem.jsr082.impl.bluetooth
{
	internal sealed class SecurityState : global::java.lang.Object
	{
		/// <summary>
		/// True when the local address string compares greater than the remote one; resetRequest
		/// uses it to pick which side wins a collision.
		/// </summary>
		private bool master;

		private global::com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl remoteDevice;

		private BluetoothController control;

		/// <summary>
		/// Device-to-state map, accessed only under the class lock in getSecurityState.
		/// </summary>
		private static global::java.util.Hashtable table;

		/// <summary>
		/// Open connection count, changed atomically by addConnection and removeConnection;
		/// authenticate refuses to run while it is zero.
		/// </summary>
		private int numConn;

		/// <summary>
		/// Threads still inside startRequest waiting to claim the lock; a nonzero value lets
		/// waitSecurityExchange return early.
		/// </summary>
		private int waitingRequests;

		/// <summary>
		/// Holds STATE_IDLE, STATE_REQUEST while a local exchange runs, or STATE_REQUEST_FAILED
		/// after a remote request pre-empted that exchange on the non-master side.
		/// </summary>
		private int @lock;

		private bool encrypted;

		private bool authenticated;

		/// <summary>
		/// Connections counted as encrypted; only a change between zero and nonzero needs a
		/// link-level exchange.
		/// </summary>
		private int encryptedConn;

		/// <summary>
		/// Cached result of requestMaster; remoteRequestForMaster answers with its inverse.
		/// </summary>
		private bool forceMaster;

		private const bool DEBUG = false;

		private const int STATE_IDLE = 0;

		private const int STATE_REQUEST = 1;

		private const int STATE_REQUEST_FAILED = 2;

		static SecurityState()
		{
			{
				table = new global::java.util.Hashtable();
			}
		}

		/// <summary>
		/// Returns the one shared state per device; holding the class lock makes concurrent first
		/// lookups get the same instance.
		/// </summary>
		public static global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState getSecurityState(global::com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl dev)
		{
			global::java.lang.Class @class = global::ikvm.@internal.ClassLiteral<SecurityState>.Value;
			global::System.Threading.Monitor.Enter(@class);
			try
			{
				global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState state = (global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState) global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.table.get(dev);
				if (state == null)
				{
					state = new global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState(dev);
					global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.table.put(dev, state);
				}

				return state;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(@class);
			}
		}

		/// <summary>
		/// Waits while a request holds the lock and none is queued, rechecking after every wakeup.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void waitSecurityExchange()
		{
			while (true)
			{
				if (this.@lock == STATE_IDLE || this.waitingRequests != 0)
				{
					break;
				}

				try
				{
					this.wait();
				}
				catch (global::java.lang.InterruptedException)
				{
				}
			}

			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("waitSecurityExchange(): done");
		}

		/// <summary>
		/// Answers true at once if master was granted earlier. A BluetoothStateException releases
		/// the lock and retries, while an IOException releases it and propagates. The peer's answer
		/// is cached only if endRequest succeeds; otherwise the whole request repeats.
		/// </summary>
		public bool requestMaster()
		{
			while (true)
			{
				bool before;
				global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState obj;
				System.Threading.Monitor.Enter(obj = this);
				try
				{
					this.startRequest();
					before = this.forceMaster;
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}

				if (before)
				{
					this.endRequest();
					return true;
				}

				bool ret;
				try
				{
					ret = SecurityListener.sendCommand(this.remoteDevice, SecurityListener.FORCE_MASTER, true);
				}
				catch (global::javax.bluetooth.BluetoothStateException)
				{
					this.endRequest();
					continue;
				}
				catch (global::java.io.IOException)
				{
					this.endRequest();
					throw;
				}

				System.Threading.Monitor.Enter(obj = this);
				try
				{
					if (this.endRequest())
					{
						this.forceMaster = ret;
						return ret;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}
			}
		}

		public bool encrypt(global::com.sun.kvem.jsr082.bluetooth.BluetoothConnection conn, bool enc)
		{
			// With encryption forbidden, a request to disable succeeds (true) and a request to
			// enable fails (false), without touching any state.
			if (this.control.forceNoEncrypt)
			{
				return !enc;
			}

			if (enc)
			{
				// Encryption requires authentication first; a false result returns before the
				// request lock is taken.
				if (!this.authenticate())
				{
					return false;
				}
			}

			while (true)
			{
				bool before;
				int encryptedConnCount;
				global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState obj;
				System.Threading.Monitor.Enter(obj = this);
				try
				{
					this.startRequest();
					before = this.encrypted;
					encryptedConnCount = this.encryptedConn;
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}

				// The connection already has the requested setting, so the lock is released and
				// nothing changes.
				if (conn.isEncrypted() == enc)
				{
					this.endRequest();
					return true;
				}

				// The connection flag and the local count are changed tentatively; every retry or
				// failure path below reverts the flag.
				conn.setEncrypted(enc);
				if (enc)
				{
					encryptedConnCount++;
				}
				else
				{
					encryptedConnCount--;
				}

				// If the link-level encrypted flag already matches whether any connection
				// stays encrypted, no remote exchange is needed. For example, with the flag true and 2
				// encrypted connections, encrypting a third gives 3, which is nonzero, so no
				// command is sent.
				if (before == (encryptedConnCount != 0))
				{
					System.Threading.Monitor.Enter(obj = this);
					try
					{
						if (this.endRequest())
						{
							this.encryptedConn = encryptedConnCount;
							return true;
						}

						// A remote request pre-empted this one, so the tentative flag is undone
						// and the loop starts over.
						conn.setEncrypted(!enc);
						continue;
					}
					finally
					{
						System.Threading.Monitor.Exit(obj);
					}
				}

				bool ret;
				try
				{
					ret = SecurityListener.sendCommand(this.remoteDevice, SecurityListener.ENCRYPT, enc);
				}
				catch (global::javax.bluetooth.BluetoothStateException)
				{
					// The exchange could not run now; revert, release the lock and try again.
					conn.setEncrypted(!enc);
					this.endRequest();
					continue;
				}
				catch (global::java.io.IOException)
				{
					conn.setEncrypted(!enc);
					this.endRequest();
					throw;
				}

				// The peer agreed, so the new count and link flag are committed together.
				if (ret == enc)
				{
					System.Threading.Monitor.Enter(obj = this);
					try
					{
						if (this.endRequest())
						{
							this.encryptedConn = encryptedConnCount;
							this.encrypted = ret;
							return true;
						}

						conn.setEncrypted(!enc);
					}
					finally
					{
						System.Threading.Monitor.Exit(obj);
					}
				}
				else
				{
					System.Threading.Monitor.Enter(obj = this);
					try
					{
						if (this.endRequest())
						{
							// The remote side refused. A failed enable leaves the connection
							// unencrypted. A refused disable still counts this connection as
							// decrypted, while the link flag stays unchanged.
							if (enc)
							{
								conn.setEncrypted(false);
							}
							else
							{
								this.encryptedConn = encryptedConnCount;
							}

							return false;
						}

						conn.setEncrypted(!enc);
					}
					finally
					{
						System.Threading.Monitor.Exit(obj);
					}
				}
			}
		}

		/// <summary>
		/// Returns the cached authentication if set; otherwise it asks the peer and caches the
		/// answer, false included, so a later call asks again.
		/// </summary>
		public bool authenticate()
		{
			while (true)
			{
				// Authentication requires at least one open connection. numConn is adjusted
				// atomically.
				if (this.numConn == 0)
				{
					throw new global::java.io.IOException("no active connections to the device");
				}

				bool before;
				global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState obj;
				System.Threading.Monitor.Enter(obj = this);
				try
				{
					this.startRequest();
					before = this.authenticated;
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}

				if (before)
				{
					this.endRequest();
					return true;
				}

				bool ret;
				try
				{
					ret = SecurityListener.sendCommand(this.remoteDevice, SecurityListener.AUTHENTICATE, true);
				}
				catch (global::javax.bluetooth.BluetoothStateException)
				{
					this.endRequest();
					continue;
				}
				catch (global::java.io.IOException)
				{
					this.endRequest();
					throw;
				}

				System.Threading.Monitor.Enter(obj = this);
				try
				{
					if (this.endRequest())
					{
						this.authenticated = ret;
						return this.authenticated;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}
			}
		}

		/// <summary>
		/// Only the count is kept; the connection object itself is not stored.
		/// </summary>
		public void addConnection(global::com.sun.kvem.jsr082.bluetooth.BluetoothConnection conn)
		{
			System.Threading.Interlocked.Increment(ref this.numConn);
		}

		public bool isEncrypted()
		{
			return this.encrypted;
		}

		public bool isAuthenticated()
		{
			return this.authenticated;
		}

		public void removeConnection(global::com.sun.kvem.jsr082.bluetooth.BluetoothConnection conn)
		{
			System.Threading.Interlocked.Decrement(ref this.numConn);
		}

		internal SecurityState(global::com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl dev)
		{
			string localAddress;
			try
			{
				localAddress = global::javax.bluetooth.LocalDevice.getLocalDevice().getBluetoothAddress();
			}
			catch (global::javax.bluetooth.BluetoothStateException)
			{
				// Without a local address, the comparison below uses an empty string.
				localAddress = "";
			}

			string bluetoothAddress = dev.getBluetoothAddress();
			// For two distinct addresses, only one order of comparison is positive, which gives
			// the two ends opposite roles.
			this.master = global::java.lang.String.instancehelper_compareTo(localAddress, bluetoothAddress) > 0;
			this.remoteDevice = dev;
			this.control = global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance();
		}

		/// <summary>
		/// Succeeds if already authenticated. Otherwise the received PIN must match the local PIN
		/// in length and in every byte; a mismatch returns false without changing state. If
		/// resetRequest declines, the request is rejected with an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal bool remoteRequestForAuthenticate(byte[] pinKey)
		{
			if (this.resetRequest())
			{
				if (this.authenticated)
				{
					return true;
				}

				byte[] localPinKey = this.control.getDevicePinCode();
				if (localPinKey.Length != pinKey.Length)
				{
					return false;
				}

				for (int i = 0; i < localPinKey.Length; i++)
				{
					if (localPinKey[i] != pinKey[i])
					{
						return false;
					}
				}

				this.authenticated = true;
				return true;
			}

			throw new global::javax.bluetooth.BluetoothStateException("request ignored");
		}

		/// <summary>
		/// Registers as waiting, blocks until the lock is idle, then claims it; callers must always
		/// pair this with endRequest.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void startRequest()
		{
			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("startRequest()");
			this.waitingRequests++;
			while (true)
			{
				if (this.@lock == STATE_IDLE)
				{
					break;
				}

				try
				{
					this.wait();
				}
				catch (global::java.lang.InterruptedException)
				{
				}
			}

			this.@lock = STATE_REQUEST;
			this.waitingRequests--;
			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("startRequest(): started");
		}

		/// <summary>
		/// A false result means a remote request interrupted this one; the caller must undo its
		/// changes and retry. Only the success path wakes the waiting threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool endRequest()
		{
			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("endRequest()");
			if (this.@lock == STATE_REQUEST_FAILED)
			{
				this.@lock = STATE_IDLE;
				global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("endRequest(): false");
				return false;
			}

			this.@lock = STATE_IDLE;
			this.notifyAll();
			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("endRequest(): true");
			return true;
		}

		/// <summary>
		/// Grants the peer's master request only if this side has not already obtained master.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal bool remoteRequestForMaster()
		{
			if (this.resetRequest())
			{
				return !this.forceMaster;
			}

			throw new global::javax.bluetooth.BluetoothStateException("request ignored");
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal bool remoteRequestForEncrypt(bool enc)
		{
			if (this.resetRequest())
			{
				// Encryption stays on unless it is forced off, or the peer asks to disable while
				// it is not forced on and no local connection is encrypted. Example: enc false,
				// forceEncrypt false and encryptedConn 1 gives true; with encryptedConn 0 it gives
				// false.
				this.encrypted = !(this.control.forceNoEncrypt || (!enc && !this.control.forceEncrypt && this.encryptedConn == 0));
				return this.encrypted;
			}

			throw new global::javax.bluetooth.BluetoothStateException("request ignored");
		}

		/// <summary>
		/// On the master side, a busy lock makes the remote request wait once and then decline, so
		/// the local request wins. On the other side, a running local request is marked failed and
		/// the waiting threads are woken, so the remote request proceeds and the local one later
		/// retries.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool resetRequest()
		{
			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("resetRequest()");
			if (this.master)
			{
				if (this.@lock == STATE_IDLE)
				{
					global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("resetRequest(): true");
					return true;
				}

				try
				{
					this.wait();
				}
				catch (global::java.lang.InterruptedException)
				{
				}

				global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("resetRequest(): false");
				return false;
			}

			if (this.@lock == STATE_REQUEST)
			{
				this.@lock = STATE_REQUEST_FAILED;
				this.notifyAll();
			}

			global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState.msg("resetRequest(): true");
			return true;
		}

		private static void msg(string msg)
		{
		}
	}
}
