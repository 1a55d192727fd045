/*
 * Holds a position's coordinates, which go to the Coordinates base, with a horizontal and a
 * vertical accuracy that are fixed once the constructor accepts them.
 */
namespace javax.microedition.location
{
	/// <summary>Coordinates with their accuracy in metres; NaN is an unknown accuracy.</summary>
	public class QualifiedCoordinates : Coordinates
	{
		private readonly float horizontalAccuracy;

		private readonly float verticalAccuracy;

		/// <summary>A negative accuracy is refused.</summary>
		public QualifiedCoordinates(double latitude, double longitude, float altitude, float horizontalAccuracy, float verticalAccuracy) : base(latitude, longitude, altitude)
		{
			// NaN compares false with 0f, so an unknown accuracy passes this check; a value such
			// as -1f is refused before either field is set.
			if (horizontalAccuracy < 0f || verticalAccuracy < 0f)
			{
				throw new global::java.lang.IllegalArgumentException("Accuracy must not be negative");
			}
			this.horizontalAccuracy = horizontalAccuracy;
			this.verticalAccuracy = verticalAccuracy;
		}

		public virtual float getHorizontalAccuracy()
		{
			return horizontalAccuracy;
		}

		public virtual float getVerticalAccuracy()
		{
			return verticalAccuracy;
		}
	}
}
