/*
 * Calls XGlobal, ElementStatistic and WindRose directly, without forms, on rows loaded into the
 * shared test database. The grid steps and XGlobal.sqlConn are static, so the constructor and
 * Reset restore them around the tests that change them.
 */
using System;
using CAWSAnyWhereServer;
using Xunit;

namespace CAWSAnyWhere.Tests
{
	/// <summary>
	/// 各项工作所依赖的规则:网格、四舍五入、风向方位、雨量级别、连接串。
	/// </summary>
	[Collection("db")]
	public class RuleTests
	{
		private TestDatabase db;
		private static DateTime T = new DateTime(2026, 12, 10, 14, 0, 0);

		public RuleTests(TestDatabase database)
		{
			db = database;
			ElementsField.DZXParams.nResolution = new int[] { 10, 10, 10, 10 };
		}

		/// <summary>
		/// Puts the three station rows first so the given hourly rows load together with station
		/// positions in one call.
		/// </summary>
		private void LoadStations(params string[] rows)
		{
			string[] all = new string[rows.Length + 3];
			TestDatabase.Stations().CopyTo(all, 0);
			rows.CopyTo(all, 3);
			db.Load(all);
		}

		private static string[] Lines(string grid)
		{
			return grid.Replace("\r", "").TrimEnd('\n').Split('\n');
		}

