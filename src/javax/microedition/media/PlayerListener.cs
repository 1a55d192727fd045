/*
 * Declares the single callback through which a Player reports events, each identified by one of
 * the string constants here and passed with an event-specific data object. The constants are
 * duplicated in __Fields.
 */
using IKVM.Attributes;

namespace javax.microedition.media
{
	public interface PlayerListener
	{
		/// <summary>
		/// Event names are compared as strings, so use these constants rather than literals; a
		/// mistyped literal compiles but never matches.
		/// </summary>
		public const string STARTED = "started";

		public const string STOPPED = "stopped";

		public const string STOPPED_AT_TIME = "stoppedAtTime";

		public const string END_OF_MEDIA = "endOfMedia";

		public const string DURATION_UPDATED = "durationUpdated";

		public const string DEVICE_UNAVAILABLE = "deviceUnavailable";

		public const string DEVICE_AVAILABLE = "deviceAvailable";

		public const string VOLUME_CHANGED = "volumeChanged";

		public const string SIZE_CHANGED = "sizeChanged";

		public const string ERROR = "error";

		public const string CLOSED = "closed";

		public const string RECORD_STARTED = "recordStarted";

		public const string RECORD_STOPPED = "recordStopped";

		public const string RECORD_ERROR = "recordError";

		public const string BUFFERING_STARTED = "bufferingStarted";

		public const string BUFFERING_STOPPED = "bufferingStopped";

		[HideFromJava]
		public static class __Fields
		{
			public const string STARTED = "started";

			public const string STOPPED = "stopped";

			public const string STOPPED_AT_TIME = "stoppedAtTime";

			public const string END_OF_MEDIA = "endOfMedia";

			public const string DURATION_UPDATED = "durationUpdated";

			public const string DEVICE_UNAVAILABLE = "deviceUnavailable";

			public const string DEVICE_AVAILABLE = "deviceAvailable";

			public const string VOLUME_CHANGED = "volumeChanged";

			public const string SIZE_CHANGED = "sizeChanged";

			public const string ERROR = "error";

			public const string CLOSED = "closed";

			public const string RECORD_STARTED = "recordStarted";

			public const string RECORD_STOPPED = "recordStopped";

			public const string RECORD_ERROR = "recordError";

			public const string BUFFERING_STARTED = "bufferingStarted";

			public const string BUFFERING_STOPPED = "bufferingStopped";
		}

		/// <summary>
		/// Called with the source Player, an event name and a data object whose type depends on the
		/// event. eventName is a plain string, so dispatch code should tolerate names outside this
		/// list.
		/// </summary>
		void playerUpdate(Player player, string eventName, object eventData);
	}
}
