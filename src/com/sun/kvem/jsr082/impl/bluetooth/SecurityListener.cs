/*
 * Runs a background thread that accepts connections on a notifier and answers a remote device's
 * encrypt, authenticate and force-master requests, and also sends the same requests to a remote
 * device's listener. A request is a 12-byte ISO-8859-1 address, a command byte and a
 * notification-flag byte, plus for AUTHENTICATE a 4-byte big-endian PIN length and the PIN bytes.
 * The reply is one byte: 0, 1 or ERROR. start must run first, because the static control, notif
 * and conn fields are shared by the listener thread and the sending methods.
 */
using System;
using com.sun.kvem.jsr082.bluetooth;
using com.sun.kvem.jsr082.impl.io;
using javax.bluetooth;
using ikvm.extensions;
namespace com.sun.kvem.jsr082.impl.bluetooth
{

internal sealed class SecurityListener : java.lang.Object, java.lang.Runnable
{
    /// <summary>
    /// Sends the sender's address as exactly 12 one-byte characters, which readBTAddress on the
    /// other side reads back as a fixed-size block.
    /// </summary>
    static internal void writeBTAddress(JSR082Connection conn, string address)
    {
        if (address.Length != 12) {
            throw new java.io.IOException("security parameters error 2");
        }
        byte[] bytes;
        try {
            bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(address);
        }
        catch (ArgumentException) {
            throw new java.io.IOException("security parameters error 3");
        }
        conn.write(bytes);
    }
    
    
    /// <summary>
    /// Reads the 12-byte address block written by writeBTAddress and turns it back into a string.
    /// </summary>
    static internal string readBTAddress(JSR082Connection conn)
    {
        byte[] addr = new byte[12];
        conn.read(addr);
        try {
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(addr);
        }
        catch (ArgumentException) {
            throw new java.io.IOException("security parameters error 1");
        }
    }
    
    
    /// <summary>
    /// Creates the notifier and registers its port with the controller. On an IOException it closes
    /// any notifier already created and rethrows, so the listener thread starts only after
    /// registration succeeds.
    /// </summary>
    static internal void start(BluetoothController control)
    {
        try {
            notif = new JSR082Notifier(com.sun.kvem.jsr082.impl.bluetooth.SecurityTokenHandler.getSecurityToken());
            SecurityListener.control = control;
            control.registerSecurityListener(notif.getServerPort());
        }
        catch (java.io.IOException) {
            java.lang.System.err.println("SecurityListener not created");
            try {
                if (notif != null) {
                    notif.close();
                }
            }
            catch (java.io.IOException) {
            }
            throw;
        }
        new java.lang.Thread(new SecurityListener()).start();
    }
    
    
    private SecurityListener()
    {
    }

	/**
	 * @exception java.io.IOException
	 *                Signals that an I/O exception has occurred.
	 */
	private  void processRequest()
	{
		string address = readBTAddress(conn);
		com.sun.kvem.jsr082.bluetooth.DiscoveryAgentImpl agent = control.getDiscoveryAgent();
		com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi = agent.getRemoteDevice(address);
		byte[] requestBytes = new byte[2];
		int returnValue = 0;
		// After the address come two bytes: the command code, then a flag where any nonzero value
		// asks for notifications.
		if (conn.read(requestBytes) != 2)
		{
			throw new java.io.IOException("internal error");
		}
		bool wantNotifications = requestBytes[1] != 0;
		byte[] response = new byte[1];
		try
		{
			switch (requestBytes[0])
			{
			case ENCRYPT:
				returnValue = ((!processCmdEncrypt(rdi, wantNotifications)) ? 0 : 1);
				break;
			case AUTHENTICATE:
				returnValue = ((!processCmdAuthenticate(rdi)) ? 0 : 1);
				break;
			case FORCE_MASTER:
				returnValue = ((!processCmdForceMaster(rdi)) ? 0 : 1);
				break;
			default:
				java.lang.System.err.println("SecurityListener.processRequest(): unknown request " + (int) (sbyte) requestBytes[0]);
				break;
			}
			// Any handler result maps to 0 or 1. An unknown command leaves returnValue at 0, so
			// the caller reads false.
			response[0] = (returnValue == 0) ? (byte) 0 : (byte) 1;
		}
		catch (javax.bluetooth.BluetoothStateException)
		{
			// sendCommand turns this ERROR byte back into a BluetoothStateException on the
			// requesting side.
			response[0] = ERROR;
		}
		conn.write(response);
	}
	
	private  bool processCmdEncrypt(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi, bool wantNotifications)
	{
		return SecurityState.getSecurityState(rdi).remoteRequestForEncrypt(wantNotifications);
	}
	