		[Fact]
		public void GridSizeFollowsStepAndHoldsStationValuesAtTheirNodes()
		{
			LoadStations(TestDatabase.Hour("60331", "2026-12-10 14:00:00", "相对湿度", "60"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", "相对湿度", "70"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "相对湿度", "80"));
			// DSAA text has five header lines: the node counts, the x and y ranges, and the value
			// range 60 to 80. Then comes one line per row, south first. Stations about 20 km apart
			// give 3 nodes per side at 10 km.
			string[] grid = Lines(XGlobal.CreateGRDFile("H", T));
			Assert.Equal("DSAA", grid[0]);
			Assert.Equal("3 3", grid[1]);
			Assert.Equal("60 80", grid[4]);
			Assert.Equal(8, grid.Length);
			Assert.Equal(new string[] { "60", "70", "80" }, grid[5].Split(' '));   // 南行:A、两站之间、C
			Assert.Equal("70", grid[7].Split(' ')[0]);                             // 北行首点:B

			// Halving the step gives 5 nodes per side, so A and C sit at the ends of the south row
			// and B starts the fifth row.
			ElementsField.DZXParams.nResolution[2] = 5;
			grid = Lines(XGlobal.CreateGRDFile("H", T));
			Assert.Equal("5 5", grid[1]);
			Assert.Equal("60", grid[5].Split(' ')[0]);
			Assert.Equal("80", grid[5].Split(' ')[4]);
			Assert.Equal("70", grid[9].Split(' ')[0]);
		}

		[Fact]
		public void RainGridSumsWholeHoursOfTheRangeAndMeasuredGridIsZeroElsewhere()
		{
			LoadStations(TestDatabase.Hour("60331", "2026-12-10 13:00:00", "一小时雨量", "30"),
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", "一小时雨量", "12"),
				TestDatabase.Hour("60331", "2026-12-10 13:30:00", "一小时雨量", "5000"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", "一小时雨量", "0"),
				TestDatabase.Hour("60401", "2026-12-09 14:00:00", "一小时雨量", "700"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "一小时雨量", "300"));
			// Starting 23 hours back sums 13:00 and 14:00 for A, which gives 42. It skips 13:30
			// and the day before, and leaves every node that is not a station at 0.
			string[] r = Lines(XGlobal.CreateGRDFile("R", T.AddHours(-23), T));
			Assert.Equal(new string[] { "42 0 300", "0 0 0", "0 0 0" }, new string[] { r[5], r[6], r[7] });
			string[] s = Lines(XGlobal.CreateGRDFile("S", T.AddHours(-1), T));
			Assert.Equal("42", s[5].Split(' ')[0]);
			s = Lines(XGlobal.CreateGRDFile("S", T));
			Assert.Equal("12", s[5].Split(' ')[0]);
			Assert.Equal("", XGlobal.CreateGRDFile("S", T.AddHours(1)));
			Assert.Equal("", XGlobal.CreateGRDFile("T", T));
		}

		[Fact]
		public void RemovePointRoundsToOneDecimalWithCarry()
		{
			ElementStatistic es = new ElementStatistic();
			Assert.Equal("1.2", es.RemovePoint("1.24"));
			// Halves round up and a carry keeps the .0, as in 10.0. Negative values round on their
			// size, and a value with no point comes back unchanged.
			Assert.Equal("1.3", es.RemovePoint("1.25"));
			Assert.Equal("10.0", es.RemovePoint("9.96"));
			Assert.Equal("-10.0", es.RemovePoint("-9.96"));
			Assert.Equal("-2.3", es.RemovePoint("-2.34"));
			Assert.Equal("7", es.RemovePoint("7"));
		}

		/// <summary>
		/// Builds one record per direction, an hour apart from T, with 瞬时风速 20, plus a record of
		/// zeros at T-1h.
		/// </summary>
		private string[] Winds(params int[] directions)
		{
			string[] rows = new string[directions.Length + 1];
			for (int i = 0; i < directions.Length; i++)
				rows[i] = TestDatabase.Hour("60331", T.AddHours(i).ToString("yyyy-MM-dd HH:mm:ss"), "瞬时风速,瞬时风向,极大风速,极大风向,最大风速,最大风向", "20," + directions[i] + ",30,0,25,0");
			rows[directions.Length] = TestDatabase.Hour("60331", T.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), "瞬时风速,瞬时风向,极大风速,极大风向,最大风速,最大风向", "0,0,0,0,0,0");
			return rows;
		}

		[Fact]
		public void WindSectorsNorthAcrossZeroCalmAndNorthNorthWest()
		{
			ElementStatistic es = new ElementStatistic();
			string start = T.AddHours(-1).ToString(), end = T.AddHours(10).ToString();
			db.Load(Winds(360, 0, 11, 349, 12, 348));
			WindRose.WindRose rose = new WindRose.WindRose("60331", "城关站", T.AddHours(-1), T.AddHours(10), XServerParam.DBServer, XServerParam.DBPort, "sa", "caws", "caws", 1);
			rose.Statistic();
			// 360, 0, 11 and 349 all land in slot 0, so north reaches 11 on one side and 349 on
			// the other. 12 goes to slot 1, 348 to slot 15, and the zero-speed record to slot 16.
			Assert.Equal(4, rose.iVane[0]);
			Assert.Equal(1, rose.iVane[1]);
			Assert.Equal(1, rose.iVane[15]);
			Assert.Equal(1, rose.iVane[16]);
			Element[] e = es.GetWindStatistic("60331", start, end, XServerParam.DBServer, XServerParam.DBPort, "sa", "caws", "caws");
			Assert.Equal("N", e[6].ElementValue);
			Assert.Equal("4", e[7].ElementValue);
			Assert.Equal("1", e[28].ElementValue);

			db.Load(Winds(340, 330, 20));
			e = es.GetWindStatistic("60331", start, end, XServerParam.DBServer, XServerParam.DBPort, "sa", "caws", "caws");
			Assert.Equal("NNW", e[6].ElementValue);
			Assert.Equal("2", e[7].ElementValue);
		}

		[Fact]
		public void RainLevelBoundsOfTheDaySum()
		{
			db.Load(TestDatabase.Hour("1", "2026-12-10 14:00:00", "一小时雨量", "99"),
				TestDatabase.Hour("2", "2026-12-10 14:00:00", "一小时雨量", "100"),
				TestDatabase.Hour("3", "2026-12-10 13:00:00", "一小时雨量", "200"),
				TestDatabase.Hour("3", "2026-12-10 14:00:00", "一小时雨量", "49"),
				TestDatabase.Hour("4", "2026-12-10 14:00:00", "一小时雨量", "250"),
				TestDatabase.Hour("4", "2026-12-09 14:00:00", "一小时雨量", "900"));
			// A day sum goes to the first level whose upper bound it does not exceed. Sums 99,
			// 100, 249 (200+49) and 250 land in levels 1, 2, 2 and 3. Station 4's 900 from the day
			// before is outside the window.
			int[] levels = { -1, 99, 249, 499, 999, 2490, 10000000 };
			string[] count = new ElementStatistic().GetAllStationsRainLevelStatistic(levels, T,
				XServerParam.DBServer, XServerParam.DBPort, "sa", "caws", "caws", "'1','2','3','4'");
			Assert.Equal(new string[] { "1/4,25%", "2/4,50%", "1/4,25%", "0/4,0%", "0/4,0%", "0/4,0%" }, count);
		}

		[Fact]
		public void ConnectionWithAndWithoutPort()
		{
			try
			{
				// A port that does not answer gives false and leaves sqlConn null. A blank port
				// lets the server string carry its own ",port".
				Reset();
				Assert.False(ElementStatistic.Connect("127.0.0.1", "1", "sa", "caws", "caws"));
				Assert.Null(XGlobal.sqlConn);
				Assert.True(ElementStatistic.Connect("127.0.0.1", XServerParam.DBPort, "sa", "caws", "caws"));
				Reset();
				Assert.True(ElementStatistic.Connect("127.0.0.1," + XServerParam.DBPort, " ", "sa", "caws", "caws"));
			}
			finally
			{
				Reset();
			}
		}

		/// <summary>
		/// Closes and clears the shared connection, so each Connect starts with none and no later
		/// test inherits one.
		/// </summary>
		private static void Reset()
		{
			if (XGlobal.sqlConn != null)
				XGlobal.sqlConn.Close();
			XGlobal.sqlConn = null;
		}
	}
}
