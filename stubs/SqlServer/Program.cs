// Stand-in for SQL Server, not SQL Server itself: a small TDS server on 127.0.0.1 that keeps its
// tables in memory and runs only the few T-SQL statements that the seeder and src/schema.sql send.
// Run: dotnet run --project stubs/SqlServer -- <schema file> [port]
using System;
using System.IO;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/SqlServer -- <schema file> [port]");
                return 2;
            }

            var database = new Database();
            try
            {
                database.Run(File.ReadAllText(args[0]), new Session());
            }
            catch (SqlError)
            {
                return 1;
            }

            var server = new TdsServer(database, args.Length > 1 ? int.Parse(args[1]) : 1433);
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{server.Port}; Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
