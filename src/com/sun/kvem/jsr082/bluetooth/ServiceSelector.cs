using System;
using javax.bluetooth;
using java.lang;
using java.io;
using com.sun.kvem.jsr082.bluetooth;

namespace com.sun.kvem.jsr082.bluetooth {
/// <summary>
/// Runs one service-search-attribute request against btDev and blocks the caller until a reply, an
/// error or a connect failure.
/// </summary>
internal sealed class ServiceSelector : ServiceSearcherBase {

/**
 * Attribute IDs set attribute/values were returned
 * from device.
 */
private DataElement[] attrValues;

private IOException ioExcpt;

/**
 * Creates selector.
 * @param attributeSet attribute ID are sought.
 * @params uuidSet devices UUID are sought. can't be null.
 * @param btDev remote device
 */
internal ServiceSelector(int[] attributeSet, UUID[] uuidSet, RemoteDevice btDev) : base(attributeSet, uuidSet, btDev) {
}

/**
 * Synchroniously searches for service attributes.
 * @return service record or <code>null</code>.
 */
internal ServiceRecord getServiceRecord() {
    // Stays null if the constructor throws, so the wait and close below are skipped.
    SDPClient client = null;
    int tranID = SDPClient.newTransactionID();

    try {
        client = new SDPClient(btDev.getBluetoothAddress());

        if(client != null) {
            client.serviceSearchAttributeRequest(
              attrSet, uuidSet, tranID, this);
        }
    } catch(IOException e) {
        ioExcpt = e;
    }

    // The reply may arrive before this lock is taken, so the wait is entered only while neither
    // result nor error is set.
    lock (this) {
        if(ioExcpt == null && attrValues == null && client != null) {
            try {
                // An interrupt ends the wait early; attrValues then stays null and null is
                // returned.
                this.wait();
            }
            catch (InterruptedException exception) {
            }
        }
    }

    /* Free the transation ID number from the appropriate stack. */
    SDPClient.freeTransactionID((short)tranID);

    // Closing happens after the wait so the client stays open while the reply is pending.
    if(client != null) {
        try {
            client.close();
        } catch(IOException e) {
        }
    }

    /* Check for request error */
    if(ioExcpt != null) {
        return null;
    }

    /* Check for incomplete request. */
    if(attrValues == null) {
        return null;
    }

    /* check for empty response */
    if(attrValues.Length == 0) {
        return null;
    }

    /* Create the service record. */
    return new ServiceRecordImpl(btDev, attrSet, attrValues);
}

/**
 * This method is invoked when an error response is received
 * from <code>ServiceSearchAttributeRequest</code>
 * @param tranID transation ID
 * @param errMessage error message 
 * @param errorCode error code
 */

public override void errorResponse(int tranID, string errMessage, int errorCode) {
    // Records the error under the lock so the waiting caller sees it once notified.
    lock (this) {
        ioExcpt = new IOException(errMessage);
        this.notify();
    }
}

/**
 * Calling this method from outside the package
 * effecs nothing.
 * @exception RuntimeException if called.
 */
public override void serviceSearchResponse(int[] handles, int tranID) {
    // This selector only issues search-attribute requests, so the other response kinds are not
    // expected.
    throw new RuntimeException("unexpected call");
}

/**
 * Calling this method from outside the package
 * effecs nothing.
 *
 * @exception RuntimeException if called.
 */
public override void serviceAttributeResponse(int[] attrSet, DataElement[] attr, 
					       int tranID) {
    throw new RuntimeException("unexpected call");
}

/**
 * This method is invoked when an response is received
 * from <code>ServiceSearchAttributeRequest</code>
 * @param attrSet attributes ID set
 * @param attributes value list
 * @param tranID transation ID
 *
 */
public override void serviceSearchAttributeResponse(int[] attrSet,
						     DataElement[] attributes, int tranID) {
    lock (this) {
        attrValues = attributes;
        // The attribute IDs from the reply replace the requested set, so the record is built from
        // what the device returned.
        this.attrSet = attrSet;
        this.notify();
    }
}

}
}
