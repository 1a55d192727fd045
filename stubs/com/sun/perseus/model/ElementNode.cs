// Plain stand-in for the SVG engine's node classes (com.sun.perseus.model): the bases of the
// converted Defs node, with the DOM members it overrides. They render nothing.
using org.w3c.dom;
using org.w3c.dom.events;

namespace com.sun.perseus.model
{
	/// <summary>The document that owns the nodes.</summary>
	public class DocumentNode : java.lang.Object
	{
	}

	public abstract class ModelNode : java.lang.Object
	{
		/// <summary>The document the node belongs to.</summary>
		internal readonly DocumentNode ownerDocument;

		/// <summary>One bit for each condition the node needs before it can render.</summary>
		protected internal int canRenderState;

		protected ModelNode(DocumentNode ownerDocument)
		{
			this.ownerDocument = ownerDocument;
		}

		public abstract bool dispatchEvent(Event evt);
	}

	public abstract class ElementNode : ModelNode
	{
		protected ElementNode(DocumentNode ownerDocument) : base(ownerDocument)
		{
		}

		public abstract string getLocalName();

		/// <summary>A new, empty node of the same kind, owned by the document.</summary>
		public abstract ElementNode newInstance(DocumentNode doc);

		public abstract short compareDocumentPosition(Node other);
		public abstract string getNodeName();
		public abstract string getNodeValue();
		public abstract void setNodeValue(string nodeValue);
		public abstract short getNodeType();
		public abstract NodeList getChildNodes();
		public abstract Node getFirstChild();
		public abstract Node getLastChild();
		public abstract Node getPreviousSibling();
		public abstract Node getNextSibling();
		public abstract NamedNodeMap getAttributes();
		public abstract Document getOwnerDocument();
		public abstract Node replaceChild(Node newChild, Node oldChild);
		public abstract bool hasChildNodes();
		public abstract Node cloneNode(bool deep);
		public abstract void normalize();
		public abstract bool isSupported(string feature, string version);
		public abstract string getPrefix();
		public abstract void setPrefix(string prefix);
		public abstract bool hasAttributes();
		public abstract string getBaseURI();
		public abstract string getTextContent();
		public abstract void setTextContent(string textContent);
		public abstract bool isSameNode(Node other);
		public abstract string lookupPrefix(string namespaceURI);
		public abstract bool isDefaultNamespace(string namespaceURI);
		public abstract string lookupNamespaceURI(string prefix);
		public abstract bool isEqualNode(Node arg);
		public abstract object getFeature(string feature, string version);
		public abstract object setUserData(string key, object data, UserDataHandler handler);
		public abstract object getUserData(string key);
		public abstract string getTagName();
		public abstract void removeAttribute(string name);
		public abstract Attr getAttributeNode(string name);
		public abstract Attr setAttributeNode(Attr newAttr);
		public abstract Attr removeAttributeNode(Attr oldAttr);
		public abstract NodeList getElementsByTagName(string name);
		public abstract void removeAttributeNS(string namespaceURI, string localName);
		public abstract Attr getAttributeNodeNS(string namespaceURI, string localName);
		public abstract Attr setAttributeNodeNS(Attr newAttr);
		public abstract NodeList getElementsByTagNameNS(string namespaceURI, string localName);
		public abstract bool hasAttribute(string name);
		public abstract bool hasAttributeNS(string namespaceURI, string localName);
		public abstract TypeInfo getSchemaTypeInfo();
		public abstract void setIdAttribute(string name, bool isId);
		public abstract void setIdAttributeNS(string namespaceURI, string localName, bool isId);
		public abstract void setIdAttributeNode(Attr idAttr, bool isId);
	}

	public abstract class StructureNode : ElementNode
	{
		protected StructureNode(DocumentNode ownerDocument) : base(ownerDocument)
		{
		}
	}
}
