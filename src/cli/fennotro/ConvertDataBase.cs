using System;
using org.garret.perst;

namespace cli.fennotro
{
	public class ConvertDataBase : java.lang.Object
	{
		internal static Storage db;

		internal const int TRANSACTION_PERIOD = 500;

		internal const int PAGE_POOL_SIZE = 65536;

		public ConvertDataBase()
		{
		}

		/// <summary>
		/// Imports only into a new storage. If the file already has a root object, nothing is read
		/// and the log file is created but stays empty.
		/// </summary>
		public virtual void covert(string strPathDataBase, string strPathCustomer, string strPathAsnad, string strPathSetting, string strDelimiterCustomer, string strDelimiterAsnad, string strDelimiterSetting, string strKalaPath, string strDelimiterKala, string strPathLog)
		{
			OSFile osfile = new OSFile(strPathDataBase, false, false);
			try
			{
				// The log is opened with FileWriter and not in append mode, so an earlier log at
				// this path is overwritten.
				java.io.File path = new java.io.File(strPathLog);
				if (path.exists())
				{
					path.createNewFile();
				}

				java.io.FileWriter writer = new java.io.FileWriter(path);
				db = StorageFactory.getInstance().createStorage();
				db.open((IFile)osfile, PAGE_POOL_SIZE);

				Root root = (Root)db.getRoot();

				if (root == null)
				{
					root = new Root(db);
					db.setRoot((IPersistent)root);

					try
					{
						java.io.File input = new java.io.File(strPathCustomer);
						java.io.FileReader input2 = new java.io.FileReader(input);
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(input2);
						int num = 0;
						string text;
						while ((text = bufferedReader.readLine()) != null)
						{
							string[] array = java.lang.String.instancehelper_split(text, strDelimiterCustomer);
							try
							{
								// A field containing "null" in any letter case becomes 0. The code
								// is parsed as an int, so values outside the int range raise
								// NumberFormatException and the row is logged.
								long value = java.lang.String.instancehelper_toLowerCase(array[0]).Contains("null") ? 0 : java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(array[0]));
								string text2 = array[1];
								string text3 = array[2];
								float value2 = java.lang.String.instancehelper_toLowerCase(array[3]).Contains("null") ? 0f : java.lang.Float.parseFloat(java.lang.String.instancehelper_trim(array[3]));
								Customer value3 = new Customer(db, value, text2, text3, value2);
								root.ctmCode.put(new Key(value3.code), value3);
								// The name index is keyed by the text as it stands, so rows that
								// share a name or code rely on how each index was created in Root
								// to decide between keeping both rows and rejecting one.
								root.ctmOnvan.put(value3.onvan, value3);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.System.@out.println(array[0]);
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								// A row with a field that is not a number, or with too few
								// fields, is logged and the next row is read.
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(text)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
							}
							num++;
							// Commits every 500 lines, counting both stored and rejected lines.
							// For example, 1,234 lines commit after lines 500 and 1,000, and the
							// remaining 234 are committed once the loop ends.
							if ((num % TRANSACTION_PERIOD) == 0)
							{
								db.commit();
								// The root is read again after each commit so that later index
								// updates go through the object the storage now returns as root.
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
							.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}

					// Commits the customers before vouchers start looking them up. The customer
					// loop does not commit its last partial batch itself.
					db.commit();

					try
					{
						java.io.File input = new java.io.File(strPathAsnad);
						java.io.FileReader input2 = new java.io.FileReader(input);
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(input2);
						int num = 0;
						string text;
						while ((text = bufferedReader.readLine()) != null)
						{
							string[] array = java.lang.String.instancehelper_split(text, strDelimiterAsnad);
							// Field 1 is parsed with the same "null" check as further down. A row
							// whose code is not a number is logged and skipped.
							int num2;
							try
							{
								num2 = java.lang.String.instancehelper_toLowerCase(array[1]).Contains("null") ? 0 : java.lang.Integer.parseInt(array[1]);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(text)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
								continue;
							}
							// Vouchers are linked by looking up field 1 in the customer code
							// index. The customer file must therefore be loaded and committed
							// first, and a voucher whose customer is missing goes to the log
							// instead of being stored.
							Customer customer = (Customer)((GenericIndex)root.ctmCode).get(new Key((long)num2));
							if (customer == null)
							{
								java.lang.System.@out.println(new java.lang.StringBuilder().append("Failed to find team ").append(num2).toString());
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(text)
									.append("\r\n")
									.append("Failed to find team ")
									.append(num2)
									.toString());
							}
							else
							{
								try
								{
									Asnad asnad = new Asnad(db);
									asnad.date = array[0];
									asnad.code = java.lang.String.instancehelper_toLowerCase(array[1]).Contains("null") ? 0 : java.lang.Integer.parseInt(array[1]);
									asnad.san_no = java.lang.String.instancehelper_toLowerCase(array[2]).Contains("null") ? 0L : java.lang.Long.parseLong(array[2]);
									asnad.bed = java.lang.String.instancehelper_toLowerCase(array[3]).Contains("null") ? 0f : java.lang.Float.parseFloat(array[3]);
									asnad.bes = java.lang.String.instancehelper_toLowerCase(array[4]).Contains("null") ? 0f : java.lang.Float.parseFloat(array[4]);
									asnad.sharh = array[5];
									asnad.radif = java.lang.String.instancehelper_toLowerCase(array[6]).Contains("null") ? 0L : java.lang.Long.parseLong(array[6]);
									asnad.ctm = customer;
									root.sanadCode.put(new Key(asnad.code), asnad);
									root.sanadSan_no.put(new Key(asnad.san_no), asnad);
									root.sanadDate.put(asnad.date, asnad);
									// Each voucher is added to the customer's own collection as
									// well as to three indexes, so it can be reached from the
									// customer or by code, number or date.
									customer.asnad.add(asnad);
								}
								catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
								{
									java.lang.Throwable.instancehelper_printStackTrace(ex);
									writer.write(new java.lang.StringBuilder()
										.append("###################### cant convert ######################\r\n")
										.append(text)
										.append("\r\n")
										.append(java.lang.Throwable.instancehelper_getMessage(ex))
										.append("\r\n")
										.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
										.toString());
								}
								// Only rows that reach the try block are counted, so skipped rows
								// do not move the commit counter. While the count rests on a
								// multiple of 500, including zero, every row whose customer is
								// missing triggers another commit.
								num++;
							}
							if ((num % TRANSACTION_PERIOD) == 0)
							{
								db.commit();
								root = (Root)db.getRoot();
							}
						}
						db.commit();
						bufferedReader.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}

					try
					{
						java.io.File input = new java.io.File(strPathSetting);
						java.io.FileReader input2 = new java.io.FileReader(input);
						java.io.BufferedReader bufferedReader = new java.io.BufferedReader(input2);
						string text2;
						while ((text2 = bufferedReader.readLine()) != null)
						{
							string[] array2 = java.lang.String.instancehelper_split(text2, strDelimiterSetting);
							try
							{
								// Settings lines need at least nine fields. Fields 3 to 5 are
								// parsed as int and fields 6 to 8 as long, with no "null"
								// handling, so any such text rejects the row.
								CNF value = new CNF(db, array2[0], array2[1], array2[2], java.lang.Integer.parseInt(array2[3]), java.lang.Integer.parseInt(array2[4]), java.lang.Integer.parseInt(array2[5]), java.lang.Long.parseLong(array2[6]), java.lang.Long.parseLong(array2[7]), java.lang.Long.parseLong(array2[8]));
								root.cnfATLAS1.put(value.___ATLAS1, value);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(text2)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
							}
						}
						db.commit();
						bufferedReader.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}

					try
					{
						java.io.File file2 = new java.io.File(strKalaPath);
						java.io.FileReader input2 = new java.io.FileReader(file2);
						java.io.BufferedReader bufferedReader2 = new java.io.BufferedReader(input2);
						int num = 0;
						string text2;
						while ((text2 = bufferedReader2.readLine()) != null)
						{
							string[] array3 = java.lang.String.instancehelper_split(text2, strDelimiterKala);
							try
							{
								Anbar anbar = new Anbar(db);
								anbar.name = array3[0];
								anbar.code = java.lang.Integer.parseInt(array3[1]);
								anbar.mojodi = java.lang.Float.parseFloat(array3[2]);
								anbar.fanni = array3[3];
								anbar.ldatekh = array3[4];
								anbar.lmablaghkh = java.lang.Float.parseFloat(array3[5]);
								anbar.moadel = java.lang.Float.parseFloat(array3[6]);
								root.kalaCode.put(new Key(anbar.code), anbar);
								root.kalaName.put(new Key(anbar.name), anbar);
								// Stock items are also indexed by mojodi, which is a float, so the
								// exact float value is the key.
								root.kalaMojodi.put(new Key(anbar.mojodi), anbar);
								root.kalaFanni.put(anbar.fanni, anbar);
							}
							catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
							{
								java.lang.System.@out.println(array3[0]);
								java.lang.Throwable.instancehelper_printStackTrace(ex);
								writer.write(new java.lang.StringBuilder()
									.append("###################### cant convert ######################\r\n")
									.append(text2)
									.append("\r\n")
									.append(java.lang.Throwable.instancehelper_getMessage(ex))
									.append("\r\n")
									.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
									.toString());
							}
							num++;
							if ((num % TRANSACTION_PERIOD) == 0)
							{
								db.commit();
								root = (Root)db.getRoot();
							}
						}
						db.commit();
						bufferedReader2.close();
					}
					catch (Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						writer.write(new java.lang.StringBuilder().append("******************** Exception ***********************\r\n")
							.append(java.lang.Throwable.instancehelper_getMessage(ex))
							.append("\r\n")
							.append((object)java.lang.Throwable.instancehelper_getStackTrace(ex))
							.toString());
					}
				}
				// The storage opened here is never closed by this method.
				writer.close();
			}
			catch (Exception ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}
	}
}
