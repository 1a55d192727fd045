/*
 * Runs the cli.fennotro importers on small text files in a fresh temporary directory per test,
 * then reopens the committed database and checks its indexes and the log. importAll feeds one set
 * of customer, voucher, settings and stock rows that mixes good rows, short rows and rows with bad
 * numbers or unknown customers. reopen reads the whole file back, so links and index entries come
 * back as the same instances and Assert.Same can compare them.
 */
using cli.fennotro;
using org.garret.perst;
using Xunit;
using IO = System.IO;

namespace Tests
{
	/// <summary>The importers of cli.fennotro. One class, because both importers keep their
	/// storage in a static field.</summary>
	public class FennotroTests
	{
		private readonly string dir = IO.Directory.CreateTempSubdirectory("fennotro").FullName;

		private string file(string name, params string[] lines)
		{
			string path = IO.Path.Combine(dir, name);
			// Lines are joined with CRLF, and the last line has no line end.
			IO.File.WriteAllText(path, string.Join("\r\n", lines));
			return path;
		}

		private static Root reopen(string db)
		{
			Storage storage = StorageFactory.getInstance().createStorage();
			storage.open(new OSFile(db, true, false), 0);
			return (Root)storage.getRoot();
		}

		private string importAll(string db)
		{
			string log = IO.Path.Combine(dir, "log.txt");
			new ConvertDataBase().covert(db,
				file("ctm.txt", "101;Ali;0912;1500.5", "۱۰۲;Reza;0935;null", "abc;Bad;0;0", "103;Short", "null;Nobody;0;0"),
				file("sanad.txt", "1399/01/03;x;5003;1;0;bad;3", "1399/01/01;101;5001;200;0;first;1", "1399/01/02;999;5002;1;0;lost;2", "1399/01/04;NULL;5004;1;0;none;4"),
				file("cnf.txt", "short;row", "اطلس;addr;1234;1;2;3;4;5;6"),
				";", ";", ";",
				file("kala.txt", "Short;8", "Pen;7;12.5;F1;d;1.5E7;3000"), ";", log);
			return IO.File.ReadAllText(log);
		}

		[Fact]
		public void FullImportStoresLinkedRowsAndLogsRejectedOnes()
		{
			string db = IO.Path.Combine(dir, "db.dbs");
			string log = importAll(db);

			Root root = reopen(db);
			// Customer codes are long keys, while the stock code index below takes int keys.
			var ali = (Customer)root.ctmCode.get(new Key(101L));
			Assert.Equal("Ali", ali.onvan);
			Assert.Equal(1500.5f, ali.mandeh);
			Assert.Equal("Reza", ((Customer)root.ctmCode.get(new Key(102L))).onvan);
			Assert.Same(ali, root.ctmOnvan.get(new Key("Ali")));
			Assert.Equal(1, ali.asnad.size());
			var voucher = (Asnad)ali.asnad.get(0);
			Assert.Same(ali, voucher.ctm);
			Assert.Same(voucher, root.sanadSan_no.get(new Key(5001L)));
			Assert.Equal("first", voucher.sharh);
			var settings = (CNF)root.cnfATLAS1.get(new Key("اطلس"));
			Assert.Null(settings.___tel);
			Assert.Equal(6L, settings.___bes);
			Assert.Equal("Pen", ((Anbar)root.kalaCode.get(new Key(7))).name);
			Assert.Equal(3, root.ctmCode.toPersistentArray().Length);
			Assert.Equal("none", ((Asnad)((Customer)root.ctmCode.get(new Key(0L))).asnad.get(0)).sharh);

			// A rejected row is logged with its error on the next line, a short row after a line
			// of hashes; the exception banner would mark a run that stopped.
			Assert.Contains("abc;Bad;0;0\r\nFor input string: \"abc\"", log);
			Assert.Contains("1399/01/02;999;5002;1;0;lost;2\r\nFailed to find team 999", log);
			Assert.Contains("1399/01/03;x;5003;1;0;bad;3\r\nFor input string: \"x\"", log);
			foreach (string shortRow in new[] { "103;Short", "short;row", "Short;8" })
			{
				Assert.Contains("######################\r\n" + shortRow + "\r\n", log);
			}
			Assert.DoesNotContain("Exception ***", log);
		}

		[Fact]
		public void SecondImportOnAnExistingFileChangesNothing()
		{
			string db = IO.Path.Combine(dir, "db.dbs");
			importAll(db);
			byte[] before = IO.File.ReadAllBytes(db);

			// A second run over the same file logs nothing and leaves the database byte for byte
			// as it was.
			Assert.Equal("", importAll(db));
			Assert.Equal(before, IO.File.ReadAllBytes(db));
		}

