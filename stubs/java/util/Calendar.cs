// Stand-in for the Java class library (java.util): Date, TimeZone and the Gregorian calendar
// fields, handing on to .NET's time zones.
namespace java.util
{
	public class Date : java.lang.Object
	{
		internal readonly long time;

		/// <summary>Milliseconds since 1970-01-01T00:00:00Z.</summary>
		public Date(long date)
		{
			time = date;
		}
	}

	public class TimeZone : java.lang.Object
	{
		internal readonly global::System.TimeZoneInfo zone;

		private TimeZone(global::System.TimeZoneInfo zone)
		{
			this.zone = zone;
		}

		/// <summary>The zone of that ID; GMT for an ID that is not known, as in Java.</summary>
		public static TimeZone getTimeZone(string id)
		{
			try
			{
				return new TimeZone(global::System.TimeZoneInfo.FindSystemTimeZoneById(id));
			}
			catch (global::System.TimeZoneNotFoundException)
			{
				return new TimeZone(global::System.TimeZoneInfo.Utc);
			}
		}
	}

	public class Calendar : java.lang.Object
	{
		public const int YEAR = 1;

		public const int MONTH = 2;

		public const int DAY_OF_MONTH = 5;

		public const int HOUR_OF_DAY = 11;

		public const int MINUTE = 12;

		public const int SECOND = 13;

		private readonly TimeZone zone;

		private global::System.DateTime local;

		private Calendar(TimeZone zone)
		{
			this.zone = zone;
			setTime(new Date(java.lang.System.currentTimeMillis()));
		}

		public static Calendar getInstance(TimeZone zone)
		{
			return new Calendar(zone);
		}

		public void setTime(Date date)
		{
			local = global::System.TimeZoneInfo.ConvertTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(date.time), zone.zone).DateTime;
		}

		/// <summary>The field in the calendar's zone; months count from 0.</summary>
		public int get(int field)
		{
			switch (field)
			{
				case YEAR: return local.Year;
				case MONTH: return local.Month - 1;
				case DAY_OF_MONTH: return local.Day;
				case HOUR_OF_DAY: return local.Hour;
				case MINUTE: return local.Minute;
				case SECOND: return local.Second;
				default: throw new java.lang.ArrayIndexOutOfBoundsException();
			}
		}
	}
}
