/*
 * Each Seeder builds its own Database, runs the schema text into it and serves it over TDS, so
 * every test starts from empty tables. Tests call Start to drive the OperationEngine through its
 * console menu, then check the results with Select and Counts, which query the same server through
 * SqlConnection and Dapper. Dispose must run last, once no more queries are needed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Dapper;
using Microsoft.Extensions.Configuration;
using SqlServerStandIn;
using TorroRex.DataSeeder.Services;

namespace TorroRex.DataSeeder.Tests
{
    /// <summary>
    /// A fresh SQL Server stand-in with src/schema.sql on a free port, and the engine built as
    /// Program builds it, driven through its menu on the console.
    /// </summary>
    public sealed class Seeder : IDisposable
    {
        public static readonly string Root = FindRoot(AppContext.BaseDirectory);
        public static readonly string Attachments = Path.Combine(Root, "src", "attachments");
        private static readonly string Schema = File.ReadAllText(Path.Combine(Root, "src", "schema.sql"));

        private readonly TdsServer _server;

        public Seeder()
        {
            var database = new Database();
            database.Run(Schema, new Session());
            // Port 0 leaves the choice of a free port to the system, so ConnectionString reads the
            // actual port back from _server.Port.
            _server = new TdsServer(database, 0);
        }

        /// <summary>
        /// Runs Start with the given answers and returns what it wrote to the console.
        /// </summary>
        public string Start(string answers, string host = "localhost", string attachments = null)
        {
            // Only the host in the connection string varies per call, while Select always connects
            // to localhost.
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["DefaultConnection"] = ConnectionString(host),
                ["AttachmentsDirectory"] = attachments ?? Attachments,
                ["WebIP"] = "localhost",
            }).Build();
            var engine = new OperationEngine(configuration);

            // Console.In and Console.Out are shared by the whole process, so they are put back in
            // the finally block even when Start throws.
            var (input, output) = (Console.In, Console.Out);
            var written = new StringWriter();
            Console.SetIn(new StringReader(answers));
            Console.SetOut(written);
            try
            {
                engine.Start();
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
            }
            return written.ToString();
        }

        public List<T> Select<T>(string sql)
        {
            using var connection = new SqlConnection(ConnectionString("localhost"));
            return connection.Query<T>(sql).ToList();
        }

        /// <summary>
        /// The number of rows in each table of the schema that the seeder writes to.
        /// </summary>
        public Dictionary<string, int> Counts()
        {
            // Table names come from the CREATE TABLE lines of the schema, so a table with the name
            // Tag yields an entry "Tag" holding its row count. Each counted table must have an Id
            // column.
            return Regex.Matches(Schema, @"CREATE TABLE \[dbo\]\.\[(\w+)\]")
                .Select(m => m.Groups[1].Value)
                .Where(table => table != "MeasureUnit")
                .ToDictionary(table => table, table => Select<int>($"SELECT Id FROM {table}").Count);
        }

        public void Dispose()
        {
            // Pooled connections are closed first, so none is left open to a port that stops
            // listening.
            SqlConnection.ClearAllPools();
            _server.Stop();
        }

        private string ConnectionString(string host)
        {
            return $"Server={host},{_server.Port};Database=TorroRex;User Id=seeder;Password=seeder;Encrypt=False";
        }

        private static string FindRoot(string folder)
        {
            // TrimEnd drops the trailing separator of AppContext.BaseDirectory, because otherwise
            // GetDirectoryName would return the same folder instead of its parent.
            return File.Exists(Path.Combine(folder, "src", "schema.sql")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar)));
        }
    }
}
