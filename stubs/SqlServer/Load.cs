// Loader for the SQL Server stand-in (or any SQL Server): runs T-SQL script files with System.Data.SqlClient, cut
// into batches as TelsaTor's ServerSettings.PopulateDatabase cuts them: a baseData*.sql file one CRLF line per batch,
// any other file at each "GO" + CRLF (and at "~"). Failed batches are reported and the rest still run.
// Usage: mono load.exe SERVER USER PASSWORD DATABASE NEW FILE...   (NEW "true": create DATABASE first, load nothing
// when it is there already). Built and run by load.sh.
using System;
using System.Data.SqlClient;
using System.IO;

public static class Load
{
    public static int Main(string[] args)
    {
        string db = args[3];
        string cs = "Data Source=" + args[0] + ";Initial Catalog={0};User ID=" + args[1] + ";Password=" + args[2] + ";MultipleActiveResultSets=True";
        int failed = 0;
        if (args[4] == "true")
        {
            using (SqlConnection cn = new SqlConnection(string.Format(cs, "master")))
            {
                cn.Open();
                try
                {
                    new SqlCommand("CREATE DATABASE [" + db + "]", cn).ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    if (ex.Number != 1801)
                    {
                        throw;
                    }
                    Console.WriteLine(db + " is there already; nothing loaded");
                    return 0;
                }
            }
        }
        for (int f = 5; f < args.Length; f++)
        {
            string text = File.ReadAllText(args[f]);
            string[] blocks = Path.GetFileName(args[f]).StartsWith("baseData", StringComparison.OrdinalIgnoreCase) ? text.Replace("\r\n", "~").Split('~') : text.Replace("GO\r\n", "~").Split('~');
            int before = failed;
            using (SqlConnection cn = new SqlConnection(string.Format(cs, db)))
            {
                cn.Open();
                foreach (string block in blocks)
                {
                    if (block.Trim() == "")
                    {
                        continue;
                    }
                    try
                    {
                        new SqlCommand(block, cn).ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        failed++;
                        Console.Error.WriteLine("Failed: " + block.Trim() + "\n  " + ex.Message);
                    }
                }
            }
            Console.WriteLine(Path.GetFileName(args[f]) + ": " + blocks.Length + " batches, " + (failed - before) + " failed");
        }
        return failed == 0 ? 0 : 1;
    }
}
