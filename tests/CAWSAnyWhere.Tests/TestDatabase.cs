/*
 * Provides the database fixture and UI helpers the test classes use. xUnit creates one
 * TestDatabase for the "db" collection and runs no tests in parallel. All classes therefore share
 * one server process and its two tables, and each test clears and refills them with Load. Ui
 * reaches controls through reflection on their fields and keeps the message loop running while
 * forms load and draw.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAWSAnyWhereServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CAWSAnyWhere.Tests
{
	/// <summary>
	/// 在本机的空闲端口上启动 SQL Server 替身(db/caws.sql),并把程序的设置指向它。
	/// </summary>
	public class TestDatabase : IDisposable
	{
		private Process m_Server;
		public int Port;

		public TestDatabase()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the output folder to the one holding the solution, so the server and
			// script paths resolve.
			while (!File.Exists(Path.Combine(root, "CAWSAnyWhere.sln")))
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			// Binding to port 0 lets the system choose a free port. The probe is stopped so the
			// server process can take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			ProcessStartInfo psi = new ProcessStartInfo("dotnet",
				"\"" + Path.Combine(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" " + Port + " \"" + Path.Combine(root, "db/caws.sql") + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			m_Server = Process.Start(psi);
			// Waits for the server's first output line before any test connects.
			m_Server.StandardOutput.ReadLine();

			XServerParam.DBServer = "127.0.0.1";
			XServerParam.DBPort = Port.ToString();
			XServerParam.DBUserName = "sa";
			XServerParam.DBPassword = "caws";
			XServerParam.DBName = "caws";
			XServerParam.DBTableName = "tabtimedata";
		}

		/// <summary>
		/// 清空两张表,再执行给出的插入语句
		/// </summary>
		public void Load(params string[] statements)
		{
			using (SqlConnection conn = new SqlConnection("server=127.0.0.1," + Port + ";uid=sa;pwd=caws;database=caws"))
			{
				conn.Open();
				new SqlCommand("delete from tabtimedata", conn).ExecuteNonQuery();
				new SqlCommand("delete from tabstation", conn).ExecuteNonQuery();
				foreach (string s in statements)
					new SqlCommand(s, conn).ExecuteNonQuery();
			}
		}

		public static string Station(string id, string name, string group, double lon, double lat)
		{
			// Invariant culture keeps the decimal point in 108.90 whatever the machine's culture.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture,
				"insert into tabstation (区站号,站名,分组,经度,纬度) values ('{0}',N'{1}',N'{2}',{3},{4})", id, name, group, lon, lat);
		}

		/// <summary>
		/// 三个站:A 在西南角,B 在其北约20km,C 在其东约20km;10km 格距时网格为3×3
		/// </summary>
		public static string[] Stations()
		{
			return new string[] {
				Station("60331", "城关站", "城区", 108.90, 34.20),
				Station("60332", "北郊站", "城区", 108.90, 34.38),
				Station("60401", "东山站", "山区", 109.12, 34.20) };
		}

		public static string Hour(string id, string time, string columns, string values)
		{
			// Columns and values go into the SQL text unchanged, so values must follow the column
			// order and quote their own strings.
			return "insert into tabtimedata (区站号,日期时间," + columns + ") values ('" + id + "','" + time + "'," + values + ")";
		}

		public void Dispose()
		{
			try { m_Server.Kill(); } catch { }
		}
	}

	[CollectionDefinition("db")]
	public class DatabaseCollection : ICollectionFixture<TestDatabase>
	{
	}

	/// <summary>
	/// 操作窗体:读写私有字段、按按钮、等绘图线程结束。
	/// </summary>
	public static class Ui
	{
		public static T Field<T>(object form, string name)
		{
			// Looks up an instance field by name, public or not. A misspelled name makes GetField
			// return null and the call throw.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public static void Click(object form, string button)
		{
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// 按下"绘图",等绘图线程结束(无数据时线程可能不清 threadStat)
		/// </summary>
		public static void Draw(Form form)
		{
			Click(form, "button_Ok");
			// The thread is read after the click because the draw starts it. The loop gives up
			// after 60 seconds, and the final pump lets queued updates reach the controls.
			Thread thread = Field<Thread>(form, "threadStat");
			DateTime end = DateTime.Now.AddSeconds(60);
			Pump(100);
			while (thread != null && thread.IsAlive && DateTime.Now < end)
				Pump(50);
			Pump(200);
		}
	}
}
