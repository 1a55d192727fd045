namespace cli.fennotro
{
	using System;
	using System.Runtime.CompilerServices;
	using ikvm.@internal;
	using java.io;
	using java.lang;
	using org.garret.perst;
	
	
	public class ConvertDataBaseKala : java.lang.Object
	{
		
		internal static Storage db;
		
		internal const int TRANSACTION_PERIOD = 500;
		
		internal const int PAGE_POOL_SIZE = 65536;

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConvertDataBaseKala()
		{
		}
		
		/// <summary>
		/// Imports the item file only when the database has no root yet; on an existing database
		/// nothing is read or logged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void covert(string strPathDataBase, string strPathKala, string strDelimiterKala, string strPathLog)
		{
			OSFile osFile = new OSFile(strPathDataBase, false, false);
			try
			{
				File logFile = new File(strPathLog);
				if (logFile.exists())
				{
					logFile.createNewFile();
				}
				FileWriter fileWriter = new FileWriter(logFile);
				db = StorageFactory.getInstance().createStorage();
				db.open(osFile, PAGE_POOL_SIZE);
				Root root = (Root)db.getRoot();
				if (root == null)
				{
					root = new Root(db);
					db.setRoot(root);
					try
					{
						BufferedReader bufferedReader = new BufferedReader(new FileReader(new File(strPathKala)));
						if (bufferedReader == null)
						{
							throw new java.lang.Exception("File Does Not Exist");
						}
						int lineCount = 0;
						string line;
						while ((line = bufferedReader.readLine()) != null)
						{
							// A line with fewer than seven fields is logged and skipped like a line
							// with a field that is not a number.
							string[] fields = java.lang.String.instancehelper_split(line, strDelimiterKala);
						    try
						    {
                                Anbar anbar = new Anbar(db);
                                anbar.name = fields[0];
                                anbar.code = java.lang.Integer.parseInt(fields[1]);
                                anbar.mojodi = java.lang.Float.parseFloat(fields[2]);
                                anbar.fanni = fields[3];
                                anbar.ldatekh = fields[4];
                                anbar.lmablaghkh = java.lang.Float.parseFloat(fields[5]);
                                anbar.moadel = java.lang.Float.parseFloat(fields[6]);
                                // Unique indexes return false on a duplicate key instead of
                                // throwing, so a repeated code or name is left out of that index
                                // without any log entry.
                                root.kalaCode.put(new org.garret.perst.Key(anbar.code), anbar);
                                root.kalaName.put(new org.garret.perst.Key(anbar.name), anbar);
                                root.kalaMojodi.put(new org.garret.perst.Key(anbar.mojodi), anbar);
                                root.kalaFanni.put(anbar.fanni, anbar);
						    }
						    catch (global::System.Exception ex) when (ex is java.lang.NumberFormatException || ex is global::System.IndexOutOfRangeException)
						    {
						        java.lang.System.@out.println(fields[0]);
						        java.lang.Throwable.instancehelper_printStackTrace(ex);
						        fileWriter.write(new StringBuilder().append("###################### cant convert ######################\r\n").append(line).append("\r\n").append(java.lang.Throwable.instancehelper_getMessage(ex)).append("\r\n").append(java.lang.Object.instancehelper_toString(java.lang.Throwable.instancehelper_getStackTrace(ex))).toString());
						    }

                            // Counts every line, whether it failed or not, so a commit happens
                            // after every 500 lines read.
                            lineCount++;
							if (lineCount % TRANSACTION_PERIOD == 0)
							{
								db.commit();
								// The root is fetched again after each commit.
								root = (Root)db.getRoot();
							}
						}
                        bufferedReader.close();
					}
					catch (global::System.Exception ex)
					{
						java.lang.Throwable.instancehelper_printStackTrace(ex);
						fileWriter.write(new StringBuilder().append("******************** Exception ***********************\r\n").append(java.lang.Throwable.instancehelper_getMessage(ex)).append("\r\n").append(java.lang.Throwable.instancehelper_getStackTrace(ex)).toString());
						// The database is left without a root, so a later run imports the whole file.
						db.setRoot(null);
					}

                    // Final commit keeps the last batch, or, when reading stopped with an
                    // exception, stores the database without a root.
                    db.commit();
				}
				fileWriter.close();
			}
			catch (global::System.Exception ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}
	}
}
