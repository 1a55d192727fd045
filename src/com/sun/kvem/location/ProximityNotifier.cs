/*
 * Checks the shared last known location against registered proximity targets and tells listeners
 * when a target is reached. Each registration wraps a listener, coordinates and a radius in a
 * ProximityListenerDecorator kept in a vector. A single background thread, started when
 * getInstance first builds the notifier, polls about once a second while registrations exist and
 * otherwise sleeps on the notifier's monitor. addProximityListener wakes that thread with notify.
 * Matched registrations are removed after firing, and removeProximityListener drops all
 * registrations of a listener.
 */
using java = global::java;

namespace com.sun.kvem.location
{
    [global::IKVM.Attributes.Implements(new string[] {
    "java.lang.Runnable"
})]
    public class ProximityNotifier : global::java.lang.Object, global::java.lang.Runnable
    {
        // Single notifier, created on first use by getInstance.
        private static global::com.sun.kvem.location.ProximityNotifier Instance;

        // Holds ProximityListenerDecorator entries; the firing methods copy it under its own lock
        // before calling listeners.
        private global::java.util.Vector proximityListeners;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 171, 103, 138, 134 })]
        public static global::com.sun.kvem.location.ProximityNotifier getInstance()
        {
            // Synchronized, so concurrent first calls build one notifier and start one thread.
            if (global::com.sun.kvem.location.ProximityNotifier.Instance == null)
            {
                global::com.sun.kvem.location.ProximityNotifier.Instance = new global::com.sun.kvem.location.ProximityNotifier();
                global::com.sun.kvem.location.LocationEventHandler.getInstance();
            }
            return global::com.sun.kvem.location.ProximityNotifier.Instance;
        }

        // Adds a new entry on each call, so the same listener registered twice with the same
        // coordinates fires twice. The lock is on this while notify is called on getInstance();
        // these are the same object, since only getInstance calls the private constructor, so the
        // thread waiting in run is woken.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 46, 180, 104, 106, 111 })]
        [global::IKVM.Attributes.Throws(new string[] { "javax.microedition.location.LocationException" })]
        public virtual void addProximityListener(global::javax.microedition.location.ProximityListener listener, global::javax.microedition.location.Coordinates coordinates, float proximityRadius)
        {
            proximityListeners.addElement(new global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator(listener, coordinates, proximityRadius));
            lock (this)
            {
                getInstance().notify();
            }
        }

        // Removes every entry whose wrapped listener is the same reference. After each removal the
        // enumeration restarts from the beginning, so it never walks a vector that has changed
        // under it. Example: a listener registered for three coordinates loses all three, and an
        // unknown listener changes nothing.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 94, 108, 104, 108, 105, 173, 174 })]
        public virtual void removeProximityListener(global::javax.microedition.location.ProximityListener listener)
        {
            global::java.util.Enumeration enumeration = proximityListeners.elements();
            while (enumeration.hasMoreElements())
            {
                global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator proximityListenerDecorator = (global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator)enumeration.nextElement();
                if (global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator.getListener(proximityListenerDecorator) == listener)
                {
                    proximityListeners.removeElement(proximityListenerDecorator);
                    enumeration = proximityListeners.elements();
                }
            }
        }

        // The snapshot copy lets listeners run without holding the vector's lock. The array holds
        // decorators, which forward to their listener, so a listener with three registrations gets
        // three calls.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 111, 67, 98, 109, 113, 108, 111, 103, 41, 166 })]
        internal virtual void fireMonitoringStateChanged(bool val)
        {
            global::javax.microedition.location.ProximityListener[] array;
            lock (proximityListeners)
            {
                array = new global::javax.microedition.location.ProximityListener[proximityListeners.size()];
                proximityListeners.copyInto(array);
            }
            for (int i = 0; i < array.Length; i++)
            {
                array[i].monitoringStateChanged(val);
            }
        }

        // Creates the vector before starting the thread, because run reads it at once.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 179, 232, 53, 235, 76, 107 })]
        private ProximityNotifier()
        {
            proximityListeners = new global::java.util.Vector();
            new global::java.lang.Thread(this).start();
        }

        // Works on a snapshot, so removing entries during the loop does not disturb the iteration.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 58, 98, 109, 113, 108, 111, 103, 106, 99, 238, 61, 230, 70 })]
        private void fireProximityEvent(global::javax.microedition.location.Location location)
        {
            global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator[] array;
            lock (proximityListeners)
            {
                array = new global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator[proximityListeners.size()];
                proximityListeners.copyInto(array);
            }
            for (int i = 0; i < array.Length; i++)
            {
                // A registration fires at most once. After a hit, only that registration is
                // removed; the listener's registrations for other coordinates stay.
                if (array[i].proximityEvent(location))
                {
                    proximityListeners.removeElement(array[i]);
                }
            }
        }

        // Never returns: exceptions are printed and polling continues. The location read is the
        // one LocationProviderImpl stores, taken without a permission check, and while it is null
        // no events fire.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 108, 162, 110, 134, 99, 135, 104, 108, 159, 68, 104, 102, 223, 59, 5, 98, 103 })]
        public virtual void run()
        {
            for (; ; )
            {
                try
                {
                    // With listeners present, positions are checked about once a second. With
                    // none, the thread waits untimed until addProximityListener calls notify; the
                    // count is checked again under the lock, so a listener added meanwhile is seen.
                    if (proximityListeners.size() > 0)
                    {
                        global::javax.microedition.location.Location lastKnownLocationImpl = global::com.sun.kvem.location.LocationProviderImpl.getLastKnownLocationImpl();
                        if (lastKnownLocationImpl != null)
                        {
                            fireProximityEvent(lastKnownLocationImpl);
                        }
                        lock (this)
                        {
                            // Also returns early when notify is called, as addProximityListener
                            // does.
                            wait(1000L);
                        }
                    }
                    else
                    {
                        lock (this)
                        {
                            if (proximityListeners.size() == 0)
                            {
                                wait();
                            }
                        }
                    }
                }
                catch (global::java.lang.Exception ex)
                {
                    ex.printStackTrace();
                }
            }
        }

        // Pairs a listener with one target, so each registration is matched, fired and removed on
        // its own.
        [global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Implements(new string[] {
        "javax.microedition.location.ProximityListener"
        })]
        [global::IKVM.Attributes.SourceFile("ProximityNotifier.java")]
        internal sealed class ProximityListenerDecorator : global::java.lang.Object, global::javax.microedition.location.ProximityListener
        {
            private global::javax.microedition.location.ProximityListener listener;

            private global::javax.microedition.location.Coordinates coordinates;

            private float proximityRadius;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 191, 104, 103, 103, 104 })]
            internal ProximityListenerDecorator(global::javax.microedition.location.ProximityListener listener, global::javax.microedition.location.Coordinates coordinates, float proximityRadius)
            {
                this.listener = listener;
                this.coordinates = coordinates;
                this.proximityRadius = proximityRadius;
            }

            // Returns true only when it fired, and invalid locations never match. The horizontal
            // accuracy is subtracted from the distance, so an uncertain fix counts as closer; NaN
            // accuracy counts as 0. Example: radius 100, distance 130 and accuracy 40 give 90 <=
            // 100, so it fires; with NaN accuracy, 130 > 100, so it does not.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 6, 130, 104, 130, 103, 109, 103, 104, 230, 71, 108, 114, 130 })]
            public bool proximityEvent(global::javax.microedition.location.Location location)
            {
                bool result = false;
                if (!location.isValid())
                {
                    return result;
                }
                global::javax.microedition.location.QualifiedCoordinates qualifiedCoordinates = location.getQualifiedCoordinates();
                float distance = coordinates.distance(qualifiedCoordinates);
                float horizontalAccuracy = qualifiedCoordinates.getHorizontalAccuracy();
                if (global::java.lang.Float.isNaN(horizontalAccuracy))
                {
                    horizontalAccuracy = 0f;
                }
                if (distance - horizontalAccuracy <= proximityRadius)
                {
                    listener.proximityEvent(coordinates, location);
                    result = true;
                }
                return result;
            }

            // Exposes the wrapped listener so removeProximityListener can compare by reference.
            [global::IKVM.Attributes.LineNumberTable(44)]
            internal static global::javax.microedition.location.ProximityListener getListener(global::com.sun.kvem.location.ProximityNotifier.ProximityListenerDecorator decorator)
            {
                return decorator.listener;
            }

            // Forwards straight to the listener, with no distance check.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 30, 109 })]
            public void proximityEvent(global::javax.microedition.location.Coordinates coordinates, global::javax.microedition.location.Location location)
            {
                listener.proximityEvent(coordinates, location);
            }

            // Forwards to the wrapped listener; fireMonitoringStateChanged reaches listeners this
            // way.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 121, 67, 108 })]
            public void monitoringStateChanged(bool isMonitoringActive)
            {
                listener.monitoringStateChanged(isMonitoringActive);
            }
        }
    }
}