	private  bool processCmdAuthenticate(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi)
	{
		byte[] buff = new byte[4];
		conn.read(buff);
		// Decodes the PIN length in big-endian order, the reverse of sendCommand; bytes 0,0,1,4
		// give 260. A set high bit in the first byte makes the value negative.
		int pinLength = buff[0] << 24;
		pinLength |= buff[1] << 16;
		pinLength |= buff[2] << 8;
		pinLength |= buff[3];
		if (pinLength < 0)
		{
			throw new java.io.IOException("security parameters error 4");
		}
		System.IO.MemoryStream pinStream = new System.IO.MemoryStream();
		// Reads in chunks of at most 256 bytes. For 260 it reads a 256-byte part, then a fresh
		// 4-byte part. A zero length skips the loop and yields an empty PIN.
		byte[] chunk = new byte[Math.Min(pinLength, 256)];
		while (pinStream.Length < pinLength)
		{
			int len = (int) Math.Min(chunk.Length, pinLength - pinStream.Length);
			byte[] part = (len == chunk.Length) ? chunk : new byte[len];
			int count = conn.read(part);
			// A read of zero or fewer bytes means the stream ended before the full PIN arrived.
			if (count <= 0)
			{
				throw new java.io.IOException("security parameters error 5");
			}
			pinStream.Write(part, 0, count);
		}
		return SecurityState.getSecurityState(rdi).remoteRequestForAuthenticate(pinStream.ToArray());
	}
	
	private  bool processCmdForceMaster(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi)
	{
		return SecurityState.getSecurityState(rdi).remoteRequestForMaster();
	}
	
	/// <summary>
	/// Connects to the remote device's listener port and first sends the local address, which that
	/// side's processRequest reads to find the requesting device.
	/// </summary>
	static internal JSR082Connection createSecurityConnection(RemoteDeviceImpl rdi)
	{
		int portNumber = control.getSecurityListenerPort(rdi.getBluetoothAddress());
		com.sun.kvem.jsr082.impl.io.JSR082Connection conn = new JSR082Connection(SecurityTokenHandler.getSecurityToken(), portNumber);
		writeBTAddress(conn, control.getBluetoothAddress());
		return conn;
	}
	
	/// <summary>
	/// Clearing running stops the loop in run after its current iteration. conn is null if no
	/// connection was ever accepted, so the null-reference case is caught.
	/// </summary>
	static private  void stop()
	{
		running = false;
		try
		{
			notif.close();
		}
		catch (java.io.IOException)
		{
		}
		try
		{
			conn.close();
		}
		catch (System.NullReferenceException)
		{
		}
		catch (java.io.IOException)
		{
		}
	}
	
	/// <summary>
	/// Serves one request per accepted connection and closes it in finally. IOExceptions are
	/// dropped so that one bad request does not end the loop.
	/// </summary>
	public  void run()
	{
		while (running)
		{
			try
			{
				conn = notif.acceptAndOpen();
				processRequest();
			}
			catch (java.io.IOException)
			{
			
			}
			catch (System.Exception exception)
			{
				exception.printStackTrace();
			}
			finally
			{
				if (conn != null)
				{
					conn.close();
				}
			}
		}
	}
	
	static internal bool sendCommand(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi, int cmd, bool wantNotifications)
	{
		com.sun.kvem.jsr082.impl.io.JSR082Connection conn = createSecurityConnection(rdi);
		try
		{
			byte[] bytes;
			if (cmd == AUTHENTICATE)
			{
				byte[] newPin = control.getDevicePinCode();
				if (newPin == null)
				{
					newPin = new byte[0];
				}
				// Six header bytes come before the PIN. For a 4-byte PIN, bytes 2 to 5 are 0,0,0,4
				// and the array holds 10 bytes.
				bytes = new byte[6 + newPin.Length];
				bytes[0] = (byte) cmd;
				bytes[1] = (byte) (wantNotifications ? 1 : 0);
				bytes[2] = (byte) (newPin.Length >> 24);
				bytes[3] = (byte) (newPin.Length >> 16 & 255);
				bytes[4] = (byte) (newPin.Length >> 8 & 255);
				bytes[5] = (byte) (newPin.Length & 255);
				Array.Copy(newPin, 0, bytes, 6, newPin.Length);
			}
			else
			{
				bytes = new byte[2];
				bytes[0] = (byte) cmd;
				bytes[1] = (byte) (wantNotifications ? 1 : 0);
			}
			conn.write(bytes);
			byte[] response = new byte[1];
			conn.read(response);
			// ERROR becomes an exception, while any other nonzero byte means success.
			if (response[0] == ERROR)
			{
				throw new BluetoothStateException("request ignored");
			}
			return response[0] != 0;
		}
		catch (BluetoothStateException)
		{
			throw;
		}
		finally
		{
			conn.close();
		}
	}
	
	static private BluetoothController control;
	
	static private JSR082Notifier notif;
	
	/// <summary>
	/// The connection currently accepted by run. processCmdAuthenticate reads the PIN from it.
	/// </summary>
	static private JSR082Connection conn;
	
	static private bool running = true;
	
	private const bool DEBUG = false;
	
	/// <summary>
	/// Command codes sent as the first request byte. ERROR is used only as a reply byte.
	/// </summary>
	internal const int ENCRYPT = 1;
	
	internal const int AUTHENTICATE = 2;
	
	internal const int FORCE_MASTER = 3;
	
	internal const int ERROR = 4;
}
}
