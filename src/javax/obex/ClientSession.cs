/*
 * Declares the client side of an OBEX session. Requests that finish in one exchange return a
 * HeaderSet, while get and put return an Operation. An Authenticator and a connection identifier
 * can be set on the session, and createHeaderSet supplies headers to send.
 */
namespace javax.obex
{
	/// <summary>The client end of an OBEX session.</summary>
	public interface ClientSession : global::javax.microedition.io.Connection
	{
		void setAuthenticator(Authenticator auth);

		HeaderSet createHeaderSet();

		void setConnectionID(long id);

		long getConnectionID();

		/// <summary>
		/// Each request declares java.io.IOException through this attribute, so Java callers must
		/// handle it.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		HeaderSet connect(HeaderSet headers);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		HeaderSet disconnect(HeaderSet headers);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		HeaderSet setPath(HeaderSet headers, bool backup, bool create);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		HeaderSet delete(HeaderSet headers);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		Operation get(HeaderSet headers);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		Operation put(HeaderSet headers);
	}
}
