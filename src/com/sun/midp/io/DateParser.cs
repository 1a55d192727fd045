namespace com.sun.midp.io
{
	/// <summary>Reads dates in ISO 8601 basic format.</summary>
	public sealed class DateParser : global::java.lang.Object
	{
		private DateParser()
		{
		}

		/// <summary>
		/// "YYYYMMDDThhmmssZ" in UTC to milliseconds since 1970-01-01T00:00:00Z. Any other form, or a
		/// field out of its range (the day against its month and year), is refused with
		/// NumberFormatException.
		/// </summary>
		public static long parseISO(string date)
		{
			if (date == null)
			{
				throw new global::java.lang.NullPointerException();
			}
			if (date.Length != 16 || date[8] != 'T' || date[15] != 'Z')
			{
				throw new global::java.lang.NumberFormatException("Not an ISO 8601 date: " + date);
			}
			int year = digits(date, 0, 4), month = digits(date, 4, 2), day = digits(date, 6, 2);
			int hour = digits(date, 9, 2), minute = digits(date, 11, 2), second = digits(date, 13, 2);
			if (year < 1 || month < 1 || month > 12 || day < 1 || day > global::System.DateTime.DaysInMonth(year, month) || hour > 23 || minute > 59 || second > 59)
			{
				throw new global::java.lang.NumberFormatException("Date out of range: " + date);
			}
			return new global::System.DateTimeOffset(year, month, day, hour, minute, second, global::System.TimeSpan.Zero).ToUnixTimeMilliseconds();
		}

		private static int digits(string s, int start, int count)
		{
			int value = 0;
			for (int i = start; i < start + count; i++)
			{
				if (s[i] < '0' || s[i] > '9')
				{
					throw new global::java.lang.NumberFormatException("Not an ISO 8601 date: " + s);
				}
				value = value * 10 + (s[i] - '0');
			}
			return value;
		}
	}
}
