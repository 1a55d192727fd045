/*
 * Builds a Perst object database from four delimited text files and indexes their rows under the
 * storage root. The files are loaded in order: customers, then documents (asnad) linked to those
 * customers, then settings rows, then item rows. Loading happens only when the opened storage has
 * no root yet, so an existing database is left as it is. Rows with a field that is not a number,
 * or with too few fields, are written to the log file and skipped. An error that stops a whole
 * file is logged, and the next file is still read. Customers have to be loaded first, because each
 * document finds its customer by code in the root's customer index.
 */
using System;
using org.garret.perst;

namespace cli.fennotro
{
	/// <summary>
	/// One conversion runs per call to covert. It holds no per-instance state.
	/// </summary>
	public class ConvertDataBase : java.lang.Object
	{
		/// <summary>
		/// This field is static and shared by every instance. Each call to covert replaces it with
		/// a newly opened storage.
		/// </summary>
		internal static Storage db;

		/// <summary>
		/// This is the number of counted rows between intermediate commits. With 1200 customer
		/// rows, commits happen after rows 500 and 1000, and the last 200 rows are committed after
		/// the loop.
		/// </summary>
		internal const int TRANSACTION_PERIOD = 500;

		/// <summary>
		/// This page pool size is passed to Storage.open when the database file is opened.
		/// </summary>
		internal const int PAGE_POOL_SIZE = 65536;

		public ConvertDataBase()
		{
		}

		/// <summary>
		/// Each input path is paired with the delimiter used to split its lines. The delimiter goes
		/// to Java's String.split, which reads it as a regular expression, so a delimiter such as
		/// "|" only splits correctly when escaped.
		/// </summary>
		public virtual void covert(string strPathDataBase, string strPathCustomer, string strPathAsnad, string strPathSetting, string strDelimiterCustomer, string strDelimiterAsnad, string strDelimiterSetting, string strKalaPath, string strDelimiterKala, string strPathLog)
		{
			OSFile osfile = new OSFile(strPathDataBase, false, false);
			try
			{
				java.io.File logFile = new java.io.File(strPathLog);
				if (logFile.exists())
				{
					logFile.createNewFile();
				}

				// FileWriter without an append flag overwrites any earlier log, so the log holds
				// only this run's failures.
				java.io.FileWriter writer = new java.io.FileWriter(logFile);
				db = StorageFactory.getInstance().createStorage();
				db.open(osfile, PAGE_POOL_SIZE);

				// A fresh storage has no root, so a null result is what starts the conversion. A
				// non-null root skips all four files.
				Root root = (Root)db.getRoot();

				if (root == null)
				{
					root = new Root(db);
					// The root is registered before any rows are added, so the indexes it holds
					// are saved by the commits that follow.
					db.setRoot(root);

					try
					{
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.FileReader(new java.io.File(strPathCustomer)));
						int lineCount = 0;
						string line;
						while ((line = bufferedReader.readLine()) != null)
						{
							string[] fields = java.lang.String.instancehelper_split(line, strDelimiterCustomer);
							try
							{
								// A code field containing "null" in any letter case becomes 0.
								// Otherwise the field is trimmed and parsed as an int, then
								// widened to long. For example, " 42 " gives 42 and "NULL" gives
								// 0. The title and phone fields are stored untrimmed.
								long code = java.lang.String.instancehelper_toLowerCase(fields[0]).Contains("null") ? 0 : java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(fields[0]));
								string onvan = fields[1];
								string phone = fields[2];
								float mandeh = java.lang.String.instancehelper_toLowerCase(fields[3]).Contains("null") ? 0f : java.lang.Float.parseFloat(java.lang.String.instancehelper_trim(fields[3]));
								Customer customer = new Customer(db, code, onvan, phone, mandeh);
								// Each customer is indexed twice: by a long key built from its
								// code, and by its title string.
								root.ctmCode.put(new Key(customer.code), customer);
								root.ctmOnvan.put(customer.onvan, customer);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.System.@out.println(fields[0]);
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								// A row with a field that is not a number, or with too few
								// fields, is logged and the next row is read.
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(line)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
							}
							// Every line read is counted here, including rows that failed to
							// parse. The document loop counts differently.
							lineCount++;
							if ((lineCount % TRANSACTION_PERIOD) == 0)
							{
								db.commit();
								// The root reference is read again from the storage after each
								// intermediate commit.
								root = (Root)db.getRoot();
							}
						}
						bufferedReader.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}

					// This commits the customer rows left over after the last periodic commit
					// before the document file is opened.
					db.commit();

					try
					{
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.FileReader(new java.io.File(strPathAsnad)));
						int linkedCount = 0;
						string line;
						while ((line = bufferedReader.readLine()) != null)
						{
							string[] fields = java.lang.String.instancehelper_split(line, strDelimiterAsnad);
							// Field 1 is parsed with the same "null" check as further down. A row
							// whose code is not a number is logged and skipped.
							int customerCode;
							try
							{
								// Unlike the customer code, field 1 is not trimmed here. A value
								// with surrounding spaces, such as " 42", fails to parse, so the
								// row is logged and skipped.
								customerCode = java.lang.String.instancehelper_toLowerCase(fields[1]).Contains("null") ? 0 : java.lang.Integer.parseInt(fields[1]);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(line)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
								continue;
							}
							// The code is widened to long so the lookup key has the same type as
							// the key used when customers were inserted.
							Customer customer = (Customer)root.ctmCode.get(new Key((long)customerCode));
							if (customer == null)
							{
								// A document whose customer code has no match is logged and not
								// stored.
								java.lang.System.@out.println(new java.lang.StringBuilder().append("Failed to find team ").append(customerCode).toString());
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(line)
									.append("\r\n")
									.append("Failed to find team ")
									.append(customerCode)
									.toString());
							}
							else
							{
								try
								{
									Asnad asnad = new Asnad(db);
									asnad.date = fields[0];
									// The code is parsed again from field 1, so it equals
									// customerCode. Fields 2 to 6 also map "null" text to 0, but
									// any other bad number makes the catch below drop the row.
									asnad.code = java.lang.String.instancehelper_toLowerCase(fields[1]).Contains("null") ? 0 : java.lang.Integer.parseInt(fields[1]);
									asnad.san_no = java.lang.String.instancehelper_toLowerCase(fields[2]).Contains("null") ? 0L : java.lang.Long.parseLong(fields[2]);
									asnad.bed = java.lang.String.instancehelper_toLowerCase(fields[3]).Contains("null") ? 0f : java.lang.Float.parseFloat(fields[3]);
									asnad.bes = java.lang.String.instancehelper_toLowerCase(fields[4]).Contains("null") ? 0f : java.lang.Float.parseFloat(fields[4]);
									asnad.sharh = fields[5];
									asnad.radif = java.lang.String.instancehelper_toLowerCase(fields[6]).Contains("null") ? 0L : java.lang.Long.parseLong(fields[6]);
									asnad.ctm = customer;
									// Each document is indexed by code, by san_no and by its date
									// string. It is also added to its customer's asnad collection,
									// so it can be reached from that customer as well.
									root.sanadCode.put(new Key(asnad.code), asnad);
									root.sanadSan_no.put(new Key(asnad.san_no), asnad);
									root.sanadDate.put(asnad.date, asnad);
									customer.asnad.add(asnad);
								}
								catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
								{
									java.lang.Throwable.instancehelper_printStackTrace(ex);
									writer.write(new java.lang.StringBuilder()
										.append("###################### cant convert ######################\r\n")
										.append(line)
										.append("\r\n")
										.append(java.lang.Throwable.instancehelper_getMessage(ex))
										.append("\r\n")
										.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
										.toString());
								}
								// Only rows that reach the try block are counted, so skipped rows
								// do not move the commit counter. While the count rests on a
								// multiple of 500, including zero, every row whose customer is
								// missing triggers another commit.
								linkedCount++;
							}
							if ((linkedCount % TRANSACTION_PERIOD) == 0)
							{
								db.commit();
								root = (Root)db.getRoot();
							}
						}
						// This commits the documents left over after the last multiple of 500.
						db.commit();
						bufferedReader.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}

