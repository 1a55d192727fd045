// Stand-in for the Java class library (java.lang): Throwable and the exceptions the converted code
// throws and catches. Throwable is a .NET exception, as in the converter's runtime.
using global::System.Runtime.Serialization;

namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string detailMessage;

		public Throwable()
		{
		}

		public Throwable(string message) : base(message)
		{
			detailMessage = message;
		}

		public Throwable(string message, global::System.Exception cause) : base(message, cause)
		{
			detailMessage = message;
		}

		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public virtual string getMessage()
		{
			return detailMessage;
		}

		public object[] getStackTrace()
		{
			return instancehelper_getStackTrace(this);
		}

		public void printStackTrace()
		{
			instancehelper_printStackTrace(this);
		}

		public override string ToString()
		{
			string message = getMessage();
			return GetType().FullName + (message == null ? "" : ": " + message);
		}

		public static void instancehelper_printStackTrace(global::System.Exception t)
		{
			// Java prints each frame on its own "at" line and adds "Caused by:" sections for the
			// cause chain, while for a Throwable this writes the .NET stack trace text and never
			// the cause given to the constructor.
			global::System.Console.Error.WriteLine(t.ToString());
			global::System.Console.Error.WriteLine(t.StackTrace);
		}

		public static string instancehelper_getMessage(global::System.Exception t)
		{
			return t is Throwable jt ? jt.getMessage() : t.Message;
		}

		/// <summary>The frames where the exception was thrown, one text each.</summary>
		public static object[] instancehelper_getStackTrace(global::System.Exception t)
		{
			// Java returns StackTraceElement objects, while here each element is only the text of
			// the frame's method, with no file or line.
			var frames = new global::System.Diagnostics.StackTrace(t).GetFrames();
			return global::System.Array.ConvertAll(frames, f => (object)("" + f.GetMethod()));
		}
	}

	public class Exception : Throwable
	{
		public Exception()
		{
		}

		public Exception(string message) : base(message)
		{
		}

		public Exception(string message, global::System.Exception cause) : base(message, cause)
		{
		}

		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	public class RuntimeException : Exception
	{
		public RuntimeException()
		{
		}

		public RuntimeException(string message) : base(message)
		{
		}

		public RuntimeException(string message, global::System.Exception cause) : base(message, cause)
		{
		}
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException()
		{
		}

		public IllegalArgumentException(string message) : base(message)
		{
		}
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message)
		{
		}
	}
}

namespace java.lang
{
	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException()
		{
		}
	}

	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException()
		{
		}

		public NullPointerException(string message) : base(message)
		{
		}
	}

	public class SecurityException : RuntimeException
	{
		public SecurityException(string message) : base(message)
		{
		}
	}

	public class InterruptedException : Exception
	{
		public InterruptedException()
		{
		}
	}

	public class Error : Throwable
	{
		public Error()
		{
		}

		public Error(string message) : base(message)
		{
		}
	}

	public class AbstractMethodError : Error
	{
		public AbstractMethodError()
		{
		}

		public AbstractMethodError(string message) : base(message)
		{
		}
	}

	public class IllegalAccessError : Error
	{
		public IllegalAccessError(string message) : base(message)
		{
		}
	}

	public class NoSuchFieldError : Error
	{
		public NoSuchFieldError(string message) : base(message)
		{
		}
	}

	public class NoSuchMethodError : Error
	{
		public NoSuchMethodError(string message) : base(message)
		{
		}
	}
}

namespace java.lang
{
	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message)
		{
		}
	}
}
