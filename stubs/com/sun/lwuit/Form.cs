// Plain stand-in for the LWUIT UI toolkit (com.sun.lwuit): the form base and the action listener
// types that UpdateDatabase is declared with. It draws nothing.
namespace com.sun.lwuit
{
	public class Form : java.lang.Object
	{
		public Form()
		{
		}
	}
}

namespace com.sun.lwuit.events
{
	public interface ActionListener
	{
		void actionPerformed(ActionEvent evt);
	}

	public class ActionEvent : java.lang.Object
	{
	}
}
