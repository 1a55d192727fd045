/*
 * Runs the converter over the sample text files and writes a database and an import log into a new
 * temporary directory. It then opens that database with Perst and, starting from its root, prints
 * the stock index, then each customer with its asnad entries, and last the log.
 */
using cli.fennotro;
using org.garret.perst;
using IO = System.IO;

// Imports the sample files beside this program into a new database, reopens it and prints it.
string data = IO.Path.Combine(System.AppContext.BaseDirectory, "data");
// Each run gets a new, uniquely named directory, so the converter always creates the database and
// the log from scratch.
string dir = IO.Directory.CreateTempSubdirectory("fennotro-example").FullName;
string db = IO.Path.Combine(dir, "shop.dbs"), log = IO.Path.Combine(dir, "import.log");

new ConvertDataBase().covert(db, IO.Path.Combine(data, "customers.txt"), IO.Path.Combine(data, "vouchers.txt"),
	IO.Path.Combine(data, "settings.txt"), ";", ";", ";", IO.Path.Combine(data, "stock.txt"), ";", log);

Storage storage = StorageFactory.getInstance().createStorage();
storage.open(new OSFile(db, true, false), 0);
Root root = (Root)storage.getRoot();

System.Console.WriteLine("Stock:");
foreach (Anbar item in root.kalaCode.toPersistentArray())
{
	System.Console.WriteLine("  " + string.Join(" | ", item.toArrayWithFormatAndNumberCamaDelim()));
}
System.Console.WriteLine("Customers:");
foreach (Customer customer in root.ctmCode.toPersistentArray())
{
	System.Console.WriteLine("  " + customer.code + " " + customer.onvan);
	for (int i = 0; i < customer.asnad.size(); i++)
	{
		System.Console.WriteLine("    " + string.Join(" | ", ((Asnad)customer.asnad.get(i)).toArrayWithFormat()));
	}
}
System.Console.WriteLine("Log:");
System.Console.WriteLine(IO.File.ReadAllText(log));
