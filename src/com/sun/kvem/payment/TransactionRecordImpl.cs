namespace com.sun.kvem.payment
{
    using Transaction = com.sun.j2me.payment.Transaction;
    using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
    using DataInputStream = java.io.DataInputStream;
    using DataOutputStream = java.io.DataOutputStream;
    using IOException = java.io.IOException;
    using TransactionRecord = javax.microedition.payment.TransactionRecord;

    /**
     * A single record that stores the history of a payment transaction.
     * <code>TransactionRecordImpl</code> objects are stored in binary format.
     */
    internal sealed class TransactionRecordImpl : java.lang.Object, TransactionRecord
    {

        /** Empty currency used when not provided. */
        private const string EMPTY_CURRENCY = "";

        /** Template currency used for calculating the serialized size. */
        private const string TEMPLATE_CURRENCY = "USD";

        /** Unique ID of the transaction. */
        private int transactionID;

        /** ID of the application that has offered this feature. */
        private int applicationID;

        /** Name of the application that has offered this feature. */
        private string applicationName;

        /** ID of the feature that has been paid for. */
        private int featureID;

        /** Title of the feature that has been paid for. */
        private string featureTitle;

        /** Price of the feature that has been paid for. */
        private double price;

        /** Currency of the price of the feature that has been paid for. */
        private string currency;

        /** State of the transaction. */
        private int state;

        /**
         * UTC time in milliseconds when the transaction finished.
         */
        private long timestamp;

        /**
         * Flag indicating that a transaction is fake, i.e. has not really
         * happened but was requested by an application for testing.
         */
        private bool fake;

        /** Flag marking a missed transaction. */
        private bool missed;

        /**
         * Create a transaction record.
         *
         * @param applicationID ID of the installed application
         * @param applicationName name of the installed application
         * @param t the transaction to record
         * @param endTimestamp end date of the transaction in UTC milliseconds
         * @param fake <code>true</code> if the transaction is a fake used by a
         *          payment test, <code>false</code> otherwise
         */
        internal TransactionRecordImpl(int applicationID, string applicationName,
                Transaction t, long endTimestamp, bool fake)
        {
            this.applicationID = applicationID;
            this.applicationName = applicationName;
            transactionID = t.getTransactionID();
            featureID = t.getFeatureID();
            featureTitle = t.getFeatureTitle();
            price = t.getPrice();
            currency = t.getCurrency();
            // A null currency becomes the empty string because write() passes it to writeUTF,
            // which cannot encode null.
            if (currency == null)
            {
                currency = EMPTY_CURRENCY;
            }
            // Maps transaction state codes 3, 4 and 5 to record states 0, 1 and 2. Any other code
            // leaves state at its default of 0.
            switch (t.getState())
            {
                case Transaction.SUCCESSFUL:
                    state = TransactionRecord.TRANSACTION_SUCCESSFUL;
                    break;
                case Transaction.REJECTED:
                    state = TransactionRecord.TRANSACTION_REJECTED;
                    break;
                case Transaction.FAILED:
                    state = TransactionRecord.TRANSACTION_FAILED;
                    break;
            }
            timestamp = endTimestamp;
            this.fake = fake;
            // New records always start as missed. createDuplicateRecord gives a copy with a
            // different flag.
            missed = true;
        }

        /**
         * Create an empty transaction record for the private use of static create
         * methods.
         */
        private TransactionRecordImpl() { }

        /**
         * Create a transaction record with a different "missed" flag.
         *
         * @param missed new value of the "missed" flag
         * @return new TransactionRecodImpl object
         */
        internal TransactionRecordImpl createDuplicateRecord(bool missed)
        {
            // Copies every field except missed, which comes from the argument. The strings are
            // shared, and strings are immutable.
            TransactionRecordImpl record = new TransactionRecordImpl();
            record.transactionID = transactionID;
            record.applicationID = applicationID;
            record.applicationName = applicationName;
            record.featureID = featureID;
            record.featureTitle = featureTitle;
            record.price = price;
            record.currency = currency;
            record.state = state;
            record.timestamp = timestamp;
            record.fake = fake;
            record.missed = missed;
            return record;
        }

        /**
         * Get the feature id.
         *
         * @return the feature id
         */
        public int getFeatureID()
        {
            return featureID;
        }

        /**
         * Get the time this transaction finished.
         *
         * @return when this transaction finished (in UTC milliseconds)
         */
        public long getFinishedTimestamp()
        {
            return timestamp;
        }

        /**
         * Gest the state of the transaction.
         *
         * @return the state of the transaction
         */
        public int getState()
        {
            return state;
        }

        /**
         * Get the transaction ID.
         *
         * @return the transaction ID
         */
        public int getTransactionID()
        {
            return transactionID;
        }

        /**
         * Check if this transaction was missed.
         *
         * @return <code>true</code> if the transaction was missed
         */
        public bool wasMissed()
        {
            return missed;
        }

        /**
         * Get the installed application ID.
         *
         * @return the installed application ID
         */
        public int getApplicationID()
        {
            return applicationID;
        }

        /**
         * Get the installed application name.
         *
         * @return the installed application name
         */
        public string getApplicationName()
        {
            return applicationName;
        }

        /**
         * Get the feature title.
         *
         * @return the feature title
         */
        public string getFeatureTitle()
        {
            return featureTitle;
        }

        /**
         * Get the price of the feature.
         *
         * @return the price of the feature
         */
        public double getPrice()
        {
            return price;
        }

        /**
         * Get the currency of the price of the feature.
         *
         * @return the currency of the price of the feature
         */
        public string getCurrency()
        {
            return currency;
        }

        /**
         * Is this record fake.
         *
         * @return true is this record did not happen for real
         */
        public bool isFake()
        {
            return fake;
        }

        /**
         * Get the serialized size of this record.
         *
         * @return the serialized size of this record
         */
        internal int getSerializedSize()
        {
            // Fake records report a size of zero.
            if (fake)
            {
                return 0;
            }
            int size = 0;
            try
            {
                // If calculateSize throws IOException, the size stays 0.
                size = calculateSize(applicationName, featureTitle);
            }
            catch (IOException)
            {
                // size set to 0 above
            }
            return size;
        }

        /**
         * Create a fake record.
         *
         * @param transactionID ID of the transaction
         * @param applicationID ID of the installed application
         * @param applicationName name of the installed application
         * @param featureID ID of the feature that has been paid for
         * @param featureTitle title of the feature hthat has been paid for
         * @param price price of the feature that has been paid for
         * @param currency currency of the price of the feature that
         *          has been paid for
         * @param state the state of the transaction
         * @param timestamp end date of the transaction in UTC milliseconds
         * @return a new TransactionRecordImpl
         */
        internal static TransactionRecordImpl createFakeRecord(int transactionID,
                int applicationID, string applicationName, int featureID,
                string featureTitle, double price, string currency,
                int state, long timestamp)
        {

            // Records made here are always both fake and missed.
            TransactionRecordImpl record = new TransactionRecordImpl();
            record.transactionID = transactionID;
            record.applicationID = applicationID;
            record.applicationName = applicationName;
            record.featureID = featureID;
            record.featureTitle = featureTitle;
            record.price = price;
            record.currency = currency;
            record.state = state;
            record.timestamp = timestamp;
            record.missed = true;
            record.fake = true;
            return record;
        }

        /**
         * Read a transaction record.
         *
         * @param di the DataInputStream where the record should be read from
         * @return read transaction record
         * @throws IOException if an I/O error occurs during read operation
         */
        internal static TransactionRecordImpl read(DataInputStream di)
        {
            // Fields must be read in exactly the order write() emits them, so a change to one
            // method must be mirrored in the other. The fake flag is not in the stream, so records
            // read back always have fake false.
            TransactionRecordImpl record = new TransactionRecordImpl();
            record.transactionID = di.readInt();
            record.applicationID = di.readInt();
            record.applicationName = di.readUTF();
            record.featureID = di.readInt();
            record.featureTitle = di.readUTF();
            record.price = di.readDouble();
            record.currency = di.readUTF();
            record.state = di.readInt();
            record.timestamp = di.readLong();
            record.missed = di.readBoolean();
            return record;
        }

        /**
         * Serialize this object into the specified DataOutputStream.
         *
         * @param dos the DataOutputStream to write to
         * @exception IOException if an I/O error occurs
         */
        internal void write(DataOutputStream dos)
        {
            // Field order must match read(). Each writeUTF writes a 2-byte length followed by
            // modified UTF-8 bytes. A string whose encoding exceeds 65535 bytes makes it throw.
            dos.writeInt(transactionID);
            dos.writeInt(applicationID);
            dos.writeUTF(applicationName);
            dos.writeInt(featureID);
            dos.writeUTF(featureTitle);
            dos.writeDouble(price);
            dos.writeUTF(currency);
            dos.writeInt(state);
            dos.writeLong(timestamp);
            dos.writeBoolean(missed);
        }

        /**
         * Calculate the serialized size for the given record data.
         *
         * @param applicationName name of the installed application
         * @param featureTitle the title of the feature that has been paid for
         * @return size in bytes of this serialized record
         * 
         * @throws IOException if an I/O error occurs during reading
         */
        internal static int calculateSize(string applicationName,
            string featureTitle)
        {
            int size;

            ByteArrayOutputStream bo;
            bo = new ByteArrayOutputStream();
            DataOutputStream dos = new DataOutputStream(bo);
            try
            {
                // Each string costs 2 length bytes plus its encoded bytes. For example, "App" and
                // "Game" with "USD" give 5 + 6 + 5 = 16 bytes, plus 33 fixed bytes, for 49 in
                // total.
                dos.writeUTF(applicationName);
                dos.writeUTF(featureTitle);
                // Currency might not be known, use a best guess.
                dos.writeUTF(TEMPLATE_CURRENCY);
                // Size is taken before close. The currency is counted as the three-character
                // template, so the real serialized size differs whenever the actual currency does
                // not encode to 3 bytes.
                size = bo.size();
            }
            finally
            {
                // Closing in finally releases the stream even when a writeUTF call throws.
                dos.close();
            }

            // Add the size for the rest of the fixed size fields.
            // int transactionID = 4
            // int applicationID = 4
            // int featureID = 4
            // double price = 8
            // int state = 4
            // long timestamp = 8
            // boolean missed = 1
            size += 4 + 4 + 4 + 8 + 4 + 8 + 1;

            // The fixed-size fields add 33 bytes to the string bytes counted above.
            return size;
        }
    }
}
