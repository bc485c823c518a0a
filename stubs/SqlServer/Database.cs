// Part of the SQL Server stand-in (see Program.cs): tables held in memory and the statements that
// the seeder and its schema send: CREATE TABLE, INSERT ... [OUTPUT Inserted.x, ...] VALUES,
// SELECT columns FROM, DELETE FROM, BEGIN TRANSACTION and COMMIT. A batch is parsed whole before it
// runs; the first statement that fails ends it and rolls back an open transaction.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// A statement that can't run, with SQL Server's error number and message.
    /// </summary>
    public sealed class SqlError : Exception
    {
        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }

        public int Number { get; }
    }

    public sealed class Column
    {
        public string Name;
        public string Type;
        public int Length;
        public byte Precision;
        public byte Scale;
        public bool Nullable = true;
        public bool Identity;
    }

    public sealed class Table
    {
        public string Name;
        public List<Column> Columns;
        public List<object[]> Rows = new();
        public int NextIdentity = 1;
    }

    /// <summary>
    /// What one statement gives back: its rows (Columns is null when it returns none) and, for
    /// INSERT, SELECT and DELETE, the count of rows affected.
    /// </summary>
    public sealed class Result
    {
        public string Kind;
        public string Table;
        public long? Count;
        public List<Column> Columns;
        public List<object[]> Rows;
    }

    /// <summary>
    /// One connection's open transaction: the rows of every table as they were at its start.
    /// </summary>
    public sealed class Session
    {
        internal Dictionary<Table, List<object[]>> Snapshot;
        internal int Depth;
    }

    public sealed class Database
    {
        private readonly Dictionary<string, Table> _tables = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Runs a batch; each statement's result is added to results, and the first error is
        /// thrown as a SqlError once the results before it are there.
        /// </summary>
        public void Run(string sql, Session session, List<Result> results = null)
        {
            lock (_tables)
            {
                try
                {
                    foreach (var statement in new Parser(sql).Statements())
                    {
                        var result = statement(this, session);
                        Console.WriteLine(result.Kind + (result.Table == null ? "" : " " + result.Table) + (result.Count is long n ? $": {n} row(s)" : ""));
                        results?.Add(result);
                    }
                }
                catch (SqlError e)
                {
                    // Every SqlError ends the batch here and rolls back an open transaction; SQL
                    // Server with XACT_ABORT off, its default, ends only the failing statement for
                    // errors such as 515, runs the rest of the batch and keeps the transaction
                    // open.
                    Console.WriteLine($"ERROR {e.Number}: {e.Message}");
                    Rollback(session);
                    throw;
                }
            }
        }

        /// <summary>
        /// Called when a connection closes: a transaction that it left open is rolled back.
        /// </summary>
        public void End(Session session)
        {
            lock (_tables)
            {
                Rollback(session);
            }
        }

        private void Rollback(Session session)
        {
            if (session.Snapshot != null)
            {
                foreach (var (table, rows) in session.Snapshot)
                {
                    table.Rows = rows;
                }
            }
            session.Snapshot = null;
            session.Depth = 0;
        }

        #region Statements
        private Result CreateTable(string schema, string name, List<Column> columns)
        {
            if (!IsDbo(schema))
            {
                throw new SqlError(2760, $"The specified schema name \"{schema}\" either does not exist or you do not have permission to use it.");
            }
            if (_tables.ContainsKey(name))
            {
                throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            }
            _tables[name] = new Table { Name = name, Columns = columns };
            return new Result { Kind = "CREATE TABLE", Table = name };
        }

        private Result Insert(string schema, string name, List<string> columnNames, List<string> output, List<List<Token>> rows)
        {
            var table = Find(schema, name);
            var columns = columnNames?.Select(c => Find(table, c)).ToList() ?? table.Columns.Where(c => !c.Identity).ToList();
            var outputColumns = output?.Select(c => Find(table, c)).ToList();
            if (columns.Any(c => c.Identity))
            {
                throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{table.Name}' when IDENTITY_INSERT is set to OFF.");
            }
            if (rows.Count > 1000)
            {
                throw new SqlError(10738, "The number of row value expressions in the INSERT statement exceeds the maximum allowed number of 1000 row values.");
            }

            var inserted = new List<object[]>();
            int nextIdentity = table.NextIdentity;
            foreach (var row in rows)
            {
                if (row.Count != columns.Count)
                {
                    throw new SqlError(row.Count > columns.Count ? 110 : 109, $"There are {(row.Count > columns.Count ? "fewer" : "more")} columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                }
                var values = new object[table.Columns.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    var column = table.Columns[i];
                    int at = columns.IndexOf(column);
                    if (column.Identity)
                    {
                        values[i] = nextIdentity++;
                    }
                    else
                    {
                        values[i] = Convert(table, column, at < 0 ? Token.Null : row[at]);
                    }
                }
                inserted.Add(values);
            }

            table.Rows.AddRange(inserted);
            // NextIdentity moves only when every row of the INSERT converts, so a failed insert
            // leaves no gap in the numbering; in SQL Server a failed insert can use up identity
            // values.
            table.NextIdentity = nextIdentity;
            return new Result { Kind = "INSERT", Table = table.Name, Count = inserted.Count, Columns = outputColumns, Rows = Project(table, inserted, outputColumns) };
        }

        private Result Select(string schema, string name, List<string> columnNames)
        {
            var table = Find(schema, name);
            var columns = columnNames.Select(c => Find(table, c)).ToList();
            return new Result { Kind = "SELECT", Table = table.Name, Count = table.Rows.Count, Columns = columns, Rows = Project(table, table.Rows, columns) };
        }

        private Result Delete(string schema, string name)
        {
            var table = Find(schema, name);
            var count = table.Rows.Count;
            table.Rows = new List<object[]>();
            return new Result { Kind = "DELETE", Table = table.Name, Count = count };
        }

        private Result Begin(Session session)
        {
            if (session.Depth++ == 0)
            {
                // Only the rows of tables that exist at BEGIN are saved, and a rollback drops no
                // table, so a table created inside the transaction survives it; SQL Server undoes
                // a CREATE TABLE when its transaction rolls back.
                session.Snapshot = _tables.Values.ToDictionary(t => t, t => t.Rows.ToList());
            }
            return new Result { Kind = "BEGIN TRANSACTION" };
        }

        private Result Commit(Session session)
        {
            if (session.Depth == 0)
            {
                throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            }
            if (--session.Depth == 0)
            {
                session.Snapshot = null;
            }
            return new Result { Kind = "COMMIT" };
        }

        private static List<object[]> Project(Table table, List<object[]> rows, List<Column> columns)
        {
            var indexes = columns?.Select(c => table.Columns.IndexOf(c)).ToArray();
            return indexes == null ? null : rows.Select(r => indexes.Select(i => r[i]).ToArray()).ToList();
        }

        private Table Find(string schema, string name)
        {
            if (IsDbo(schema) && _tables.TryGetValue(name, out var table))
            {
                return table;
            }
            throw new SqlError(208, $"Invalid object name '{(schema == null ? "" : schema + ".")}{name}'.");
        }

        /// <summary>
        /// Every table lives in dbo, the schema that a name without one means too.
        /// </summary>
        private static bool IsDbo(string schema)
        {
            return schema == null || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase);
        }

        private static Column Find(Table table, string name)
        {
            return table.Columns.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? throw new SqlError(207, $"Invalid column name '{name}'.");
        }
        #endregion

        #region Values
        /// <summary>
        /// Converts a literal to its column's type as SQL Server does on insert.
        /// </summary>
        private static object Convert(Table table, Column column, Token value)
        {
            if (value.Kind == 'w')
            {
                if (!column.Nullable)
                {
                    throw new SqlError(515, $"Cannot insert the value NULL into column '{column.Name}', table 'dbo.{table.Name}'; column does not allow nulls. INSERT fails.");
                }
                return null;
            }

            // A '...' literal is varchar in the code page of the default Latin collation, so
            // characters outside Latin-1 become '?'; an N'...' literal keeps them all.
            var text = value.Kind == 's' ? Encoding.Latin1.GetString(Encoding.Latin1.GetBytes(value.Text)) : value.Text;
            // Encoding.Latin1 is ISO-8859-1, so characters such as € that code page 1252 holds
            // also become '?' here, whereas SQL Server's default Latin collation keeps them in a
            // '...' literal.
            if (column.Type == "NVARCHAR")
            {
                if (text.Length > column.Length)
                {
                    throw new SqlError(2628, $"String or binary data would be truncated in table 'dbo.{table.Name}', column '{column.Name}'. Truncated value: '{text[..column.Length]}'.");
                }
                return text;
            }

            bool isNumber = value.Kind == '0';
            var invariant = CultureInfo.InvariantCulture;
            bool isDecimal = decimal.TryParse(text.Trim(), NumberStyles.Float, invariant, out var number);
            SqlError ConversionFailed() => new(245, $"Conversion failed when converting the varchar value '{text}' to data type {column.Type.ToLowerInvariant()}.");
            if (isNumber && !isDecimal)
            {
                throw new SqlError(8115, $"Arithmetic overflow error converting expression to data type {column.Type.ToLowerInvariant()}.");
            }

            switch (column.Type)
            {
                case "INT":
                    if (!isNumber && !int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, invariant, out _))
                    {
                        throw ConversionFailed();
                    }
                    number = Math.Truncate(number);
                    if (number < int.MinValue || number > int.MaxValue)
                    {
                        throw new SqlError(8115, "Arithmetic overflow error converting expression to data type int.");
                    }
                    return (int)number;
                case "BIT":
                    if (!isNumber && bool.TryParse(text.Trim(), out var flag))
                    {
                        return flag;
                    }
                    if (!isNumber && !int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, invariant, out _))
                    {
                        throw ConversionFailed();
                    }
                    return number != 0;
                case "DECIMAL":
                    if (!isDecimal)
                    {
                        throw new SqlError(8114, "Error converting data type varchar to numeric.");
                    }
                    number = Math.Round(number, column.Scale, MidpointRounding.AwayFromZero);
                    var whole = Math.Truncate(Math.Abs(number));
                    if ((whole == 0 ? 0 : whole.ToString(invariant).Length) > column.Precision - column.Scale)
                    {
                        throw new SqlError(8115, "Arithmetic overflow error converting numeric to data type numeric.");
                    }
                    return number;
                case "DATETIME":
                    DateTime date;
                    if (isNumber)
                    {
                        date = new DateTime(1900, 1, 1).AddDays((double)number);
                    }
                    else if (!DateTime.TryParse(text, invariant, DateTimeStyles.AllowWhiteSpaces, out date))
                    {
                        throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                    }
                    if (date.Year < 1753)
                    {
                        throw new SqlError(242, "The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.");
                    }
                    // datetime keeps time in 1/300 s steps.
                    return date.Date.AddTicks((long)Math.Round(Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond) * TimeSpan.TicksPerSecond / 300.0));
                default:
                    if (isNumber)
                    {
                        throw new SqlError(206, "Operand type clash: numeric is incompatible with uniqueidentifier");
                    }
                    if (!Guid.TryParseExact(text.Trim(), "D", out var guid) && !Guid.TryParseExact(text.Trim(), "B", out guid))
                    {
                        throw new SqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                    }
                    return guid;
            }
        }
        #endregion

        #region Parsing
        /// <summary>
        /// A token: Kind is 'w' for a bare word, 'q' for a bracketed name, 's' for a '...' string
        /// literal, 'N' for an N'...' one, '0' for a number, else the symbol itself.
        /// </summary>
        private readonly record struct Token(char Kind, string Text)
        {
            public static readonly Token Null = new('w', "NULL");
        }

        private sealed class Parser
        {
            private readonly List<Token> _tokens = new();
            private int _at;

            public Parser(string sql)
            {
                for (int i = 0; i < sql.Length;)
                {
                    char c = sql[i];
                    char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
                    int start = i;
                    if (char.IsWhiteSpace(c))
                    {
                        i++;
                    }
                    else if (c == '-' && next == '-')
                    {
                        while (i < sql.Length && sql[i] != '\n')
                        {
                            i++;
                        }
                    }
                    else if (c == '[')
                    {
                        // The name ends at the first ], so ]] inside brackets, which SQL Server
                        // reads as one ] in the name, cuts the name short here.
                        i = sql.IndexOf(']', i);
                        if (i < 0)
                        {
                            throw new SqlError(105, $"Unclosed quotation mark after the character string '{sql[(start + 1)..]}'.");
                        }
                        _tokens.Add(new Token('q', sql[(start + 1)..i++]));
                    }
                    else if (c == '\'' || (c is 'N' or 'n' && next == '\''))
                    {
                        var text = new StringBuilder();
                        for (i += c == '\'' ? 1 : 2; ; i++)
                        {
                            if (i >= sql.Length)
                            {
                                throw new SqlError(105, $"Unclosed quotation mark after the character string '{text}'.");
                            }
                            if (sql[i] == '\'' && (i + 1 >= sql.Length || sql[i + 1] != '\''))
                            {
                                break;
                            }
                            text.Append(sql[i]);
                            i += sql[i] == '\'' ? 1 : 0;
                        }
                        i++;
                        _tokens.Add(new Token(c == '\'' ? 's' : 'N', text.ToString()));
                    }
                    else if (char.IsDigit(c) || (c is '-' or '+' or '.' && char.IsDigit(next)))
                    {
                        // Only digits and dots are read, so a float literal such as 1E5, valid in
                        // SQL Server, splits into a number and a word and fails as a syntax error.
                        for (i++; i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'); i++)
                        {
                        }
                        _tokens.Add(new Token('0', sql[start..i]));
                    }
                    else if (char.IsLetter(c) || c is '_' or '@' or '#')
                    {
                        for (i++; i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] is '_' or '@' or '#' or '$'); i++)
                        {
                        }
                        _tokens.Add(new Token('w', sql[start..i]));
                    }
                    else
                    {
                        _tokens.Add(new Token(c, c.ToString()));
                        i++;
                    }
                }
            }

            /// <summary>
            /// Parses the whole batch first, so that a syntax error anywhere runs none of it.
            /// </summary>
            public List<Func<Database, Session, Result>> Statements()
            {
                var statements = new List<Func<Database, Session, Result>>();
                while (_at < _tokens.Count)
                {
                    if (Symbol(';'))
                    {
                        continue;
                    }
                    statements.Add(Statement());
                }
                return statements;
            }

            private Func<Database, Session, Result> Statement()
            {
                var keyword = Next();
                switch (keyword.Kind == 'w' ? keyword.Text.ToUpperInvariant() : "")
                {
                    case "CREATE":
                        {
                            Expect("TABLE");
                            var (schema, name) = TableName();
                            var columns = List('(', ColumnDefinition);
                            return (d, s) => d.CreateTable(schema, name, columns);
                        }
                    case "INSERT":
                        {
                            Word("INTO");
                            var (schema, name) = TableName();
                            var columns = Peek.Kind == '(' ? List('(', Name) : null;
                            List<string> output = null;
                            if (Word("OUTPUT"))
                            {
                                output = new List<string>();
                                do
                                {
                                    if (!Name().Equals("Inserted", StringComparison.OrdinalIgnoreCase))
                                    {
                                        throw Syntax(_tokens[_at - 1]);
                                    }
                                    Expect('.');
                                    output.Add(Name());
                                }
                                while (Symbol(','));
                            }
                            Expect("VALUES");
                            var rows = new List<List<Token>>();
                            do
                            {
                                rows.Add(List('(', Value));
                            }
                            while (Symbol(','));
                            return (d, s) => d.Insert(schema, name, columns, output, rows);
                        }
                    case "SELECT":
                        {
                            var columns = new List<string>();
                            do
                            {
                                columns.Add(Name());
                            }
                            while (Symbol(','));
                            Expect("FROM");
                            var (schema, name) = TableName();
                            return (d, s) => d.Select(schema, name, columns);
                        }
                    case "DELETE":
                        {
                            Word("FROM");
                            var (schema, name) = TableName();
                            return (d, s) => d.Delete(schema, name);
                        }
                    case "BEGIN":
                        if (!Word("TRANSACTION"))
                        {
                            Expect("TRAN");
                        }
                        return (d, s) => d.Begin(s);
                    case "COMMIT":
                        _ = Word("TRANSACTION") || Word("TRAN");
                        return (d, s) => d.Commit(s);
                    default:
                        throw Syntax(keyword);
                }
            }

            private Column ColumnDefinition()
            {
                var column = new Column { Name = Name() };
                var type = Next();
                column.Type = type.Text.ToUpperInvariant();
                switch (type.Kind == 'w' ? column.Type : "")
                {
                    case "INT":
                    case "BIT":
                    case "DATETIME":
                    case "UNIQUEIDENTIFIER":
                        break;
                    case "NVARCHAR":
                        // NVARCHAR(MAX), valid in SQL Server, fails here because Integer accepts
                        // only a number.
                        column.Length = Single(List('(', Integer));
                        if (column.Length < 1 || column.Length > 4000)
                        {
                            throw new SqlError(2717, $"The size ({column.Length}) given to the column '{column.Name}' exceeds the maximum allowed for any data type (4000).");
                        }
                        break;
                    case "DECIMAL":
                        var size = Peek.Kind == '(' ? List('(', Integer) : new List<int> { 18 };
                        column.Precision = (byte)size[0];
                        column.Scale = (byte)(size.Count > 1 ? size[1] : 0);
                        if (size.Count > 2 || column.Precision < 1 || column.Precision > 38 || column.Scale > column.Precision)
                        {
                            throw new SqlError(2750, $"Column '{column.Name}': precision {column.Precision} and scale {column.Scale} are out of range.");
                        }
                        break;
                    default:
                        // Only the five types above are known, so types that SQL Server has, such
                        // as VARCHAR or BIGINT, fail here with error 2715.
                        throw new SqlError(2715, $"Column, parameter, or variable '{column.Name}': Cannot find data type {type.Text}.");
                }

                while (true)
                {
                    if (Word("IDENTITY"))
                    {
                        // Identities are numbered from 1 by 1 whatever seed and increment say.
                        if (Peek.Kind == '(')
                        {
                            List('(', Integer);
                        }
                        column.Identity = true;
                        column.Nullable = false;
                    }
                    else if (Word("NOT"))
                    {
                        Expect("NULL");
                        column.Nullable = false;
                    }
                    else if (Word("NULL"))
                    {
                        column.Nullable = true;
                    }
                    else if (Word("PRIMARY"))
                    {
                        // Only identity columns are keys here, and they are unique already.
                        Expect("KEY");
                        column.Nullable = false;
                    }
                    else
                    {
                        return column;
                    }
                }
            }

            private Token Value()
            {
                var value = Next();
                if (value.Kind is 's' or 'N' or '0' || (value.Kind == 'w' && value.Text.Equals("NULL", StringComparison.OrdinalIgnoreCase)))
                {
                    return value;
                }
                throw Syntax(value);
            }

            private int Integer()
            {
                var value = Next();
                return value.Kind == '0' && int.TryParse(value.Text, out var number) ? number : throw Syntax(value);
            }

            private static int Single(List<int> values)
            {
                return values.Count == 1 ? values[0] : throw new SqlError(102, "Incorrect syntax near ','.");
            }

            /// <summary>
            /// Reads "( item, item, ... )".
            /// </summary>
            private List<T> List<T>(char open, Func<T> item)
            {
                Expect(open);
                var items = new List<T>();
                do
                {
                    items.Add(item());
                }
                while (Symbol(','));
                Expect(')');
                return items;
            }

            private (string Schema, string Name) TableName()
            {
                var name = Name();
                return Symbol('.') ? (name, Name()) : (null, name);
            }

            private string Name()
            {
                var name = Next();
                return name.Kind is 'w' or 'q' ? name.Text : throw Syntax(name);
            }

            private Token Peek => _at < _tokens.Count ? _tokens[_at] : new Token('\0', "");

            private Token Next()
            {
                var token = Peek;
                _at = Math.Min(_at + 1, _tokens.Count);
                return token.Kind == '\0' ? throw Syntax(_tokens.LastOrDefault()) : token;
            }

            private bool Word(string word)
            {
                bool found = Peek.Kind == 'w' && Peek.Text.Equals(word, StringComparison.OrdinalIgnoreCase);
                _at += found ? 1 : 0;
                return found;
            }

            private bool Symbol(char symbol)
            {
                bool found = Peek.Kind == symbol;
                _at += found ? 1 : 0;
                return found;
            }

            private void Expect(string word)
            {
                if (!Word(word))
                {
                    throw Syntax(Peek);
                }
            }

            private void Expect(char symbol)
            {
                if (!Symbol(symbol))
                {
                    throw Syntax(Peek);
                }
            }

            private static SqlError Syntax(Token near)
            {
                return new SqlError(102, $"Incorrect syntax near '{near.Text}'.");
            }
        }
        #endregion
    }
}
