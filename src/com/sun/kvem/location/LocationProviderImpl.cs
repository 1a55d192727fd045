/*
 * Base class for location providers. getInstance picks one provider from the porting layer's list
 * by criteria and state. getLocation fetches a fix through the subclass's getLocationImpl and
 * records it as the last known location. run is a worker loop that sends periodic updates to the
 * listener stored by setLocationListener. The loop waits on this object's monitor, and
 * setLocationListener calls notify after storing the new timing. The last known location is a
 * static shared by every provider and is also read by ProximityNotifier's thread.
 */
using java = global::java;

namespace com.sun.kvem.location
{
    [global::IKVM.Attributes.Implements(new string[] {
    "java.lang.Runnable"})]
    public abstract class LocationProviderImpl : global::javax.microedition.location.LocationProvider, global::java.lang.Runnable
    {
        // needed to populate getLastKnownLocation method
        private static global::javax.microedition.location.Location LastKnownLocation;
        // Set by each getInstance call, and cleared to null when no provider qualifies.
        private static LocationProviderImpl Instance;
        
        
        // Listener for periodic updates; while it is null, run idles on the monitor.
        protected internal global::javax.microedition.location.LocationListener locationListener;
        
        protected internal global::javax.microedition.location.Criteria criteria;
        
        protected internal static global::java.lang.Thread locationThread;
        
        // Seconds between updates; run multiplies it by 1000 before waiting, and 0 keeps the
        // listener without periodic updates.
        private int interval;
        
        // Passed to getLocation for each fix the loop takes.
        private int timeout;
        
        // Seconds a cached fix may age before run fetches a new one; it is multiplied by 1000 to
        // compare with the millisecond timestamp difference.
        private int maxAge;
        
        // True when the next loop pass must send an immediate first update; set by
        // setLocationListener and cleared only after that update is delivered.
        private bool initial;
        
        // Fix reused across loop passes while it is younger than maxAge.
        private global::javax.microedition.location.Location currentLocation;
        
        private static global::java.util.Vector proximityListeners;

        // Supplied by subclasses; getLocation adds the permission check and the last-known update
        // around it.
        [global::IKVM.Attributes.Throws(new string[] { "javax.microedition.location.LocationException", "java.lang.InterruptedException" })]
        protected internal abstract global::javax.microedition.location.Location getLocationImpl(int timeout);

        public abstract bool matchesCriteria(global::javax.microedition.location.Criteria criteria);

        // The default getters are substituted by setLocationListener for arguments given as -1.
        public abstract int getDefaultInterval();

        public abstract int getDefaultMaxAge();

        public abstract int getDefaultTimeout();

        // A null criteria becomes a default Criteria. Each matching provider goes into candidates
        // at index getState()-1 (AVAILABLE 1 to 0, TEMPORARILY_UNAVAILABLE 2 to 1, OUT_OF_SERVICE
        // 3 to 2), and an available provider wins over a temporarily unavailable one. If two
        // providers share a state, the later one in the list replaces the earlier. Returns null
        // when no matching provider is in either of the first two states. Throws when every
        // provider is out of service, which also holds for an empty list, since 0 equals 0.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "javax.microedition.location.LocationException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 67, 98, 103, 99, 135, 235, 69, 103, 101, 106, 141, 106, 228, 58, 230, 73, 101, 176, 102, 101, 106, 101, 168 })]
        public static global::javax.microedition.location.LocationProvider getInstance(global::javax.microedition.location.Criteria criteria)
        {
            int outOfServiceCount = 0;
            global::com.sun.kvem.location.LocationProviderImpl[] candidates = new global::com.sun.kvem.location.LocationProviderImpl[3];
            if (criteria == null)
            {
                criteria = new global::javax.microedition.location.Criteria();
            }
            global::com.sun.kvem.location.LocationProviderImpl[] providers = global::com.sun.kvem.location.PortingLayer.getInstance().getProviders();
            for (int i = 0; i < providers.Length; i++)
            {
                global::com.sun.kvem.location.LocationProviderImpl provider = providers[i];
                if (provider.matchesCriteria(criteria))
                {
                    candidates[provider.getState() - 1] = provider;
                }
                // Counted for every provider, matching or not.
                if (provider.getState() == OUT_OF_SERVICE)
                {
                    outOfServiceCount++;
                }
            }
            if (outOfServiceCount == providers.Length)
            {
                throw new global::javax.microedition.location.LocationException("All providers are out of service");
            }
            // Cleared first, so a selection that finds nothing leaves null rather than an earlier
            // provider.
            global::com.sun.kvem.location.LocationProviderImpl.Instance = null;
            if (candidates[0] != null)
            {
                global::com.sun.kvem.location.LocationProviderImpl.Instance = candidates[0];
            }
            else
            {
                if (candidates[1] != null)
                {
                    global::com.sun.kvem.location.LocationProviderImpl.Instance = candidates[1];
                }
            }
            return global::com.sun.kvem.location.LocationProviderImpl.Instance;
        }
        
