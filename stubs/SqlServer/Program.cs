// 替身:代替 Microsoft SQL Server 的小服务程序(SQL Server 在此无处可得)。
// 只在 127.0.0.1 上监听,讲不加密的 TDS 7.4:PRELOGIN、LOGIN7、SQL 批处理与 sp_executesql 的 RPC;
// SQL 交给内存中的 SQLite 执行,并保留程序所依赖的 SQL Server 含义:
// 日期时间统一存为 'yyyy-MM-dd HH:mm:ss',字符串比较不分大小写,right() 对日期时间取其默认文本形式的尾部,
// 整数的 avg 仍为整数,结果列带 SQL Server 的类型(DATETIME、INT、FLOAT、NVARCHAR)。
// 用法: dotnet SqlServer.dll PORT schema.sql [data.sql ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace CAWSAnyWhereServer.Stubs
{
	public class Program
	{
		static SqliteConnection m_Db;
		static readonly object m_Lock = new object();
		static readonly byte[] m_Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: SqlServer PORT [file.sql ...]");
				return 1;
			}
			m_Db = new SqliteConnection("Data Source=:memory:");
			m_Db.Open();
			m_Db.CreateFunction("right", (object value, long n) => Right(value, (int)n));
			m_Db.CreateAggregate("avg", (count: 0L, isum: 0L, dsum: 0.0, allInt: true),
				((long count, long isum, double dsum, bool allInt) acc, object v) =>
				{
					if (v == null || v is DBNull) return acc;
					bool isInt = v is long;
					return (acc.count + 1, acc.isum + (isInt ? (long)v : 0), acc.dsum + Convert.ToDouble(v, CultureInfo.InvariantCulture), acc.allInt && isInt);
				},
				acc => acc.count == 0 ? null : acc.allInt ? (object)(acc.isum / acc.count) : acc.dsum / acc.count);
			for (int i = 1; i < args.Length; i++)
			{
				using (SqliteCommand cmd = m_Db.CreateCommand())
				{
					cmd.CommandText = Translate(File.ReadAllText(args[i]));
					cmd.ExecuteNonQuery();
				}
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Console.WriteLine("listening on 127.0.0.1:" + args[0]);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread t = new Thread(() => Serve(client));
				t.IsBackground = true;
				t.Start();
			}
		}

		// ---- T-SQL 到 SQLite ----

		// 去掉 N'..' 的前缀;查询语句里的字符串常量按不分大小写比较
		public static string Translate(string sql)
		{
			bool isQuery = Regex.IsMatch(sql, @"^\s*select\b", RegexOptions.IgnoreCase);
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'')
				{
					int j = i + 1;
					while (j < sql.Length)
					{
						if (sql[j] == '\'' && j + 1 < sql.Length && sql[j + 1] == '\'') j += 2;
						else if (sql[j] == '\'') break;
						else j++;
					}
					sb.Append(sql, i, Math.Min(j + 1, sql.Length) - i);
					if (isQuery) sb.Append(" COLLATE NOCASE");
					i = j + 1;
				}
				else if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')))
				{
					i++;
				}
				else
				{
					sb.Append(c);
					i++;
				}
			}
			return sb.ToString();
		}

		// right(x,n):日期时间取 SQL Server 默认文本形式('Apr 26 2005  1:00PM')的尾部,其余取文本的尾部
		static object Right(object value, int n)
		{
			if (value == null || value is DBNull) return null;
			string s = Convert.ToString(value, CultureInfo.InvariantCulture);
			DateTime dt;
			if (DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
			{
				int hour = dt.Hour % 12 == 0 ? 12 : dt.Hour % 12;
				s = string.Format(CultureInfo.InvariantCulture, "{0} {1,2} {2} {3,2}:{4:00}{5}",
					dt.ToString("MMM", CultureInfo.InvariantCulture), dt.Day, dt.Year, hour, dt.Minute, dt.Hour < 12 ? "AM" : "PM");
			}
			return n >= s.Length ? s : s.Substring(s.Length - n);
		}

		// 读作日期时间的字符串参数换成统一的存储形式
		static object NormalizeText(string s)
		{
			DateTime dt;
			if (s.IndexOf(':') >= 0 && (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
				|| DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)))
				return dt.ToString(DateFormat, CultureInfo.InvariantCulture);
			return s;
		}

		// ---- TDS ----

		static void Serve(TcpClient client)
		{
			try
			{
				using (client)
				{
					NetworkStream stream = client.GetStream();
					while (true)
					{
						int type;
						byte[] data = ReadMessage(stream, out type);
						if (data == null) return;
						byte[] reply;
						if (type == 0x12) reply = PreLogin();
						else if (type == 0x10) reply = Login(data);
						else if (type == 0x01) reply = Batch(data);
						else if (type == 0x03) reply = Rpc(data);
						else if (type == 0x06) reply = Done(0xFD, 0x20, 0);
						else reply = Concat(Error("unsupported TDS packet type " + type), Done(0xFD, 0x02, 0));
						WriteMessage(stream, reply);
					}
				}
			}
			catch (IOException)
			{
			}
			catch (SocketException)
			{
			}
		}

		static byte[] ReadExactly(Stream s, int n)
		{
			byte[] b = new byte[n];
			int off = 0;
			while (off < n)
			{
				int r = s.Read(b, off, n - off);
				if (r <= 0) return null;
				off += r;
			}
			return b;
		}

		static byte[] ReadMessage(Stream s, out int type)
		{
			type = 0;
			MemoryStream ms = new MemoryStream();
			while (true)
			{
				byte[] header = ReadExactly(s, 8);
				if (header == null) return null;
				type = header[0];
				int length = (header[2] << 8) | header[3];
				byte[] body = ReadExactly(s, length - 8);
				if (body == null) return null;
				ms.Write(body, 0, body.Length);
				if ((header[1] & 0x01) != 0) return ms.ToArray();
			}
		}

		static void WriteMessage(Stream s, byte[] data)
		{
			const int max = 4096 - 8;
			int off = 0;
			byte packetId = 1;
			do
			{
				int n = Math.Min(max, data.Length - off);
				byte[] packet = new byte[n + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(off + n >= data.Length ? 0x01 : 0x00);
				packet[2] = (byte)((n + 8) >> 8);
				packet[3] = (byte)((n + 8) & 0xFF);
				packet[6] = packetId++;
				Buffer.BlockCopy(data, off, packet, 8, n);
				s.Write(packet, 0, packet.Length);
				off += n;
			} while (off < data.Length);
			s.Flush();
		}

		static byte[] Concat(params byte[][] parts)
		{
			MemoryStream ms = new MemoryStream();
			foreach (byte[] p in parts) ms.Write(p, 0, p.Length);
			return ms.ToArray();
		}

		static byte[] PreLogin()
		{
			// VERSION, ENCRYPTION(不支持), INSTOPT, THREADID, MARS
			byte[] options = { 0x00, 0x01, 0x02, 0x03, 0x04 };
			byte[][] values = {
				new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 },
				new byte[] { 0x02 },
				new byte[] { 0x00 },
				new byte[] { 0, 0, 0, 0 },
				new byte[] { 0x00 } };
			MemoryStream ms = new MemoryStream();
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				ms.WriteByte(options[i]);
				ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
				ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
				offset += values[i].Length;
			}
			ms.WriteByte(0xFF);
			foreach (byte[] v in values) ms.Write(v, 0, v.Length);
			return ms.ToArray();
		}

		/// <summary>
		/// Accepts any login: the LOGIN7 user name and password are never checked, whereas SQL
		/// Server rejects bad credentials. The requested database name is only echoed back, and
		/// every connection shares the one in-memory database.
		/// </summary>
		static byte[] Login(byte[] login)
		{
			// LOGIN7 的数据库名:偏移表第 68 字节起的偏移与长度
			string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			WriteEnvChange(w, 1, database.Length > 0 ? database : "master", "master");
			// 排序规则
			w.Write((byte)0xE3); w.Write((ushort)(1 + 1 + 5 + 1)); w.Write((byte)7);
			w.Write((byte)5); w.Write(m_Collation); w.Write((byte)0);
			// LOGINACK
			byte[] prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
			w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length + 4));
			w.Write((byte)1); w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
			w.Write((byte)(prog.Length / 2)); w.Write(prog);
			w.Write(new byte[] { 11, 0, 0x0B, 0xB8 });
			WriteEnvChange(w, 4, "4096", "4096");
			w.Write(Done(0xFD, 0, 0));
			return ms.ToArray();
		}

		static void WriteEnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
		{
			byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
			w.Write((byte)0xE3); w.Write((ushort)(1 + 1 + n.Length + 1 + o.Length)); w.Write(type);
			w.Write((byte)(n.Length / 2)); w.Write(n); w.Write((byte)(o.Length / 2)); w.Write(o);
		}

		static byte[] Done(byte token, ushort status, long count)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(token); w.Write(status); w.Write((ushort)0xC1); w.Write(count);
			return ms.ToArray();
		}

		static byte[] Error(string message)
		{
			MemoryStream body = new MemoryStream();
			BinaryWriter w = new BinaryWriter(body);
			byte[] msg = Encoding.Unicode.GetBytes(message.Length > 4000 ? message.Substring(0, 4000) : message);
			byte[] server = Encoding.Unicode.GetBytes("CAWS");
			w.Write(207); w.Write((byte)1); w.Write((byte)16);
			w.Write((ushort)(msg.Length / 2)); w.Write(msg);
			w.Write((byte)(server.Length / 2)); w.Write(server);
			w.Write((byte)0); w.Write(1);
			byte[] b = body.ToArray();
			MemoryStream ms = new MemoryStream();
			ms.WriteByte(0xAA); ms.WriteByte((byte)b.Length); ms.WriteByte((byte)(b.Length >> 8));
			ms.Write(b, 0, b.Length);
			return ms.ToArray();
		}

		static int SkipAllHeaders(byte[] data)
		{
			return data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
		}

		static byte[] Batch(byte[] data)
		{
			int off = SkipAllHeaders(data);
			string sql = Encoding.Unicode.GetString(data, off, data.Length - off);
			return Execute(sql, new Dictionary<string, object>(), false);
		}

		static byte[] Rpc(byte[] data)
		{
			int off = SkipAllHeaders(data);
			ushort nameLen = BitConverter.ToUInt16(data, off); off += 2;
			if (nameLen == 0xFFFF)
			{
				ushort procId = BitConverter.ToUInt16(data, off); off += 2;
				if (procId != 10)
					return Concat(Error("only sp_executesql is supported"), Done(0xFE, 0x02, 0));
			}
			else
			{
				off += nameLen * 2;
			}
			off += 2; // option flags
			string sql = null;
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			int index = 0;
			try
			{
				while (off < data.Length)
				{
					int len = data[off++];
					string name = Encoding.Unicode.GetString(data, off, len * 2); off += len * 2;
					off++; // status flags
					object value = ReadValue(data, ref off);
					if (index == 0) sql = (string)value;
					else if (index >= 2) parameters[name] = value is string ? NormalizeText((string)value) : value;
					index++;
				}
			}
			catch (Exception e)
			{
				return Concat(Error(e.Message), Done(0xFE, 0x02, 0));
			}
			return Execute(sql ?? "", parameters, true);
		}

		// sp_executesql 的参数:AddWithValue 对 int、DateTime、string 送出的 INTN、DATETIMN、NVARCHAR
		static object ReadValue(byte[] d, ref int off)
		{
			byte type = d[off++];
			if (type == 0x26 || type == 0x6F)
			{
				off++; // max length
				int len = d[off++];
				int start = off;
				off += len;
				if (len == 0) return DBNull.Value;
				if (type == 0x6F)
				{
					DateTime dt = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, start)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, start + 4) / 0.3));
					return dt.ToString(DateFormat, CultureInfo.InvariantCulture);
				}
				return len == 8 ? BitConverter.ToInt64(d, start) : (long)BitConverter.ToInt32(d, start);
			}
			if (type == 0xE7)
			{
				off += 2 + 5; // max length, collation
				ushort len = BitConverter.ToUInt16(d, off); off += 2;
				if (len == 0xFFFF) return DBNull.Value;
				string s = Encoding.Unicode.GetString(d, off, len); off += len;
				return s;
			}
			// Other parameter types, such as float or bit, end the request with an error, although
			// SQL Server accepts them.
			throw new NotSupportedException("unsupported parameter type 0x" + type.ToString("X2"));
		}

		class ResultSet
		{
			public List<string> Names = new List<string>();
			public List<string> DeclTypes = new List<string>();
			public List<object[]> Rows = new List<object[]>();
		}

		static byte[] Execute(string sql, Dictionary<string, object> parameters, bool rpc)
		{
			List<ResultSet> results = new List<ResultSet>();
			int affected = 0;
			try
			{
				// One lock serializes all connections, so requests run one at a time; SQL Server
				// runs sessions concurrently.
				lock (m_Lock)
				{
					using (SqliteCommand cmd = m_Db.CreateCommand())
					{
						cmd.CommandText = Translate(sql);
						foreach (KeyValuePair<string, object> p in parameters)
						{
							if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
								cmd.Parameters.AddWithValue(p.Key, p.Value);
						}
						using (SqliteDataReader r = cmd.ExecuteReader())
						{
							do
							{
								if (r.FieldCount == 0) continue;
								ResultSet rs = new ResultSet();
								for (int i = 0; i < r.FieldCount; i++)
								{
									rs.Names.Add(r.GetName(i));
									string decl = "";
									try { decl = r.GetDataTypeName(i); } catch (Exception) { }
									rs.DeclTypes.Add(decl ?? "");
								}
								while (r.Read())
								{
									object[] row = new object[r.FieldCount];
									r.GetValues(row);
									rs.Rows.Add(row);
								}
								results.Add(rs);
							} while (r.NextResult());
							affected = r.RecordsAffected;
						}
					}
				}
			}
			catch (Exception e)
			{
				return Concat(Error(e.Message), rpc ? Done(0xFE, 0x02, 0) : Done(0xFD, 0x02, 0));
			}
			MemoryStream ms = new MemoryStream();
			byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
			for (int i = 0; i < results.Count; i++)
			{
				WriteResultSet(ms, results[i]);
				bool last = i == results.Count - 1 && !rpc;
				byte[] done = Done(doneToken, (ushort)(0x10 | (last ? 0 : 0x01)), results[i].Rows.Count);
				ms.Write(done, 0, done.Length);
			}
			if (results.Count == 0)
			{
				byte[] done = Done(doneToken, (ushort)(0x10 | (rpc ? 0x01 : 0)), Math.Max(affected, 0));
				ms.Write(done, 0, done.Length);
			}
			if (rpc)
			{
				ms.WriteByte(0x79); ms.Write(BitConverter.GetBytes(0), 0, 4);
				byte[] done = Done(0xFE, 0, 0);
				ms.Write(done, 0, done.Length);
			}
			return ms.ToArray();
		}

		// 列的类型:日期时间列为 DATETIME,整数为 INT,实数为 FLOAT,其余为 NVARCHAR
		static char ColumnKind(ResultSet rs, int col)
		{
			// Types come from the returned values, not from the table definition. A column whose
			// non-null values are all integers goes out as INT whatever its declaration, and mixed
			// values fall back to NVARCHAR. SQL Server reports the declared type.
			string decl = rs.DeclTypes[col].ToUpperInvariant();
			if (decl.Contains("DATE") || decl.Contains("TIME")) return 'D';
			bool anyValue = false, allLong = true, allNumber = true;
			foreach (object[] row in rs.Rows)
			{
				object v = row[col];
				if (v == null || v is DBNull) continue;
				anyValue = true;
				if (!(v is long)) allLong = false;
				if (!(v is long || v is double)) allNumber = false;
			}
			if (!anyValue)
			{
				if (decl.Contains("INT")) return 'I';
				if (decl.Contains("FLOAT") || decl.Contains("REAL")) return 'F';
				return 'S';
			}
			if (allLong) return 'I';
			return allNumber ? 'F' : 'S';
		}

		static void WriteResultSet(Stream s, ResultSet rs)
		{
			BinaryWriter w = new BinaryWriter(s);
			int n = rs.Names.Count;
			char[] kinds = new char[n];
			w.Write((byte)0x81); w.Write((ushort)n);
			for (int i = 0; i < n; i++)
			{
				kinds[i] = ColumnKind(rs, i);
				w.Write(0); w.Write((ushort)0x0001);
				switch (kinds[i])
				{
					case 'D': w.Write((byte)0x6F); w.Write((byte)8); break;
					case 'I': w.Write((byte)0x26); w.Write((byte)4); break;
					case 'F': w.Write((byte)0x6D); w.Write((byte)8); break;
					default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(m_Collation); break;
				}
				byte[] name = Encoding.Unicode.GetBytes(rs.Names[i]);
				w.Write((byte)(name.Length / 2)); w.Write(name);
			}
			foreach (object[] row in rs.Rows)
			{
				w.Write((byte)0xD1);
				for (int i = 0; i < n; i++)
				{
					object v = row[i];
					bool isNull = v == null || v is DBNull;
					switch (kinds[i])
					{
						case 'D':
							DateTime dt;
							if (isNull || !DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
							{
								w.Write((byte)0);
								break;
							}
							w.Write((byte)8);
							w.Write((int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays);
							w.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
							break;
						case 'I':
							if (isNull) { w.Write((byte)0); break; }
							// Every integer column goes out as a 4-byte INT, so a value beyond
							// that range loses its high bits, where SQL Server would send BIGINT.
							w.Write((byte)4); w.Write((int)(long)v);
							break;
						case 'F':
							if (isNull) { w.Write((byte)0); break; }
							w.Write((byte)8); w.Write(Convert.ToDouble(v, CultureInfo.InvariantCulture));
							break;
						default:
							if (isNull) { w.Write((ushort)0xFFFF); break; }
							string str = Convert.ToString(v, CultureInfo.InvariantCulture);
							// Text longer than 4000 characters is cut, unlike SQL Server, which
							// returns nvarchar(max) values whole.
							if (str.Length > 4000) str = str.Substring(0, 4000);
							byte[] b = Encoding.Unicode.GetBytes(str);
							w.Write((ushort)b.Length); w.Write(b);
							break;
					}
				}
			}
			w.Flush();
		}
	}
}
