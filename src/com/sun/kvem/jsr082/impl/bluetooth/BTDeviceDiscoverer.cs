using System;
using System.Runtime.CompilerServices;
using java.lang;
using javax.bluetooth;
using java.io;
using ikvm.extensions;
using com.sun.kvem.jsr082.impl;
using com.sun.kvem.jsr082.bluetooth;

namespace com.sun.kvem.jsr082.impl.bluetooth {
/**
 * Imlements thread to discover devices
 */
internal sealed class BTDeviceDiscoverer : java.lang.Object, java.lang.Runnable {
/** this thread wait status */
private int state;

/** device access code */
private int accessCode;

/** the maximum time to discover */
private int discoveryTimeout;

/** reference to the agent */
private DiscoveryAgentImpl agent;

/** reference to listener */
private DiscoveryListener listener;

/** pause between discovery requests */
private const int DISCOVERING_RETRY_TIME = 50;

/** ready state value */
private const int STATE_READY = 1;

/** running state value */
private const int STATE_RUNNING = 2;

/** canceled state value */
private const int STATE_CANCELED = 4;

/**
 * Create thread in ready state.
 */
internal BTDeviceDiscoverer() {
    // State moves READY to RUNNING on start, RUNNING to CANCELED on cancel, and back to READY when
    // the listener is notified.
    state = STATE_READY;
}

/**
 * Start discovering thread.
 * @param agent the agent.
 * @param listener discovery listener.
 * @param accessCode device type.
 */
[MethodImpl(MethodImplOptions.Synchronized)]
internal void startDiscover(DiscoveryAgentImpl agent,
					  DiscoveryListener listener,
					  int accessCode) {
    // Only one discovery can run per instance at a time.
    if(state != STATE_READY) {
	throw new RuntimeException(
	    "Internal error: wrong device discoverer state: " + state);
    }

    this.agent = agent;
    this.listener = listener;
    this.accessCode = accessCode;
    state = STATE_RUNNING;
    // The search runs on its own thread, so this returns at once.
    new java.lang.Thread(this).start();
}

/**
 * Cancels thread.
 */
[MethodImpl(MethodImplOptions.Synchronized)]
internal void cancelDiscover() {
    // Cancel only sets a flag; the discovery thread picks it up at its next check.
    if(state != STATE_RUNNING) {
	throw new RuntimeException(
	    "Internal error: wrong device discoverer state: " + state);
    }

    state = STATE_CANCELED;
}

/**
 * Initialize class. Must be called before discovering.
 *
 * @param discoveryTimeout The time to inquiry while lasted.
 */
internal void initialize(int discoveryTimeout) {
    this.discoveryTimeout = discoveryTimeout;
}

/**
 * Notify the listener and the agent on discovery complete.
 * @param discType the discovery type.
 */
[MethodImpl(MethodImplOptions.Synchronized)]
private void notifyDone(int discType) {
    // Reset to READY before notifying, so a listener may start a new discovery from inside its
    // callback.
    state = STATE_READY;
    try {
        // A listener exception is printed and swallowed so the agent is still told the inquiry
        // ended.
        listener.inquiryCompleted(discType);
    } catch(System.Exception e) {
        e.printStackTrace();
    }
    agent.inquiryCompleted();
}

/**
 * Check if cancel command received.
 * Notivy achent if cancel.
 * @return true if cancel.
 */
[MethodImpl(MethodImplOptions.Synchronized)]
private bool checkCanceled() {
    if(state == STATE_CANCELED) {
	notifyDone(DiscoveryListener.__Fields.INQUIRY_TERMINATED);
	return true;
    }

    return false;
}

public void run() {
    // The timeout is measured in milliseconds from here.
    long startTime = java.lang.System.currentTimeMillis();
    StringBuffer cmdArgs = new StringBuffer("discoverBTDevices");
  
    cmdArgs.append('\n').append(Integer.toString(accessCode)).append('\n');

    // Polls the controller every 50 ms until it returns device data, the search is cancelled, the
    // command fails or discoveryTimeout is exceeded.
    string infos;
    while(true) {
	try {
	    infos = JSR082Controller.processCommand(
		2, cmdArgs.toString());
	} catch(IOException e) {
	    notifyDone(DiscoveryListener.__Fields.INQUIRY_ERROR);
	    return;
	}

        // check if cancel
        if(checkCanceled()) {
	    return;
	}

        // check if discovered
        if(infos != null) {
	    break;
	}

	try {
            Thread.sleep(BTDeviceDiscoverer.DISCOVERING_RETRY_TIME);
        } catch(InterruptedException ie) {
        }

        // check total discovery time
	if(java.lang.System.currentTimeMillis() - startTime >= discoveryTimeout) {
	    notifyDone(DiscoveryListener.__Fields.INQUIRY_COMPLETED);
	    return;
	}
    }

    // Each entry is expected as address:class, with the class given in decimal.
    string[] devInfos = cli.fennotro.UpdateDatabase.splitString(infos, ',');

    for(int i = 0; i < devInfos.Length; i++) {
        // Cancel is also checked between devices, so a cancel partway through stops further
        // reports.
        if(checkCanceled()) {
	    return;
	}

	int cpos;
	string address;
	RemoteDeviceImpl dev;
	int classOfDevice;
	DeviceClass devClass;

  	try {
            cpos = devInfos[i].IndexOf(':');
            address = devInfos[i].Substring(0, cpos);
            dev = agent.getRemoteDevice(address);
	    // A missing colon or a non-numeric class ends the whole inquiry with an error.
	    classOfDevice = Integer.parseInt(devInfos[i].Substring(cpos + 1));
	    devClass = new DeviceClass(classOfDevice);
        } catch (System.Exception e) {
	    java.lang.System.err.println(
	      "Internal Error: wrong dev disc information: " 
	      + devInfos[i]);
    	    notifyDone(DiscoveryListener.__Fields.INQUIRY_ERROR);
	    return;
        }

	try {
	    // One listener failure does not stop the remaining devices from being reported.
	    listener.deviceDiscovered(dev, devClass);
	} catch(System.Exception e) {
	    e.printStackTrace();
	}
    }

    notifyDone(DiscoveryListener.__Fields.INQUIRY_COMPLETED);
}

}
}
