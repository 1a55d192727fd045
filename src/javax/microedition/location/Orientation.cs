/*
 * Holds one orientation reading (compass azimuth, whether it is magnetic, pitch and roll), set
 * once in the constructor and only read afterwards; getOrientation obtains a reading from the
 * porting layer.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::IKVM.Attributes;

namespace javax.microedition.location
{
    public class Orientation : java.lang.Object
    {
        /// <summary>
        /// Has no setter, so a reading never changes after construction.
        /// </summary>
        private float azimuth;

        private bool isMagnetic;

        private float pitch;

        private float roll;

        [MethodImpl (MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 125, 131, 104, 104, 103, 104, 105 })]
        public Orientation(float azimuth, bool isMagnetic, float pitch, float roll)
            : base()
        {
            this.azimuth = azimuth;
            this.isMagnetic = isMagnetic;
            this.pitch = pitch;
            this.roll = roll;
        }

        public virtual float getCompassAzimuth()
        {
            return azimuth;
        }

        public virtual bool isOrientationMagnetic()
        {
            return isMagnetic;
        }

        public virtual float getPitch()
        {
            return pitch;
        }

        public virtual float getRoll()
        {
            return roll;
        }

        /// <summary>
        /// The permission check runs before support is queried. When the porting layer reports no
        /// orientation support, a LocationException is thrown rather than returning null.
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 102, 140, 108, 141 })]
        [Throws(new string[] { "javax.microedition.location.LocationException" })]
        public static global::javax.microedition.location.Orientation getOrientation()
        {
            global::com.sun.kvem.location.PortingLayer.getInstance().checkForPermission(37);
            if (global::com.sun.kvem.location.PortingLayer.getInstance().isOrientationSupported())
            {
                return global::com.sun.kvem.location.PortingLayer.getInstance().getOrientation();
            }
            throw new global::javax.microedition.location.LocationException("Orientation retrieval not supported");
        }
    }
}