        // Public path with the permission check; getLastKnownLocationImpl skips the check for
        // internal callers such as ProximityNotifier.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 38, 140 })]
        public static global::javax.microedition.location.Location getLastKnownLocation()
        {
            global::com.sun.kvem.location.PortingLayer.getInstance().checkForPermission(36);
            return global::com.sun.kvem.location.LocationProviderImpl.getLastKnownLocationImpl();
        }
        
        internal static global::javax.microedition.location.Location getLastKnownLocationImpl()
        {
            return global::com.sun.kvem.location.LocationProviderImpl.LastKnownLocation;
        }
        
        // Null is ignored, so a null result never erases a stored location.
        protected internal static void setLastKnownLocation(global::javax.microedition.location.Location newLoc)
        {
            if (newLoc != null)
            {
                global::com.sun.kvem.location.LocationProviderImpl.LastKnownLocation = newLoc;
            }
        }
        
        // Sends the first update right after a listener is set, without waiting a full interval.
        // getLocation already records a non-null fix, while the direct assignment here stores the
        // value even when it is null. If getLocation or the listener throws, initial stays true
        // and the next loop pass tries again.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "javax.microedition.location.LocationException", "java.lang.InterruptedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 138, 104, 114, 107, 114, 135 })]
        private void initialLocationNotification()
        {
            if (initial)
            {
                currentLocation = getLocation(timeout);
                global::com.sun.kvem.location.LocationProviderImpl.LastKnownLocation = currentLocation;
                locationListener.locationUpdated(this, currentLocation);
                initial = false;
            }
        }
        
        // Every fix taken through here, including those taken by run, updates the shared last
        // known location when it is non-null.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "javax.microedition.location.LocationException", "java.lang.InterruptedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 55, 108, 104, 102 })]
        public override global::javax.microedition.location.Location getLocation(int timeout)
        {
            global::com.sun.kvem.location.PortingLayer.getInstance().checkForPermission(36);
            global::javax.microedition.location.Location locationImpl = getLocationImpl(timeout);
            setLastKnownLocation(locationImpl);
            return locationImpl;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(41)]
        public LocationProviderImpl()
            : base()
        {
        }
        
        // Marked abstract through the attribute; calling it on a subclass that does not override
        // it throws AbstractMethodError.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Abstract)]
        internal virtual string getName()
        {
            throw new global::java.lang.AbstractMethodError();
        }
        
        public virtual global::javax.microedition.location.LocationListener getLocationListener()
        {
            return this.locationListener;
        }
        
