/*
 * Holds one location fix as fixed values given to the constructor, with no setters. The timestamp
 * is taken when the object is built. A fix is valid only when it has coordinates. getExtraInfo
 * returns the same string whatever MIME type is asked for.
 */
namespace com.sun.kvem.location
{
	using javax.microedition.location;

	public class LocationImpl : javax.microedition.location.Location
	{
		private bool flag;

		private long timestamp;

		private QualifiedCoordinates coordinates;

		private float speed;

		private float course;

		private int method;

		private javax.microedition.location.AddressInfo address;

		private string extraInfo;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 179, 104, 103, 107, 103, 104, 104, 104, 104, 104 })]
		internal LocationImpl(QualifiedCoordinates qualifiedCoordinates, float speed, float course, int method, javax.microedition.location.AddressInfo addressInfo, string extraInfo)
		{
			flag = false;
			// Records construction time in milliseconds since the epoch, not the moment the
			// porting layer measured the fix.
			timestamp = java.lang.System.currentTimeMillis();
			coordinates = qualifiedCoordinates;
			this.speed = speed;
			this.course = course;
			this.method = method;
			address = addressInfo;
			this.extraInfo = extraInfo;
		}

		public override bool isValid()
		{
			// Only the coordinates decide validity; a null speed, course or address does not
			// matter.
			return coordinates != null;
		}

		public override long getTimestamp()
		{
			return timestamp;
		}

		public override QualifiedCoordinates getQualifiedCoordinates()
		{
			return coordinates;
		}

		public override float getSpeed()
		{
			return speed;
		}

		public override float getCourse()
		{
			return course;
		}

		public override int getLocationMethod()
		{
			return method;
		}

		public override javax.microedition.location.AddressInfo getAddressInfo()
		{
			return address;
		}

		public override string getExtraInfo(string mimetype)
		{
			// The mimetype argument is ignored.
			return extraInfo;
		}
	}
}
