using System;
using com.sun.kvem.jsr082.bluetooth;
using com.sun.kvem.jsr082.impl.io;
using javax.bluetooth;
using ikvm.extensions;
namespace com.sun.kvem.jsr082.impl.bluetooth
{

internal sealed class SecurityListener : java.lang.Object, java.lang.Runnable
{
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
		string str = readBTAddress(conn);
		com.sun.kvem.jsr082.bluetooth.DiscoveryAgentImpl daNative = control.getDiscoveryAgent();
		com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi = daNative.getRemoteDevice(str);
		byte[] requestBytes = new byte[2];
		int returnValue = 0;
		if (conn.read(requestBytes) != 2)
		{
			throw new java.io.IOException("internal error");
		}
		int wantNotifications = ((sbyte) requestBytes[1] == 0) ? 0 : 1;
		byte[] response = new byte[1];
		try
		{
			switch ((sbyte) requestBytes[0])
			{
			case 1:
				returnValue = ((!processCmdEncrypt(rdi, wantNotifications == 1)) ? 0 : 1);
				break;
			case 2:
				returnValue = ((!processCmdAuthenticate(rdi)) ? 0 : 1);
				break;
			case 3:
				returnValue = ((!processCmdForceMaster(rdi)) ? 0 : 1);
				break;
			default:
				java.lang.System.err.println("SecurityListener.processRequest(): unknown request " + (int) (sbyte) requestBytes[0]);
				break;
			}
			response[0] = (returnValue == 0) ? (byte) 0 : (byte) 1;
		}
		catch (javax.bluetooth.BluetoothStateException)
		{
			response[0] = 4;
		}
		conn.write(response);
	}
	
	private  bool processCmdEncrypt(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi, bool wantNotifications)
	{
		int num;
		if (wantNotifications)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		SecurityState security = SecurityState.getSecurityState(rdi);
		return security.remoteRequestForEncrypt(num == 1);
	}
	
	private  bool processCmdAuthenticate(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi)
	{
		byte[] buff = new byte[4];
		conn.read(buff);
		int num = (int)buff[0] << 24;
		num |= (int)buff[1] << 16;
		num |= (int)buff[2] << 8;
		num |= (int)buff[3];
		if (num < 0)
		{
			throw new java.io.IOException("security parameters error 4");
		}
		System.IO.MemoryStream pinStream = new System.IO.MemoryStream();
		byte[] chunk = new byte[Math.Min(num, 256)];
		while (pinStream.Length < num)
		{
			int len = (int) Math.Min(chunk.Length, num - pinStream.Length);
			byte[] part = (len == chunk.Length) ? chunk : new byte[len];
			int count = conn.read(part);
			if (count <= 0)
			{
				throw new java.io.IOException("security parameters error 5");
			}
			pinStream.Write(part, 0, count);
		}
		byte[] pinCode = pinStream.ToArray();
		SecurityState security = SecurityState.getSecurityState(rdi);
		return security.remoteRequestForAuthenticate(pinCode);
	}
	
	private  bool processCmdForceMaster(com.sun.kvem.jsr082.bluetooth.RemoteDeviceImpl rdi)
	{
		return SecurityState.getSecurityState(rdi).remoteRequestForMaster();
	}
	
	static internal JSR082Connection createSecurityConnection(RemoteDeviceImpl rdi)
	{
		int portNumber = control.getSecurityListenerPort(rdi.getBluetoothAddress());
		com.sun.kvem.jsr082.impl.io.JSR082Connection conn = new JSR082Connection(SecurityTokenHandler.getSecurityToken(), portNumber);
		writeBTAddress(conn, control.getBluetoothAddress());
		return conn;
	}
	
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
		int num;
		if (wantNotifications)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		com.sun.kvem.jsr082.impl.io.JSR082Connection conn = createSecurityConnection(rdi);
		try
		{
			byte[] bytes;
			if (cmd == 2)
			{
				byte[] newPin = control.getDevicePinCode();
				if (newPin == null)
				{
					newPin = new byte[0];
				}
				bytes = new byte[6 + newPin.Length];
				bytes[0] = (byte) cmd;
				bytes[1] = (byte) ((num == 0) ? 0 : 1);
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
				bytes[1] = (byte) ((num == 0) ? 0 : 1);
			}
			conn.write(bytes);
			byte[] response = new byte[1];
			conn.read(response);
			if ((sbyte)response[0] == 4)
			{
				throw new BluetoothStateException("request ignored");
			}
			return (sbyte)response[0] != 0;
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
	
	static private JSR082Connection conn;
	
	static private bool running = true;
	
	private const bool DEBUG = false;
	
	internal const int ENCRYPT = 1;
	
	internal const int AUTHENTICATE = 2;
	
	internal const int FORCE_MASTER = 3;
	
	internal const int ERROR = 4;
}
}
