/*
 * Subclasses the OBEX server request handler without overriding anything; only internal code can
 * construct it.
 */
namespace com.sun.kvem.jsr082.impl
{
	
	sealed class FakeServerRequestHandler:javax.obex.ServerRequestHandler
	{
		internal FakeServerRequestHandler()
		{
		}
	}
}
