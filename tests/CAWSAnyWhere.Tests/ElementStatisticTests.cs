/*
 * Checks ElementStatistic's single-station, all-station and station-list queries against rows
 * loaded into the shared test database. Each test first clears both tables through
 * TestDatabase.Load. It then calls the queries with the connection settings the fixture put in
 * XServerParam and compares fixed slots of the returned arrays. Values are stored in tenths, so
 * the asserts expect a stored 12 back as "1.2" and 9040 as "904".
 */
using System;
using System.Data;
using CAWSAnyWhereServer;
using Xunit;

namespace CAWSAnyWhere.Tests
{
	/// <summary>
	/// ElementStatistic 的其他公开调用:单站统计、全站统计、站号列表。
	/// </summary>
	[Collection("db")]
	public class ElementStatisticTests
	{
		private TestDatabase db;
		private ElementStatistic es = new ElementStatistic();
		private string server, port, user = "sa", password = "caws", database = "caws";
		private const string Columns = "一小时雨量,空气温度,最高气温,最高气温出现时间,最低气温,最低气温出现时间,最小湿度,最小湿度出现时间,本站气压,最高气压,最低气压";

		public ElementStatisticTests(TestDatabase database)
		{
			db = database;
			server = XServerParam.DBServer;
			port = XServerParam.DBPort;
		}

		/// <summary>
		/// Inserts one hour of station 60331. The values must follow the eleven Columns in order,
		/// and times such as '0750' need their own quotes because the text goes into SQL unchanged.
		/// </summary>
		private static string Row(string time, string values)
		{
			return TestDatabase.Hour("60331", time, Columns, values);
		}

		[Fact]
		public void SingleStationStatistics()
		{
			db.Load(Row("2026-12-10 08:00:00", "5,50,60,'0750',40,'0710',85,'0730',9000,9010,8990"),
				Row("2026-12-10 12:00:00", "0,90,95,'1150',80,'1110',75,'1130',9020,9030,9010"),
				Row("2026-12-10 14:00:00", "12,150,160,'1350',140,'1320',55,'1340',9035,9040,9025"),
				Row("2026-12-10 15:00:00", "8,100,110,'1450',90,'1430',62,'1410',9030,9038,9028"),
				Row("2026-12-10 16:00:00", "10,95,105,'1550',85,'1530',68,'1510',9028,9031,9020"),
				Row("2026-12-10 18:00:00", "20,80,90,'1750',75,'1730',72,'1710',9026,9029,9021"),
				Row("2026-12-11 01:00:00", "40,60,70,'0050',55,'0030',80,'0010',9022,9025,9020"));

			// The windows run forward from 14:00. Three hours sum 12+8+10=30. Twelve hours add 20
			// and the 01:00 record's 40, giving 90. The day from 09:00 the day before holds only
			// the 08:00 value 5. The one from 21:00 sums 5+0+12+8+10+20=55.
			Element[] rain = es.GetRainStatistic("60331", "2026-12-10 14:00:00", server, port, user, password, database);
			Assert.Equal("1.2", rain[0].ElementValue);    // 一小时
			Assert.Equal("3", rain[1].ElementValue);      // 三小时
			Assert.Equal("9", rain[3].ElementValue);      // 十二小时
			Assert.Equal("0.5", rain[4].ElementValue);    // 前日09时至08时
			Assert.Equal("5.5", rain[5].ElementValue);    // 前日21时至20时

			// From 14:00 to 01:00 the air temperatures 150,100,95,80,60 average 97, which shows as
			// 9.7. Each extreme carries the date of its own record, so the minimum 55, from the
			// 01:00 row, shows the next day.
			Element[] t = es.GetTemperatureStatistic("60331", "2026-12-10 14:00:00", server, port, user, password, database);
			Assert.Equal("9.7", t[14].ElementValue);
			Assert.Equal("16", t[15].ElementValue);
			Assert.Equal(new DateTime(2026, 12, 10).ToShortDateString() + " 1350", t[16].ElementValue);
			Assert.Equal("5.5", t[17].ElementValue);
			Assert.Equal(new DateTime(2026, 12, 11).ToShortDateString() + " 0030", t[18].ElementValue);

			Element[] h = es.GetHumidityStatistic("60331", "2026-12-10 14:00:00", server, port, user, password, database);
			Assert.Equal("55", h[19].ElementValue);
			Assert.Equal(new DateTime(2026, 12, 10).ToShortDateString() + " 1340", h[20].ElementValue);

			// Pressure extremes from 14:00 to 16:00 are 9040 and 9020. The 16:00 station pressure
			// 9028 minus 9035 at 14:00 is -7, shown as -0.7.
			Element[] p = es.GetAirPressureStatistic("60331", "2026-12-10 14:00:00", "2026-12-10 16:00:00", server, port, user, password, database);
			Assert.Equal("904", p[21].ElementValue);
			Assert.Equal("902", p[23].ElementValue);
			Assert.Equal("-0.7", p[25].ElementValue);     // 16时比14时
			Assert.Equal("－", p[26].ElementValue);       // 11时没有记录

			string[] history = es.GetHistoryStatistic("60331", "最高气温", "最低气温", "最高气温出现时间", "最低气温出现时间",
				"2026-12-10 00:00:00", "2026-12-10 23:00:00", server, port, user, password, database);
			Assert.Equal(new string[] { "5.5", "16", "2026-12-10 1350", "4", "2026-12-10 0710" }, history);
		}