					try
					{
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.FileReader(new java.io.File(strPathSetting)));
						string line;
						while ((line = bufferedReader.readLine()) != null)
						{
							string[] fields = java.lang.String.instancehelper_split(line, strDelimiterSetting);
							try
							{
								// Settings rows get no "null" handling. Fields 3 to 5 are parsed
								// as int and fields 6 to 8 as long, so any text such as "null"
								// throws, and the row is logged and skipped.
								CNF cnf = new CNF(db, fields[0], fields[1], fields[2], java.lang.Integer.parseInt(fields[3]), java.lang.Integer.parseInt(fields[4]), java.lang.Integer.parseInt(fields[5]), java.lang.Long.parseLong(fields[6]), java.lang.Long.parseLong(fields[7]), java.lang.Long.parseLong(fields[8]));
								// Settings have only this one index. There is no periodic commit
								// in this loop, so the whole file is committed together after it.
								root.cnfATLAS1.put(cnf.___ATLAS1, cnf);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(line)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
							}
						}
						// This commit runs only if the whole settings file was read without an I/O
						// error.
						db.commit();
						bufferedReader.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}

					try
					{
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.FileReader(new java.io.File(strKalaPath)));
						int lineCount = 0;
						string line;
						while ((line = bufferedReader.readLine()) != null)
						{
							string[] fields = java.lang.String.instancehelper_split(line, strDelimiterKala);
							try
							{
								// Item rows also skip "null" handling. Field 1 is parsed as int,
								// and fields 2, 5 and 6 as float.
								Anbar anbar = new Anbar(db);
								anbar.name = fields[0];
								anbar.code = java.lang.Integer.parseInt(fields[1]);
								anbar.mojodi = java.lang.Float.parseFloat(fields[2]);
								anbar.fanni = fields[3];
								anbar.ldatekh = fields[4];
								anbar.lmablaghkh = java.lang.Float.parseFloat(fields[5]);
								anbar.moadel = java.lang.Float.parseFloat(fields[6]);
								// Each item is indexed four ways. Code, name and stock amount are
								// wrapped in Key objects, while the fanni string is passed
								// directly.
								root.kalaCode.put(new Key(anbar.code), anbar);
								root.kalaName.put(new Key(anbar.name), anbar);
								root.kalaMojodi.put(new Key(anbar.mojodi), anbar);
								root.kalaFanni.put(anbar.fanni, anbar);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.System.@out.println(fields[0]);
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(line)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
							}
							// As with customers, failed item rows still count toward the 500-row
							// commit period.
							lineCount++;
							if ((lineCount % TRANSACTION_PERIOD) == 0)
							{
								db.commit();
								root = (Root)db.getRoot();
							}
						}
						// This commits the item rows left over after the last periodic commit.
						db.commit();
						bufferedReader.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append(java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}
				}
				// The storage opened here is never closed by this method.
				writer.close();
			}
			catch (Exception ex)
			{
				// Errors outside the per-file blocks, such as failing to open the log or the
				// storage, are only printed to the console and never reach the log file.
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}
	}
}
