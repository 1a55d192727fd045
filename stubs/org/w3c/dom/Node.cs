// Plain stand-in for the W3C DOM interfaces (org.w3c.dom): the types that the converted Defs node
// names in its signatures, without members.
namespace org.w3c.dom
{
	public interface Node
	{
	}

	public interface NodeList
	{
	}

	public interface NamedNodeMap
	{
	}

	public interface Document
	{
	}

	public interface Attr
	{
	}

	public interface TypeInfo
	{
	}

	public interface UserDataHandler
	{
	}
}

namespace org.w3c.dom.events
{
	public interface Event
	{
	}
}
