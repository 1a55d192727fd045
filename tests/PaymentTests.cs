/*
 * Tests KvemUtils: message lookup by numeric id with arguments, manifest parsing into properties,
 * and conversion between milliseconds since 1970 and basic ISO dates. Also tests how
 * TransactionRecordImpl maps transaction states, writes and reads its stream layout, reports
 * sizes, duplicates itself and builds fake records.
 */
using com.sun.kvem.payment;
using Xunit;

namespace Tests
{
	/// <summary>The payment utilities and transaction records.</summary>
	public class PaymentTests
	{
		/// <summary>
		/// xUnit builds a new test-class instance for each test, so every test gets its own
		/// KvemUtils.
		/// </summary>
		private readonly KvemUtils utils = new KvemUtils();

		[Fact]
		public void UtilsGiveStringsManifestPropertiesAndIsoDates()
		{
			Assert.Equal("never", utils.getString(36241408));
			Assert.Equal("(Retry 1/3)", utils.getString(36241423, new[] { "1", "3" }));
			// An id past the end of the message table throws IndexOutOfRangeException.
			Assert.Throws<System.IndexOutOfRangeException>(() => utils.getString(36241446));

			// The text mixes CRLF, bare LF and bare CR line ends and has a blank line. It has a
			// continuation line that starts with a space, which joins "PPSMS" and ",X". It also
			// has a value with spaces around it that are trimmed, and a non-ASCII character. A
			// null encoding still decodes the text as UTF-8.
			byte[] manifest = System.Text.Encoding.UTF8.GetBytes("Pay-Version: 1.0\r\n\r\nPay-Adapters: PPSMS\r\n ,X\nPay-Name:  Über \r");
			var properties = utils.loadProperties(new java.io.ByteArrayInputStream(manifest), null);
			Assert.Equal("1.0", properties.getProperty("Pay-Version"));
			Assert.Equal("PPSMS,X", properties.getProperty("Pay-Adapters"));
			Assert.Equal("Über", properties.getProperty("Pay-Name"));
			// A line with no colon is rejected with an IOException.
			Assert.Throws<java.io.IOException>(() => utils.loadProperties(new java.io.ByteArrayInputStream(System.Text.Encoding.UTF8.GetBytes("Pay-Version 1.0")), "UTF-8"));

			// 2000-02-29 is day 11016 after 1970, and 11016 × 86400 + 12:34:56 (45296 s) =
			// 951827696 s, which is 951827696000 ms.
			Assert.Equal(951827696000L, utils.parseISODate("20000229T123456Z"));
			Assert.Equal("20000229T123456Z", utils.formatISODate(951827696000L));
			Assert.Equal("19700101T000000Z", utils.formatISODate(0));
			// 2001 is not a leap year, so Feb 29 is refused. Hour 24 and the dashed form are
			// refused too. A null string throws NullPointerException.
			Assert.Throws<java.lang.NumberFormatException>(() => utils.parseISODate("20010229T000000Z"));
			Assert.Throws<java.lang.NumberFormatException>(() => utils.parseISODate("20000101T240000Z"));
			Assert.Throws<java.lang.NumberFormatException>(() => utils.parseISODate("2000-02-29"));
			Assert.Throws<java.lang.NullPointerException>(() => utils.parseISODate(null));
		}

		[Fact]
		public void TransactionRecordsAreWrittenAndReadBackInTheirLayout()
		{
			var failed = new com.sun.j2me.payment.Transaction(7, 2, "Gäm€", 1.5, null, com.sun.j2me.payment.Transaction.FAILED);
			var record = new TransactionRecordImpl(3, "App", failed, 1000L, false);
			Assert.Equal(javax.microedition.payment.TransactionRecord.TRANSACTION_FAILED, record.getState());
			// A null currency is reported as an empty string.
			Assert.Equal("", record.getCurrency());
			// A REJECTED transaction maps to state 2, while FAILED reads back as state 1.
			Assert.Equal(2, new TransactionRecordImpl(3, "App", new com.sun.j2me.payment.Transaction(8, 2, "Game", 1, "EUR", com.sun.j2me.payment.Transaction.REJECTED), 0, false).getState());

			var bytes = new java.io.ByteArrayOutputStream();
			record.write(new java.io.DataOutputStream(bytes));
			// 49 bytes are written, while getSerializedSize reports 52.
			Assert.Equal(49, bytes.size());
			var back = TransactionRecordImpl.read(new java.io.DataInputStream(new java.io.ByteArrayInputStream(bytes.toByteArray())));
			// The record comes back with every field unchanged, but it now reports wasMissed true
			// and isFake false.
			Assert.Equal((7, 3, "App", 2, "Gäm€", 1.5, "", 1, 1000L, true, false),
				(back.getTransactionID(), back.getApplicationID(), back.getApplicationName(), back.getFeatureID(), back.getFeatureTitle(), back.getPrice(), back.getCurrency(), back.getState(), back.getFinishedTimestamp(), back.wasMissed(), back.isFake()));
			// Ten zero bytes are too short for a record, so read throws EOFException.
			Assert.Throws<java.io.EOFException>(() => TransactionRecordImpl.read(new java.io.DataInputStream(new java.io.ByteArrayInputStream(new byte[10]))));

			Assert.Equal(52, record.getSerializedSize());
			Assert.False(record.createDuplicateRecord(false).wasMissed());
			var fake = TransactionRecordImpl.createFakeRecord(1, 3, "App", 2, "Game", 1, "USD", 0, 0);
			Assert.True(fake.isFake() && fake.wasMissed());
			// A fake record reports a serialized size of 0 and counts as both fake and missed.
			Assert.Equal(0, fake.getSerializedSize());
		}
	}
}
