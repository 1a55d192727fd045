/*
 * Declares a media player moved through its states by realize, prefetch, start, stop, deallocate
 * and close. It also carries media-time, duration, loop-count and time-base settings, listener
 * registration, and the Controls inherited from Controllable. Several transitions declare
 * MediaException through the Throws attribute.
 */
using IKVM.Attributes;

namespace javax.microedition.media
{
	[Implements(new string[] {
		"javax.microedition.media.Controllable"
	})]
	public interface Player : Controllable
	{
		// State codes rise with readiness, from CLOSED 0 up to STARTED 400, so getState() >=
		// REALIZED holds for the realized, prefetched and started states.
		public const int UNREALIZED = 100;

		public const int REALIZED = 200;

		public const int PREFETCHED = 300;

		public const int STARTED = 400;

		public const int CLOSED = 0;

		// Negative sentinel returned when a time or duration is not known.
		public const long TIME_UNKNOWN = -1L;

		[HideFromJava]
		public static class __Fields
		{
			public const int UNREALIZED = 100;

			public const int REALIZED = 200;

			public const int PREFETCHED = 300;

			public const int STARTED = 400;

			public const int CLOSED = 0;

			public const long TIME_UNKNOWN = -1L;
		}

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void realize();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void prefetch();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void start();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void stop();

		void deallocate();

		void close();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void setTimeBase(TimeBase tb);

		TimeBase getTimeBase();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		long setMediaTime(long time);

		long getMediaTime();

		int getState();

		long getDuration();

		string getContentType();

		void setLoopCount(int count);

		void addPlayerListener(PlayerListener pl);

		void removePlayerListener(PlayerListener pl);
	}
}
