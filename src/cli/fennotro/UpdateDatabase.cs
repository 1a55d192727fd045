/*
 * UpdateDatabase is an LWUIT Form that implements ActionListener with an empty handler. It
 * supplies two text helpers: splitString, which Anbar.formatDouble uses, and readLine, which pulls
 * one line at a time from a character reader.
 */
using System;
using com.sun.lwuit;
using com.sun.lwuit.events;
using org.garret.perst;
using IKVM.Attributes;

namespace cli.fennotro
{
	
	[Implements(new System.String[]{"com.sun.lwuit.events.ActionListener"})]
	public class UpdateDatabase:Form, ActionListener
	{
		public Storage db;
		internal const int TRANSACTION_PERIOD = 500;
		internal const int PAGE_POOL_SIZE = 64 * 1024;
        
        public UpdateDatabase()
        {
        }

		// Splits on every delimiter and keeps empty pieces. "a,,b" on ',' gives "a", "" and "b", a
		// trailing delimiter adds an empty last element, and an empty line gives one empty string.
		public static System.String[] splitString(System.String line, char delimiter)
		{
			java.util.Vector toReturnV = new java.util.Vector();
			System.String actString = "";
			char[] chars = line.ToCharArray();
			for (int ch = 0; ch < chars.Length; ch++)
			{
				if (chars[ch] != delimiter)
				{
					actString = actString + chars[ch];
				}
				else
				{
					toReturnV.addElement(actString);
					actString = "";
				}
			}
			toReturnV.addElement(actString);
			
			System.String[] toReturnA = new System.String[toReturnV.size()];
			for (int j = 0; j < toReturnV.size(); j++)
			{
				toReturnA[j] = java.lang.Object.instancehelper_toString(toReturnV.elementAt(j));
			}
			return toReturnA;
		}
		
		public virtual void  actionPerformed(ActionEvent ae)
		{
		}
		
		// Reads up to a newline or the end of the stream and drops carriage returns. An empty
		// result becomes null, so a blank line and end of stream look the same to the caller.
		public virtual System.String readLine(java.io.InputStreamReader isr)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			for (; ; )
			{
                int ch = isr.read();
				if (ch <= - 1)
				{
					break;
				}
				if (ch == '\n')
				{
					break;
				}
				if (ch == '\r')
				{
					continue;
				}
				sb.append((char) ch);
			}
			if (java.lang.String.instancehelper_compareTo(sb.toString(), "") == 0)
			{
				return null;
			}
			return sb.toString();
		}
	}
}
