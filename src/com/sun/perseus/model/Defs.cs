/*
 * Defines the element node whose local name is "defs", a StructureNode subclass that adds only a
 * constructor flag, a constant name and a factory. Construction passes the owner document to the
 * base class, then sets one bit in the inherited canRenderState flags. newInstance creates another
 * instance bound to a given document, with none of this object's state carried over. The remaining
 * overrides, marked HideFromJava, throw java.lang.AbstractMethodError when invoked through these
 * C# overrides, each naming a Java method signature in its message.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org;
using org.w3c.dom;
using org.w3c.dom.events;


namespace com.sun.perseus.model
{
	/// <summary>
	/// Behavior beyond the constant name, the factory and the constructor flag comes from
	/// StructureNode and its ancestors, except for the overrides below, which throw instead of
	/// returning.
	/// </summary>
	public class Defs : global::com.sun.perseus.model.StructureNode
	{

		/// <summary>
		/// The base constructor runs first with ownerDocument, so the bit set afterwards is applied
		/// on top of whatever canRenderState value the base constructor left.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 182, 169, 110
		})]
		public Defs(global::com.sun.perseus.model.DocumentNode ownerDocument)
			: base(ownerDocument)
		{
			// Bitwise OR sets only bit 0 and keeps every other bit: a prior value of 6 becomes 7,
			// and a prior value of 7 stays 7, so repeating the step has no further effect.
			canRenderState |= 1;
		}

		/// <summary>
		/// Returns the same literal for every instance, whatever its owner document or attributes,
		/// so any code that compares local names sees "defs" for all Defs nodes.
		/// </summary>
		public override string getLocalName()
		{
			return "defs";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(62)]
		public override global::com.sun.perseus.model.ElementNode newInstance(global::com.sun.perseus.model.DocumentNode doc)
		{
			// Each call allocates a new Defs attached to doc and runs the constructor above, so
			// the result starts with bit 0 of canRenderState set and takes no children or
			// attributes from this instance.
			return new global::com.sun.perseus.model.Defs(doc);
		}

		/// <summary>
		/// HideFromJava keeps this override out of the Java-facing view of the type. A call from C#
		/// throws, and the message uses JVM descriptor notation, where the trailing S means a short
		/// return and Lorg.w3c.dom.Node; is the parameter type.
		/// </summary>
		[HideFromJava]
		public override short compareDocumentPosition(global::org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.compareDocumentPosition(Lorg.w3c.dom.Node;)S");
		}

		[HideFromJava]
		public override string getNodeName()
		{
			// The descriptor ()Ljava.lang.String; reads as no parameters, returning
			// java.lang.String.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getNodeName()Ljava.lang.String;");
		}

		[HideFromJava]
		public override string getNodeValue()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getNodeValue()Ljava.lang.String;");
		}

		[HideFromJava]
		public override void setNodeValue(string nodeValue)
		{
			// V at the end of the descriptor marks a void return. The exception is raised before
			// any state is touched, so the node value stays as it was.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setNodeValue(Ljava.lang.String;)V");
		}

		[HideFromJava]
		public override short getNodeType()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getNodeType()S");
		}

		[HideFromJava]
		public override NodeList getChildNodes()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getChildNodes()Lorg.w3c.dom.NodeList;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Node getFirstChild()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getFirstChild()Lorg.w3c.dom.Node;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Node getLastChild()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getLastChild()Lorg.w3c.dom.Node;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Node getPreviousSibling()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getPreviousSibling()Lorg.w3c.dom.Node;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Node getNextSibling()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getNextSibling()Lorg.w3c.dom.Node;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.NamedNodeMap getAttributes()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getAttributes()Lorg.w3c.dom.NamedNodeMap;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Document getOwnerDocument()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getOwnerDocument()Lorg.w3c.dom.Document;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Node replaceChild(global::org.w3c.dom.Node newChild, global::org.w3c.dom.Node oldChild)
		{
			// The two parameters appear in order inside the parentheses, newChild then oldChild,
			// both Lorg.w3c.dom.Node;. Because the method throws first, neither node is moved or
			// detached.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.replaceChild(Lorg.w3c.dom.Node;Lorg.w3c.dom.Node;)Lorg.w3c.dom.Node;");
		}

		[HideFromJava]
		public override bool hasChildNodes()
		{
			// Z in the descriptor denotes a boolean return, so (Z) or a trailing Z in the other
			// messages refers to a bool parameter or result.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.hasChildNodes()Z");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Node cloneNode(bool deep)
		{
			// (Z) records the bool deep parameter. No clone is produced, whether shallow or deep.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.cloneNode(Z)Lorg.w3c.dom.Node;");
		}

		[HideFromJava]
		public override void normalize()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.normalize()V");
		}

		[HideFromJava]
		public override bool isSupported(string feature, string version)
		{
			// The two Ljava.lang.String; entries match feature and version. No support answer is
			// returned, not even false.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.isSupported(Ljava.lang.String;Ljava.lang.String;)Z");
		}

		[HideFromJava]
		public override string getPrefix()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getPrefix()Ljava.lang.String;");
		}

		[HideFromJava]
		public override void setPrefix(string prefix)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setPrefix(Ljava.lang.String;)V");
		}

		[HideFromJava]
		public override bool hasAttributes()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.hasAttributes()Z");
		}

		[HideFromJava]
		public override string getBaseURI()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getBaseURI()Ljava.lang.String;");
		}

		[HideFromJava]
		public override string getTextContent()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getTextContent()Ljava.lang.String;");
		}

		[HideFromJava]
		public override void setTextContent(string textContent)
		{
			// The exception is raised before any child text is altered, so a failed call leaves
			// the children as they were.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setTextContent(Ljava.lang.String;)V");
		}

		[HideFromJava]
		public override bool isSameNode(global::org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.isSameNode(Lorg.w3c.dom.Node;)Z");
		}

		[HideFromJava]
		public override string lookupPrefix(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.lookupPrefix(Ljava.lang.String;)Ljava.lang.String;");
		}

		[HideFromJava]
		public override bool isDefaultNamespace(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.isDefaultNamespace(Ljava.lang.String;)Z");
		}

		[HideFromJava]
		public override string lookupNamespaceURI(string prefix)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.lookupNamespaceURI(Ljava.lang.String;)Ljava.lang.String;");
		}

		[HideFromJava]
		public override bool isEqualNode(global::org.w3c.dom.Node arg)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.isEqualNode(Lorg.w3c.dom.Node;)Z");
		}

		[HideFromJava]
		public override object getFeature(string feature, string version)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getFeature(Ljava.lang.String;Ljava.lang.String;)Ljava.lang.Object;");
		}

		[HideFromJava]
		public override object setUserData(string key, object data, global::org.w3c.dom.UserDataHandler handler)
		{
			// The exception comes first, so no previous value is returned and the handler is not
			// registered.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setUserData(Ljava.lang.String;Ljava.lang.Object;Lorg.w3c.dom.UserDataHandler;)Ljava.lang.Object;");
		}

		[HideFromJava]
		public override object getUserData(string key)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getUserData(Ljava.lang.String;)Ljava.lang.Object;");
		}

		[HideFromJava]
		public override string getTagName()
		{
			// Unlike getLocalName above, which returns the constant name, this override throws.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getTagName()Ljava.lang.String;");
		}

		[HideFromJava]
		public override void removeAttribute(string name)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.removeAttribute(Ljava.lang.String;)V");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Attr getAttributeNode(string name)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getAttributeNode(Ljava.lang.String;)Lorg.w3c.dom.Attr;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Attr setAttributeNode(global::org.w3c.dom.Attr newAttr)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setAttributeNode(Lorg.w3c.dom.Attr;)Lorg.w3c.dom.Attr;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Attr removeAttributeNode(global::org.w3c.dom.Attr oldAttr)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.removeAttributeNode(Lorg.w3c.dom.Attr;)Lorg.w3c.dom.Attr;");
		}

		[HideFromJava]
		public override NodeList getElementsByTagName(string name)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getElementsByTagName(Ljava.lang.String;)Lorg.w3c.dom.NodeList;");
		}

		[HideFromJava]
		public override void removeAttributeNS(string namespaceURI, string localName)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.removeAttributeNS(Ljava.lang.String;Ljava.lang.String;)V");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Attr getAttributeNodeNS(string namespaceURI, string localName)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getAttributeNodeNS(Ljava.lang.String;Ljava.lang.String;)Lorg.w3c.dom.Attr;");
		}

		[HideFromJava]
		public override global::org.w3c.dom.Attr setAttributeNodeNS(global::org.w3c.dom.Attr newAttr)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setAttributeNodeNS(Lorg.w3c.dom.Attr;)Lorg.w3c.dom.Attr;");
		}

		[HideFromJava]
		public override NodeList getElementsByTagNameNS(string namespaceURI, string localName)
		{
			// No NodeList is built. Callers get the exception instead of an empty list.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getElementsByTagNameNS(Ljava.lang.String;Ljava.lang.String;)Lorg.w3c.dom.NodeList;");
		}

		[HideFromJava]
		public override bool hasAttribute(string name)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.hasAttribute(Ljava.lang.String;)Z");
		}

		[HideFromJava]
		public override bool hasAttributeNS(string namespaceURI, string localName)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.hasAttributeNS(Ljava.lang.String;Ljava.lang.String;)Z");
		}

		[HideFromJava]
		public override global::org.w3c.dom.TypeInfo getSchemaTypeInfo()
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.getSchemaTypeInfo()Lorg.w3c.dom.TypeInfo;");
		}

		[HideFromJava]
		public override void setIdAttribute(string name, bool isId)
		{
			// The descriptor (Ljava.lang.String;Z)V pairs the name string with the bool isId and
			// gives a void return.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setIdAttribute(Ljava.lang.String;Z)V");
		}

		[HideFromJava]
		public override void setIdAttributeNS(string namespaceURI, string localName, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setIdAttributeNS(Ljava.lang.String;Ljava.lang.String;Z)V");
		}

		[HideFromJava]
		public override void setIdAttributeNode(global::org.w3c.dom.Attr idAttr, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ElementNode.setIdAttributeNode(Lorg.w3c.dom.Attr;Z)V");
		}

		[HideFromJava]
		public override bool dispatchEvent(global::org.w3c.dom.events.Event evt)
		{
			// The message names ModelNode as the declaring type instead of ElementNode. The
			// behavior matches the other overrides: no event is dispatched and no bool result
			// comes back.
			throw new global::java.lang.AbstractMethodError("com.sun.perseus.model.ModelNode.dispatchEvent(Lorg.w3c.dom.events.Event;)Z");
		}
	}
}