		[Fact]
		public void AllStationStatistics()
		{
			string c = "一小时雨量,十分风速,最大风速,本站气压,最高气压,最低气压";
			// The 14:30 record holds extreme values in every column, and none of the asserts below
			// picks it up, so only whole-hour records count.
			db.Load(TestDatabase.Hour("60331", "2026-12-10 13:00:00", c, "30,10,10,9030,9030,9030"),
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", c, "12,30,80,9035,9040,9025"),
				TestDatabase.Hour("60331", "2026-12-10 14:30:00", c, "5000,300,900,9999,9999,1"),
				TestDatabase.Hour("60332", "2026-12-10 14:00:00", c, "0,20,125,9090,9100,9080"),
				TestDatabase.Hour("60401", "2026-12-10 10:00:00", c, "200,5,5,8800,8800,8800"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", c, "300,0,60,8790,8795,8780"));
			string ids = "'60331','60332','60401'";

			// At 14:00 the highest 最高气压 is 60332's 9100 and the lowest 最低气压 is 60401's 8780.
			// Leaving 60401 out of the list makes 60331's 9025 the lowest.
			AllStationElement[] a = es.GetAllStationsAirPressureStatistic("2026-12-10 14:00:00", server, port, user, password, database, ids);
			Assert.Equal("910", a[6].ElementValue);
			Assert.Equal("60332", a[7].ElementValue);
			Assert.Equal("878", a[8].ElementValue);
			Assert.Equal("60401", a[9].ElementValue);
			a = es.GetAllStationsAirPressureStatistic("2026-12-10 14:00:00", server, port, user, password, database, "'60331','60332'");
			Assert.Equal("902.5", a[8].ElementValue);
			Assert.Equal("60331", a[9].ElementValue);

			a = es.GetAllStationsRainStatistic("2026-12-10 14:00:00", server, port, user, password, database);
			Assert.Equal("30", a[10].ElementValue);
			Assert.Equal("60401", a[11].ElementValue);

			// The largest single hour of the day is 60401's 300. Its day sum is 200+300=500,
			// against 42 for 60331.
			a = es.GetAllStationsMaxRainMaxStatistic("2026-12-10 00:00:00", "2026-12-10 23:00:00", server, port, user, password, database);
			Assert.Equal("30", a[12].ElementValue);
			Assert.Equal("60401", a[13].ElementValue);

			a = es.GetAllStationsSumRainMaxStatistic("2026-12-10 00:00:00", "2026-12-10 23:00:00", server, port, user, password, database);
			Assert.Equal("50", a[14].ElementValue);
			Assert.Equal("60401", a[15].ElementValue);

			a = es.GetAllStationsWindStatistic("2026-12-10 14:00:00", server, port, user, password, database);
			Assert.Equal("12.5", a[16].ElementValue);
			Assert.Equal("60332", a[17].ElementValue);

			// The 十分风速 values are 0, 20 and 30. Each goes to the first level whose upper bound it
			// does not exceed: 0 to the first, 20 and 30 to the third. Two of three shows as 66%,
			// so the percentage is cut, not rounded.
			int[] levels = { -1, 2, 15, 33, 54, 79, 107, 138, 171, 207, 244, 284, 326, 10000 };
			string[] wind = es.GetAllStationsWindLevelStatistic(levels, "2026-12-10 14:00:00", "2026-12-10 14:00:00", server, port, user, password, database);
			Assert.Equal("1-33%", wind[0]);
			Assert.Equal("0-0%", wind[1]);
			Assert.Equal("2-66%", wind[2]);
		}

		[Fact]
		public void StationListIsEveryStationOnceDescending()
		{
			db.Load(TestDatabase.Hour("60331", "2026-12-10 13:00:00", "一小时雨量", "1"),
				TestDatabase.Hour("60331", "2026-12-10 14:00:00", "一小时雨量", "2"),
				TestDatabase.Hour("60401", "2026-12-10 14:00:00", "一小时雨量", "3"));
			// Only tabtimedata rows are loaded, so the list comes from the data table. Three
			// records give two station numbers, largest first.
			DataTable table = es.GetStations(server, port, user, password, database);
			Assert.Equal(2, table.Rows.Count);
			Assert.Equal("60401", table.Rows[0][0]);
			Assert.Equal("60331", table.Rows[1][0]);
		}
	}
}
