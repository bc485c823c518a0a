// Part of the SQL Server stand-in (see Program.cs): the TDS side, only what the seeder's SqlClient
// needs (shared/tds-notes.md): PRELOGIN without encryption, LOGIN7 answered by LOGINACK, and SQL
// batches answered by COLMETADATA, ROW, ERROR and DONE tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class TdsServer
    {
        private const int MaxPacket = 4096;
        private readonly Database _database;
        private readonly TcpListener _listener;

        /// <summary>
        /// Starts listening on 127.0.0.1 at once; port 0 takes a free port, which Port then tells.
        /// </summary>
        public TdsServer(Database database, int port)
        {
            _database = database;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop was called.
            }
        }

        private void Serve(TcpClient client)
        {
            var session = new Session();
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    while (Read(stream) is (byte type, byte[] payload))
                    {
                        // Any other packet type, such as an RPC request or an attention, ends the
                        // connection here. SQL Server answers both.
                        var reply = type switch
                        {
                            0x12 => PreloginReply(),
                            0x10 => LoginReply(),
                            0x01 => BatchReply(payload, session),
                            _ => null,
                        };
                        if (reply == null)
                        {
                            break;
                        }
                        Send(stream, reply);
                    }
                }
            }
            catch (IOException)
            {
                // The client went away.
            }
            finally
            {
                _database.End(session);
            }
        }

        #region Packets
        /// <summary>
        /// Reads one message, joining its packets; null when the client has closed.
        /// </summary>
        private static (byte, byte[])? Read(Stream stream)
        {
            var header = new byte[8];
            var message = new MemoryStream();
            do
            {
                if (stream.ReadAtLeast(header, header.Length, throwOnEndOfStream: false) < header.Length)
                {
                    return null;
                }
                var body = new byte[(header[2] << 8 | header[3]) - header.Length];
                stream.ReadExactly(body);
                message.Write(body);
            }
            while ((header[1] & 0x01) == 0);
            return (header[0], message.ToArray());
        }

        private static void Send(Stream stream, byte[] reply)
        {
            byte packetId = 1;
            for (int offset = 0; ; offset += MaxPacket - 8)
            {
                int size = Math.Min(MaxPacket - 8, reply.Length - offset);
                bool last = offset + size == reply.Length;
                // Every packet carries 0 in the SPID field, whereas SQL Server puts the session's
                // process id there.
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packetId++, 0 });
                stream.Write(reply, offset, size);
                if (last)
                {
                    return;
                }
            }
        }
        #endregion

        #region Messages
        private static byte[] PreloginReply()
        {
            // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID (empty), MARS = off; each
            // listed as token, offset and length (big-endian), closed by 0xFF, then the data.
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var table = new List<byte>();
            int offset = options.Length * 5 + 1;
            for (byte token = 0; token < options.Length; token++)
            {
                table.AddRange(new byte[] { token, (byte)(offset >> 8), (byte)offset, 0, (byte)options[token].Length });
                offset += options[token].Length;
            }
            table.Add(0xFF);
            return table.Concat(options.SelectMany(o => o)).ToArray();
        }

        /// <summary>
        /// Any LOGIN7 gets this LOGINACK whatever user name and password it carries, while SQL
        /// Server checks the login and answers a bad one with an error. This stub also sends none
        /// of the ENVCHANGE tokens, such as database and packet size, that SQL Server sends with
        /// its LOGINACK.
        /// </summary>
        private static byte[] LoginReply()
        {
            const string program = "SQL Server stand-in";
            var writer = new BinaryWriter(new MemoryStream());
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            writer.Write((byte)1);
            writer.Write(new byte[] { 0x74, 0, 0, 0x04 });
            WriteText(writer, program, 1);
            writer.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            WriteDone(writer, 0, 0);
            return ((MemoryStream)writer.BaseStream).ToArray();
        }

        private byte[] BatchReply(byte[] payload, Session session)
        {
            int headers = BitConverter.ToInt32(payload, 0);
            var sql = Encoding.Unicode.GetString(payload, headers, payload.Length - headers);
            var results = new List<Result>();
            SqlError error = null;
            try
            {
                _database.Run(sql, session, results);
            }
            catch (SqlError e)
            {
                error = e;
            }

            var writer = new BinaryWriter(new MemoryStream());
            for (int i = 0; i < results.Count; i++)
            {
                var result = results[i];
                if (result.Columns != null)
                {
                    WriteRows(writer, result.Columns, result.Rows);
                }
                bool more = i < results.Count - 1 || error != null;
                WriteDone(writer, (ushort)((result.Count == null ? 0 : 0x10) | (more ? 0x01 : 0)), result.Count ?? 0);
            }
            if (error != null)
            {
                WriteError(writer, error);
                WriteDone(writer, 0x02, 0);
            }
            else if (results.Count == 0)
            {
                WriteDone(writer, 0, 0);
            }
            return ((MemoryStream)writer.BaseStream).ToArray();
        }
        #endregion

        #region Tokens
        private static void WriteDone(BinaryWriter writer, ushort status, long count)
        {
            writer.Write((byte)0xFD);
            writer.Write(status);
            writer.Write((ushort)0);
            writer.Write(count);
        }

        private static void WriteError(BinaryWriter writer, SqlError error)
        {
            var body = new BinaryWriter(new MemoryStream());
            body.Write(error.Number);
            body.Write((byte)1);
            body.Write((byte)16);
            WriteText(body, error.Message, 2);
            WriteText(body, "localhost", 1);
            WriteText(body, "", 1);
            body.Write(1);
            var bytes = ((MemoryStream)body.BaseStream).ToArray();
            writer.Write((byte)0xAA);
            writer.Write((ushort)bytes.Length);
            writer.Write(bytes);
        }

        private static void WriteRows(BinaryWriter writer, List<Column> columns, List<object[]> rows)
        {
            writer.Write((byte)0x81);
            writer.Write((ushort)columns.Count);
            foreach (var column in columns)
            {
                // User type 0, flags "nullable": every type below is the nullable form, and
                // SqlClient misreads such a column that is flagged NOT NULL.
                writer.Write(0);
                writer.Write((ushort)1);
                switch (column.Type)
                {
                    case "INT":
                        writer.Write(new byte[] { 0x26, 4 });
                        break;
                    case "BIT":
                        writer.Write(new byte[] { 0x68, 1 });
                        break;
                    case "DATETIME":
                        writer.Write(new byte[] { 0x6F, 8 });
                        break;
                    case "UNIQUEIDENTIFIER":
                        writer.Write(new byte[] { 0x24, 16 });
                        break;
                    case "DECIMAL":
                        writer.Write(new byte[] { 0x6A, 17, column.Precision, column.Scale });
                        break;
                    default:
                        writer.Write((byte)0xE7);
                        writer.Write((ushort)(column.Length * 2));
                        writer.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                        break;
                }
                WriteText(writer, column.Name, 1);
            }

            foreach (var row in rows)
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < columns.Count; i++)
                {
                    WriteValue(writer, columns[i], row[i]);
                }
            }
        }

        private static void WriteValue(BinaryWriter writer, Column column, object value)
        {
            switch (value)
            {
                case null:
                    if (column.Type == "NVARCHAR")
                    {
                        writer.Write(ushort.MaxValue);
                    }
                    else
                    {
                        writer.Write((byte)0);
                    }
                    break;
                case int number:
                    writer.Write((byte)4);
                    writer.Write(number);
                    break;
                case bool flag:
                    writer.Write((byte)1);
                    writer.Write(flag);
                    break;
                case DateTime date:
                    writer.Write((byte)8);
                    writer.Write((date.Date - new DateTime(1900, 1, 1)).Days);
                    writer.Write((uint)Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                case Guid guid:
                    writer.Write((byte)16);
                    writer.Write(guid.ToByteArray());
                    break;
                case decimal number:
                    // Sign, then the value times 10^scale as a 16-byte unsigned integer.
                    var magnitude = new BigInteger(Math.Abs(number) * (decimal)Math.Pow(10, column.Scale)).ToByteArray();
                    writer.Write((byte)17);
                    writer.Write((byte)(number < 0 ? 0 : 1));
                    writer.Write(magnitude.Concat(new byte[16]).Take(16).ToArray());
                    break;
                default:
                    WriteText(writer, (string)value, 2, bytes: true);
                    break;
            }
        }

        /// <summary>
        /// Writes UTF-16 text after its length in a 1- or 2-byte count, of characters or of bytes.
        /// </summary>
        private static void WriteText(BinaryWriter writer, string text, int countSize, bool bytes = false)
        {
            var data = Encoding.Unicode.GetBytes(text);
            int count = bytes ? data.Length : text.Length;
            if (countSize == 1)
            {
                writer.Write((byte)count);
            }
            else
            {
                writer.Write((ushort)count);
            }
            writer.Write(data);
        }
        #endregion
    }
}
