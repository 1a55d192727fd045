/*
 * Defines an indexed list of string and image entries with selection state. EXCLUSIVE, MULTIPLE
 * and IMPLICIT name the selection modes, and selection is read or set by index or as a flags
 * array.
 */
using IKVM.Attributes;

namespace javax.microedition.lcdui
{
	public interface Choice
	{
		public const int EXCLUSIVE = 1;

		public const int MULTIPLE = 2;

		public const int IMPLICIT = 3;

		[HideFromJava]
		public static class __Fields
		{
			public const int EXCLUSIVE = 1;

			public const int MULTIPLE = 2;

			public const int IMPLICIT = 3;
		}

		int size();

		string getString(int index);

		Image getImage(int index);

		int append(string str, Image image);

		void insert(int index, string str, Image image);

		void delete(int index);

		void set(int index, string str, Image image);

		bool isSelected(int index);

		int getSelectedIndex();

		int getSelectedFlags(bool[] flags);

		void setSelectedIndex(int index, bool selected);

		void setSelectedFlags(bool[] flags);
	}
}
