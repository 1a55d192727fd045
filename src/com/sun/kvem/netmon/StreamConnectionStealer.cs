/*
 * Wraps a stream connection so that every stream opened on it passes through a wrapper that also
 * gets the URL, an agent and a group id. The constructor records the current time in milliseconds
 * as that group id, so the input and output streams of one connection share it. The data stream
 * methods are built on the plain stream methods, so their traffic goes through the same wrappers.
 * Closing closes the underlying connection and then any wrapper streams that were opened.
 */
using System.Runtime.CompilerServices;
using javax.microedition.io;
namespace com.sun.kvem.netmon{[IKVM.Attributes.ImplementsAttribute(new string[]{"javax.microedition.io.StreamConnection"})]public class StreamConnectionStealer:java.lang.Object,javax.microedition.io.Connection,javax.microedition.io.InputConnection,javax.microedition.io.OutputConnection,javax.microedition.io.StreamConnection{
internal javax.microedition.io.StreamConnection con;
internal StreamAgent netAgent;
internal string URL;
internal long groupid;
// Holds the latest wrapped input stream so that close can close it; it stays null until a stream
// is opened.
internal java.io.InputStream@in;
internal java.io.OutputStream@out;

[MethodImpl(MethodImplOptions.NoInlining)]public StreamConnectionStealer(string url,javax.microedition.io.StreamConnection con,StreamAgent agent){this.con=con;netAgent=agent;URL=url;groupid=java.lang.System.currentTimeMillis();}

[MethodImpl(MethodImplOptions.NoInlining)][IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]public virtual java.io.InputStream openInputStream(){@in=new InputStreamStealer(URL,con.openInputStream(),netAgent,groupid);return@in;}

[MethodImpl(MethodImplOptions.NoInlining)][IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]public virtual java.io.OutputStream openOutputStream(){@out=new OutputStreamStealer(URL,con.openOutputStream(),netAgent,groupid);return@out;}

[MethodImpl(MethodImplOptions.NoInlining)][IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]public virtual java.io.DataInputStream openDataInputStream(){return new java.io.DataInputStream(openInputStream());}

[MethodImpl(MethodImplOptions.NoInlining)][IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]public virtual java.io.DataOutputStream openDataOutputStream(){return new java.io.DataOutputStream(openOutputStream());}

// The connection is closed first; the null checks skip any stream that was never opened.
[MethodImpl(MethodImplOptions.NoInlining)][IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]public virtual void close(){con.close();if (@in!=null){@in.close();}if (@out!=null){@out.close();}}}}