		[Fact]
		public void StockImportKeepsTheFirstOfADuplicateInUniqueIndexes()
		{
			string db = IO.Path.Combine(dir, "kala.dbs"), log = IO.Path.Combine(dir, "kala.log");
			// The separator is a pattern, so the pipe is escaped; Pen and Ink share code 7.
			new ConvertDataBaseKala().covert(db, file("kala.txt", "Pen|7|12.5|F1|d|0|0", "Ink|7|12.5|F1|d|0|0", "Cap|x|1|F2|d|0|0"), "\\|", log);

			Root root = reopen(db);
			// The code index keeps the first row with code 7, while the name index, kalaFanni and
			// kalaMojodi hold both rows; the stock import stores no customers.
			Assert.Equal("Pen", ((Anbar)root.kalaCode.get(new Key(7))).name);
			Assert.Equal("Ink", ((Anbar)root.kalaName.get(new Key("Ink"))).name);
			Assert.Equal(2, root.kalaFanni.toPersistentArray().Length);
			Assert.Equal(2, root.kalaMojodi.toPersistentArray().Length);
			Assert.Null(root.ctmCode.get(new Key(7L)));
			Assert.Contains("Cap|x|1|F2|d|0|0\r\nFor input string: \"x\"", IO.File.ReadAllText(log));
		}

		[Fact]
		public void AShortRowIsLoggedAndAStockImportThatStoppedRunsAgain()
		{
			string db = IO.Path.Combine(dir, "kala.dbs"), log = IO.Path.Combine(dir, "kala.log");
			new ConvertDataBaseKala().covert(db, IO.Path.Combine(dir, "missing.txt"), ";", log);
			// A missing input file stops the run and writes the banner; the same database path
			// then imports normally.
			Assert.StartsWith("******************** Exception ***********************\r\n", IO.File.ReadAllText(log));

			// Ink follows a blank line and is still expected stored.
			new ConvertDataBaseKala().covert(db, file("kala.txt", "Pen;7;1;F;d;0;0", "Short;8", "", "Ink;9;2;F;d;0;0"), ";", log);
			Root root = reopen(db);
			Assert.NotNull(root.kalaCode.get(new Key(7)));
			Assert.NotNull(root.kalaCode.get(new Key(9)));
			string text = IO.File.ReadAllText(log);
			Assert.Contains("######################\r\nShort;8\r\n", text);
			Assert.DoesNotContain("Exception ***", text);
		}

		[Fact]
		public void AKeyOfAnotherTypeThanItsIndexIsRefused()
		{
			Root root = new Root(StorageFactory.getInstance().createStorage());
			// ctmCode takes long keys, so an int key of the same number is refused by the index's
			// type check instead of simply not being found.
			Assert.Throws<StorageError>(() => root.ctmCode.get(new Key(101)));
		}

		[Fact]
		public void OSFileReadsWhatItWroteAndRefusesAMissingFileReadOnly()
		{
			var osFile = new OSFile(IO.Path.Combine(dir, "raw"), false, false);
			osFile.write(10, new byte[] { 1, 2, 3 });
			var buf = new byte[5];

			// Writing 3 bytes at 10 makes the file 13 long; a read returns as many bytes as there
			// are, or -1 past the end.
			Assert.Equal(13, osFile.length());
			Assert.Equal(3, osFile.read(10, buf));
			Assert.Equal(-1, osFile.read(100, buf));
			Assert.Throws<StorageError>(() => new OSFile(IO.Path.Combine(dir, "missing"), true, false));
		}

		[Fact]
		public void AmountsPrintAsWholeNumbersCommaGroupedWhereAsked()
		{
			var item = new Anbar(null, "Pen", 7, 12.5f, "F1", "d", 1.5e7f, 1234.9f);
			// 1.5e7 prints whole as 15000000, and 1234.9 is cut to 1234, not rounded; the price at
			// index 2 stays 12.5.
			Assert.Equal(new object[] { "15000000", "1234" }, item.toArrayWithFormat()[5..]);
			Assert.Equal(new object[] { "15,000,000", "1,234" }, item.toArrayWithFormatAndNumberCamaDelim()[5..]);
			Assert.Equal("12.5", item.toArrayWithFormat()[2].ToString());
			Assert.Equal("", Anbar.camaDelim(Anbar.formatDouble(0f)));
			Assert.Equal("123,456", Anbar.camaDelim("123456"));

			var voucher = new Asnad(null, null, "1399/01/01", 5, 6, 1.25e8f, 9999999f, "s", 1);
			Assert.Equal(new object[] { "125000000", "9999999" }, voucher.toArrayWithFormat()[3..5]);
		}

		[Fact]
		public void SplitStringKeepsEmptyFieldsAndReadLineStopsAtABlankLine()
		{
			// Unlike Java's String.split, trailing empty fields are kept, and an empty line gives
			// one empty field.
			Assert.Equal(new[] { "a", "", "b", "" }, UpdateDatabase.splitString("a,,b,", ','));
			Assert.Equal(new[] { "" }, UpdateDatabase.splitString("", ','));

			var reader = new java.io.InputStreamReader(new java.io.ByteArrayInputStream(System.Text.Encoding.UTF8.GetBytes("ab\r\nسلام\n\ncd")));
			var form = new UpdateDatabase();
			Assert.Equal("ab", form.readLine(reader));
			Assert.Equal("سلام", form.readLine(reader));
			// A blank line reads as null like the end of input, but the next call goes on with the
			// following line.
			Assert.Null(form.readLine(reader));
			Assert.Equal("cd", form.readLine(reader));
			Assert.Null(form.readLine(reader));
		}
	}
}