        // Checks timing, fills -1 values with defaults and wakes run. When interval is not -1,
        // interval must be at least 0, and timeout and maxAge must each be -1 or between 1 and
        // interval. Example: interval 10, timeout 5, maxAge 20 throws, since 20 > 10. With
        // interval 0, only timeout -1 and maxAge -1 pass, because any positive value exceeds 0 and
        // 0 is below 1. A null listener clears the field and skips every check.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 107, 140, 108, 99, 103, 161, 255, 4, 69, 203, 99, 103, 161, 100, 104, 104, 136, 101, 136, 100, 200, 103, 103, 103, 104, 103, 104, 102, 111 })]
        public override void setLocationListener(global::javax.microedition.location.LocationListener listener, int interval, int timeout, int maxAge)
        {
            global::com.sun.kvem.location.PortingLayer.getInstance().checkForPermission(36);
            global::com.sun.kvem.location.PortingLayer.getInstance().registerLocationListener(listener, this);
            if (listener == null)
            {
                locationListener = null;
                return;
            }
            if (interval < -1 || (interval != -1 && (timeout > interval || maxAge > interval || (timeout < 1 && timeout != -1) || (maxAge < 1 && maxAge != -1))))
            {
                throw new global::java.lang.IllegalArgumentException();
            }
            // Interval 0 keeps the listener without periodic updates: run() sends none while the
            // interval is 0. The other timing fields and the initial flag stay unchanged.
            if (interval == 0)
            {
                locationListener = listener;
                this.interval = 0;
                return;
            }
            // Interval -1 also replaces the passed maxAge and timeout with defaults, whatever they
            // were.
            if (interval == -1)
            {
                interval = getDefaultInterval();
                maxAge = getDefaultMaxAge();
                timeout = getDefaultTimeout();
            }
            if (maxAge == -1)
            {
                maxAge = getDefaultMaxAge();
            }
            if (timeout == -1)
            {
                timeout = getDefaultTimeout();
            }
            // The fields are written before notify, so the woken loop reads the new values;
            // initial tells it to send a fix at once.
            locationListener = listener;
            this.interval = interval;
            this.timeout = timeout;
            this.maxAge = maxAge;
            initial = true;
            // notify needs this object's monitor, which is the same monitor run waits on.
            lock (this)
            {
                notify();
            }
        }
        
        // Worker loop that never returns. Each active pass sends the initial update if one is
        // pending and waits interval seconds, or less if notify wakes it. It then delivers a
        // location, fetching a new one only when none is cached or the cached one is older than
        // maxAge. Example: maxAge 5 and a fix 7000 ms old give 7000 > 5000, so a new fix is taken;
        // at 4000 ms the cached one is sent again. LocationException is dropped silently, other
        // exceptions are printed, and the loop goes on either way.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 94, 142, 112, 101, 104, 102, 103, 112, 159, 44, 159, 81, 103, 104, 191, 1, 180, 146, 107, 114, 191, 31, 104, 102, 191, 79, 255, 5, 70, 229, 60, 193, 5, 98, 103 })]
        public virtual void run()
        {
            for (; ; )
            {
                try
                {
                    long waitMillis = this.interval * 1000;
                    if (locationListener != null && interval != 0)
                    {
                        if (waitMillis > 0L)
                        {
                            lock (this)
                            {
                                initialLocationNotification();
                                wait(waitMillis);
                                // Checked again after waking, because setLocationListener may have
                                // cleared the listener or set interval 0 during the wait.
                                if (locationListener == null || interval == 0)
                                {
                                    continue;
                                }
                            }
                        }
                        if (currentLocation != null)
                        {
                            if (global::java.lang.System.currentTimeMillis() - currentLocation.getTimestamp() > maxAge * 1000)
                            {
                                currentLocation = getLocation(timeout);
                            }
                        }
                        else
                        {
                            currentLocation = getLocation(timeout);
                        }
                        global::com.sun.kvem.location.LocationProviderImpl.LastKnownLocation = currentLocation;
                        locationListener.locationUpdated(this, currentLocation);
                    }
                    else
                    {
                        // Idles until setLocationListener calls notify, then sends the initial
                        // update. The check is made again under the lock, so settings made
                        // meanwhile are not missed.
                        lock (this)
                        {
                            if (locationListener == null || interval == 0)
                            {
                                wait();
                            }
                        }
                        initialLocationNotification();
                    }
                }
                catch (global::javax.microedition.location.LocationException)
                {
                }
                catch (global::java.lang.Exception ex)
                {
                    ex.printStackTrace();
                }
            }
        }
        
        [global::IKVM.Attributes.LineNumberTable(47)]
        static LocationProviderImpl()
        {
            // Created once, when the type is initialized.
            global::com.sun.kvem.location.LocationProviderImpl.proximityListeners = new global::java.util.Vector();
        }
    }
}
