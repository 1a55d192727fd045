namespace com.sun.kvem.payment
{
    using Resource = com.sun.midp.lcdui.Resource;
    using DateParser = com.sun.midp.io.DateParser;
    using ManifestProperties = com.sun.midp.midletsuite.ManifestProperties;
    using Utils = com.sun.j2me.payment.Utils;
    using Properties = com.sun.midp.io.Properties;
    using InputStream = java.io.InputStream;
    using Calendar = java.util.Calendar;
    using TimeZone = java.util.TimeZone;

    /**
     * A singleton Utils implementation in KVEM.
     */
    public class KvemUtils : Utils
    {

        /// <summary>
        /// Order matters. getString indexes this array by key minus a fixed base, so entry n
        /// answers key base + n. The %1, %2 placeholders are filled from the values passed to
        /// getString.
        /// </summary>
        private static string[] STRING_KEYS = {
                "never",
                "No",
                "Yes",
                "Update",
                "Stop",
                "Updating payment information...",
                "Pay by",
                "Update date:",
                "Update stamp:",
                "Cancelling...",
                "Connecting...",
                "Sending request...",
                "Waiting for server...",
                "Downloading...",
                "Verifying...",
                "(Retry %1/%2)",
                "Update Error",
                "Can not update.",
                "Contact your application provider to correct this situation.",
                "The application has not got permission to download the update file from the server.",
                "Failed to download the update file from the server.",
                "The payment information on the server is not supported.",
                "The payment information on the server is not yet valid.",
                "The payment information on the server is expired.",
                "The payment information on the server is invalid.",
                "The payment information on the server is incomplete.",
                "The payment update file has not been found at its URL.",
                "Connection with the server failed.",
                "The payment information on the server is of an invalid type.",
                "The certificate used to sign the update file on the server is expired or not yet valid.",
                "The certificate used to sign the update file on the server is incorrect or unsupported.",
                "The certificate used to sign the update file on the server is not trusted.",
                "The verification of the update file signature failed.",
                "Are you sure, you want to buy this feature for %1 %2.%3 using %4 provided by %5?",
                "There is no payment adapter on the device which can be used to pay for this feature.",
                "Cancel",
                "Payment Initialization",
                "There is no payment adapter on the device which can be used to pay in this application.\n\nDo you want to continue?"
        };

        /**
         * Format a number with zero padding.
         * @param buf a buffer to cotain a string representation og the number
         * @param num the number to format
         * @param width the minimal width of the formatted number
         */
        private void formatNumber(char[] buf, int num, int width)
        {
            // Writes digits right to left into buf[0..width-1], padding with zeros. For example, 7
            // at width 2 gives "07". Digits beyond width are dropped, so 123 at width 2 gives
            // "23".
            for (int i = width; --i >= 0; num /= 10)
            {
                buf[i] = (char)('0' + num % 10);
            }
        }

        /**
         * Load properties from the specified stream.
         *
         * @param is input stream to load properties from
         * @param charset the name of a supported character encoding for the
         *          resource input stream
         *
         * @return new Properties from specified stream
         *
         * @exception IOException if an I/O error occurs
         */
        public override Properties loadProperties(InputStream @is, string charset)
        {
            ManifestProperties jsProps = new ManifestProperties();
            jsProps.load(@is, charset);
            return jsProps;
        }

        /**
         * Gets an internationalized string corresponding to the specific code,
         * from the current Resource Bundle.
         *
         * @param key the string's code from the specified resource bundle.
         * @return the requsted string in case it was found
         */
        public override string getString(int key)
        {
            // A key below the base, or past the end of STRING_KEYS, throws an index-out-of-range
            // exception.
            return Resource.getString(STRING_KEYS[key - 36241408]);
        }

        /**
         * Gets an internationalized string corresponding to the specific code,
         * from the current Resource Bundle.
         *
         * @param key the string's code from the specified resource bundle.
         * @param values dynamic text parameters of the message to format
         * @return the requsted message in case it was found
         */
        public override string getString(int key, string[] values)
        {
            // Uses the same key-to-index rule as the single-argument overload.
            return Resource.getString(STRING_KEYS[key - 36241408],
                                      values);
        }

        /**
         * Parse a date string in ISO 8601 format without
         * delimiters, and return UTC time.
         *
         * This method parses the string according to ISO 8601.
         *
         * @param date the date string to be parsed.
         *             The format is YYYYMMDDThhmmssZ in UTC time.
         * 
         * @return parsed date in UTC milliseconds from the standard base time
         *          known as "the epoch" (00:00:00 UTC, January 1, 1970)
         *
         * @exception NullPointerException if date is null
         * @exception NumberFormatException if the string
         *                                  cannot be parsed as a UTC date
         */
        public override long parseISODate(string date)
        {
            return DateParser.parseISO(date);
        }

        /**
         * Format UTC time according to ISO 8601 without delimiters.
         * This is the reverse opration of parseISODate().
         *
         * @param date the number of UTC milliseconds from "the epoch"
         * 
         * @return an ISO 8601 date string
         *
         * @exception IllegalArgumentException if the passed date is illegal
         * @see #parseISODate
         */
        public override string formatISODate(long date)
        {
            // The calendar is set to GMT so its fields are UTC, matching the trailing 'Z'.
            TimeZone utc = TimeZone.getTimeZone("GMT");
            Calendar c = Calendar.getInstance(utc);
            c.setTime(new java.util.Date(date));
            java.lang.StringBuffer formattedString = new java.lang.StringBuffer();
            // One 4-character buffer is reused, and only its first width characters are appended
            // each time.
            char[] timeBuf = new char[4];
            formatNumber(timeBuf, c.get(Calendar.YEAR), 4);
            formattedString.append(timeBuf, 0, 4);
            // Calendar months start at 0, hence the +1.
            formatNumber(timeBuf, c.get(Calendar.MONTH) + 1, 2);
            formattedString.append(timeBuf, 0, 2);
            formatNumber(timeBuf, c.get(Calendar.DAY_OF_MONTH), 2);
            formattedString.append(timeBuf, 0, 2);
            formattedString.append('T');
            formatNumber(timeBuf, c.get(Calendar.HOUR_OF_DAY), 2);
            formattedString.append(timeBuf, 0, 2);
            formatNumber(timeBuf, c.get(Calendar.MINUTE), 2);
            formattedString.append(timeBuf, 0, 2);
            formatNumber(timeBuf, c.get(Calendar.SECOND), 2);
            formattedString.append(timeBuf, 0, 2);
            // For example, a date of 0 formats as "19700101T000000Z".
            formattedString.append('Z');
            return formattedString.toString();
        }
    }
}
