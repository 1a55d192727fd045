// Stand-in for the Java-to-.NET converter's runtime (IKVM.Attributes): the markers it puts on
// converted types. They carry what they are given and have no effect.
namespace IKVM.Attributes
{
	/// <summary>The Java interfaces a converted type implements.</summary>
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct)]
	public sealed class ImplementsAttribute : global::System.Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
			Interfaces = interfaces;
		}

		public string[] Interfaces { get; }
	}
}
