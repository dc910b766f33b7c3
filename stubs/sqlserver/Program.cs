// SQL Server stand-in (not SQL Server): a small TDS 7.4 server on 127.0.0.1:1433 for the site's
// System.Data.SqlClient. It takes pre-login, login, MARS (SMP) sessions, SQL batches, sp_executesql
// RPC calls and transaction requests, translates the T-SQL (Sql.cs) and runs it on PostgreSQL
// through Npgsql. T-SQL script files named on the command line are run first, as sqlcmd would.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

static class Program
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    const int PacketSize = 4096;

    static void Main(string[] args)
    {
        using (var conn = Sql.Open())
        {
            new NpgsqlCommand("CREATE SCHEMA IF NOT EXISTS dbo; CREATE OR REPLACE FUNCTION datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT date_part($1, $2)::int'", conn).ExecuteNonQuery();
            foreach (var file in args)
                foreach (var batch in Regex.Split(Regex.Replace(File.ReadAllText(file), @"^\s*--.*$", "", RegexOptions.Multiline), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim().Length > 0) Sql.Run(conn, batch, new Dictionary<string, object>());
        }
        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => { try { Serve(client); } catch (Exception e) when (e is IOException or EndOfStreamException) { } finally { client.Close(); } }).Start();
        }
    }

    static void Serve(TcpClient client)
    {
        var net = client.GetStream();
        var reader = new BinaryReader(net);
        using var pg = Sql.Open();
        var pending = new Dictionary<int, MemoryStream>();
        var smpSeq = new Dictionary<int, uint>();
        while (true)
        {
            int first = net.ReadByte();
            if (first < 0) return;
            int sid = -1;
            if (first == 0x53) // SMP header: SMID, flags, SID, length, SEQNUM, WNDW
            {
                byte flags = reader.ReadByte();
                sid = reader.ReadUInt16();
                reader.ReadBytes(12);
                if (flags == 0x01) smpSeq[sid] = 0;
                if (flags != 0x08) continue;
                first = net.ReadByte();
            }
            byte type = (byte)first, status = reader.ReadByte();
            int size = (reader.ReadByte() << 8) | reader.ReadByte();
            reader.ReadBytes(4);
            if (!pending.TryGetValue(sid, out var message)) pending[sid] = message = new MemoryStream();
            message.Write(reader.ReadBytes(size - 8));
            if ((status & 0x01) == 0)
            {
                if (sid >= 0) SendSmp(net, sid, 0x02, smpSeq, Array.Empty<byte>());
                continue;
            }
            pending.Remove(sid);
            byte[] reply = Handle(type, message.ToArray(), pg);
            for (int offset = 0, id = 1; ; offset += PacketSize - 8, id++)
            {
                int n = Math.Min(PacketSize - 8, reply.Length - offset);
                bool last = offset + n >= reply.Length;
                var packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8); packet[6] = (byte)id;
                Array.Copy(reply, offset, packet, 8, n);
                if (sid >= 0) SendSmp(net, sid, 0x08, smpSeq, packet); else net.Write(packet);
                if (last) break;
            }
        }
    }

    static void SendSmp(Stream net, int sid, byte flags, Dictionary<int, uint> seq, byte[] payload)
    {
        var w = new BinaryWriter(net);
        seq.TryGetValue(sid, out uint n);
        if (flags == 0x08) seq[sid] = ++n;
        w.Write((byte)0x53); w.Write(flags); w.Write((ushort)sid); w.Write((uint)(16 + payload.Length));
        w.Write(n); w.Write(0x7FFFFFFFu); w.Write(payload); w.Flush();
    }

    static byte[] Handle(byte type, byte[] data, NpgsqlConnection pg)
    {
        var o = new Tds();
        if (type == 0x12) // pre-login: version, no encryption, instance ok, thread id, MARS on
        {
            byte[] opts = { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF };
            o.Bytes(opts); o.Bytes(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 1 });
            return o.ToArray();
        }
        if (type == 0x10) // login
        {
            o.EnvChange(1, Tds.BVarChar(pg.Database), Tds.BVarChar("master"));
            o.EnvChange(7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
            o.EnvChange(4, Tds.BVarChar(PacketSize.ToString()), Tds.BVarChar(PacketSize.ToString()));
            var ack = new Tds();
            ack.Bytes(new byte[] { 1, 0x74, 0, 0, 4 }); ack.Bytes(Tds.BVarChar("Microsoft SQL Server")); ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            o.Token(0xAD, ack.ToArray());
            o.Done(0xFD, 0, 0);
            return o.ToArray();
        }
        if (type == 0x06) { o.Done(0xFD, 0x20, 0); return o.ToArray(); }
        var r = new BinaryReader(new MemoryStream(data));
        r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
        try
        {
            if (type == 0x01) Results(o, Sql.Run(pg, Encoding.Unicode.GetString(r.ReadBytes(data.Length - (int)r.BaseStream.Position)), new Dictionary<string, object>()), 0xFD);
            else if (type == 0x0E) Transaction(o, r.ReadUInt16(), pg);
            else if (type == 0x03) Rpc(o, r, pg);
        }
        catch (Exception e)
        {
            var err = new Tds();
            // Every failure is reported as error number 50000, state 1, class 16, with the
            // exception's message. SQL Server instead gives each kind of error its own number,
            // state and class.
            err.Int(50000); err.Bytes(new byte[] { 1, 16 });
            var text = Encoding.Unicode.GetBytes(e.Message);
            err.Short(text.Length / 2); err.Bytes(text); err.Bytes(Tds.BVarChar("nortevo")); err.Bytes(Tds.BVarChar("")); err.Int(1);
            o.Token(0xAA, err.ToArray());
            o.Done((byte)(type == 0x03 ? 0xFE : 0xFD), 0x02, 0);
        }
        return o.ToArray();
    }

    static void Transaction(Tds o, ushort request, NpgsqlConnection pg)
    {
        // The same transaction descriptor is sent for every transaction. SQL Server gives each
        // transaction its own descriptor.
        var descriptor = new byte[] { 8, 1, 0, 0, 0, 0, 0, 0, 0 };
        if (request == 5) { Sql.Run(pg, "BEGIN TRANSACTION", null); o.EnvChange(8, descriptor, new byte[] { 0 }); }
        else if (request == 7) { Sql.Run(pg, "COMMIT", null); o.EnvChange(9, new byte[] { 0 }, descriptor); }
        else if (request == 8) { Sql.Run(pg, "ROLLBACK", null); o.EnvChange(10, new byte[] { 0 }, descriptor); }
        o.Done(0xFD, 0, 0);
    }

    static void Rpc(Tds o, BinaryReader r, NpgsqlConnection pg)
    {
        int nameLength = r.ReadUInt16();
        string proc = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
        r.ReadUInt16();
        var values = new List<(string Name, object Value)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            values.Add((name.TrimStart('@'), Tds.ReadValue(r)));
        }
        // Any stored procedure other than sp_executesql is answered with an error. SQL Server
        // would run it.
        if (proc != "sp_executesql") throw new NotSupportedException("Only sp_executesql is served: " + proc);
        var parameters = values.Skip(2).ToDictionary(v => v.Name, v => v.Value, StringComparer.OrdinalIgnoreCase);
        Results(o, Sql.Run(pg, (string)values[0].Value, parameters), 0xFF);
        o.Bytes(new byte[] { 0x79, 0, 0, 0, 0 });
        o.Done(0xFE, 0, 0);
    }

    static void Results(Tds o, List<Sql.Result> results, byte done)
    {
        for (int i = 0; i < results.Count; i++)
        {
            var result = results[i];
            if (result.Types != null) o.Rows(result);
            bool last = i == results.Count - 1 && done == 0xFD;
            o.Done(done, (ushort)(0x10 | (last ? 0 : 1)), result.Count, result.Types != null);
        }
        if (results.Count == 0 && done == 0xFD) o.Done(0xFD, 0, 0);
    }
}
