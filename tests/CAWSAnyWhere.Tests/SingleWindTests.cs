/*
 * Exercises FormSingleWind on one station: drawing the wind rose with its direction counts and
 * wind extremes, and querying an item over a time range. Both tests open the form through
 * OpenWithStation. It loads hourly records around midnight, waits for the form's statistic object
 * and picks 城关站 from the 城区 group.
 */
using System;
using System.Windows.Forms;
using CAWSAnyWhereServer;
using Xunit;

namespace CAWSAnyWhere.Tests
{
	/// <summary>
	/// 单站风玫瑰图窗体:开始绘图与要查询的项目。
	/// </summary>
	[Collection("db")]
	public class SingleWindTests
	{
		private TestDatabase db;
		private const string Columns = "瞬时风速,瞬时风向,极大风速,极大风向,极大风速对应时间,最大风速,最大风向,最大风速对应时间,一小时雨量";

		public SingleWindTests(TestDatabase database)
		{
			db = database;
		}

		private FormSingleWind OpenWithStation()
		{
			db.Load(TestDatabase.Station("60331", "城关站", "城区", 108.90, 34.20),
				TestDatabase.Station("60401", "东山站", "山区", 109.12, 34.20),
				TestDatabase.Hour("60331", "2026-12-09 21:00:00", Columns, "30,350,120,340,'2048',80,350,'2050',10"),
				TestDatabase.Hour("60331", "2026-12-09 22:00:00", Columns, "30,5,50,10,'2130',40,10,'2140',20"),
				TestDatabase.Hour("60331", "2026-12-09 23:00:00", Columns, "20,340,30,340,'2210',20,340,'2220',0"),
				TestDatabase.Hour("60331", "2026-12-10 00:00:00", Columns, "0,0,10,0,'2310',0,0,'2320',0"),
				TestDatabase.Hour("60331", "2026-12-10 01:00:00", Columns, "25,90,150,95,'0035',60,90,'0040',30"),
				TestDatabase.Hour("60331", "2026-12-10 01:30:00", Columns, "99,180,999,180,'0120',999,180,'0125',999"));
			FormSingleWind form = new FormSingleWind(XClientsListGroups.LoadFromDatabase(), null, null);
			form.Show();
			DateTime end = DateTime.Now.AddSeconds(20);
			while (Ui.Field<ElementStatistic>(form, "es") == null && DateTime.Now < end)
				Ui.Pump(50);   // 载入后一秒,计时器建立统计对象
			// Only 城关站 belongs to 城区, so the station list holds one name.
			Ui.Field<ComboBox>(form, "comboBox_Catlog").SelectedItem = "城区";
			ComboBox stations = Ui.Field<ComboBox>(form, "cmb_StaList");
			Assert.Equal(new object[] { "城关站" }, new System.Collections.ArrayList(stations.Items).ToArray());
			stations.SelectedIndex = 0;
			return form;
		}

		[Fact]
		public void DrawingShowsRoseCountsAndWindStatistics()
		{
			FormSingleWind form = OpenWithStation();
			try
			{
				// The range from 21:00 the evening before to 20:00 takes in all five whole-hour
				// records.
				Ui.Field<DateTimePicker>(form, "dtp_sd1").Value = new DateTime(2026, 12, 10, 20, 0, 0);
				Ui.Field<DateTimePicker>(form, "dtp_sd").Value = new DateTime(2026, 12, 9, 21, 0, 0);
				Ui.Click(form, "button_DrawWindRose");
				Ui.Pump(200);
				Assert.Equal("绘制完成", Ui.Field<Label>(form, "label_Status").Text);
				// The 00:00 record has direction 0 but speed 0, so it counts as calm, not north.
				int[] vane = form.windRose1.iVane;
				Assert.Equal(2, vane[0]);    // N:350、5
				Assert.Equal(1, vane[4]);    // E:90
				Assert.Equal(1, vane[15]);   // NNW:340
				Assert.Equal(1, vane[16]);   // 静风
				Assert.Equal(5, Sum(vane));  // 01:30 非整点不计
				Assert.Equal("N", Ui.Field<TextBox>(form, "txtMostVane").Text);
				Assert.Equal("2", Ui.Field<TextBox>(form, "txtMostVaneTimes").Text);
				// The 极大风速 maximum is the 01:00 record's 150 at 95, dated from that record. The
				// 最大风速 maximum is 80 at 350 from 21:00 the evening before.
				Assert.Equal("15", Ui.Field<TextBox>(form, "txtMaximumWindSpeed").Text);
				Assert.Equal("95", Ui.Field<TextBox>(form, "txtMaximumVane").Text);
				Assert.Equal(new DateTime(2026, 12, 10).ToShortDateString() + " 0035", Ui.Field<TextBox>(form, "txtMaximumWindSpeedDate").Text);
				Assert.Equal("8", Ui.Field<TextBox>(form, "txtMaxWindSpeed").Text);
				Assert.Equal("350", Ui.Field<TextBox>(form, "txtMaxVane").Text);
				Assert.Equal(new DateTime(2026, 12, 9).ToShortDateString() + " 2050", Ui.Field<TextBox>(form, "txtMaxWindSpeedDate").Text);
				Assert.Equal("C", Ui.Field<TextBox>(form, "txtSleepVane").Text);
				Assert.Equal("1", Ui.Field<TextBox>(form, "txtSleepVaneItems").Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void QueryItemShowsAverageMaximumMinimumAndSum()
		{
			FormSingleWind form = OpenWithStation();
			try
			{
				Ui.Field<DateTimePicker>(form, "dateTimeEnd").Value = new DateTime(2026, 12, 10, 20, 0, 0);
				Ui.Field<DateTimePicker>(form, "dateTimeStart").Value = new DateTime(2026, 12, 9, 0, 0, 0);
				// Choosing an item computes at once, with no button. Rain 10,20,0,0,30 over five
				// whole hours gives the sum 60 as 6, the average 12 as 1.2, maximum 3 and minimum
				// 0.
				Ui.Field<ComboBox>(form, "cbItems").SelectedIndex = 1;   // 雨量
				Assert.Equal("1.2", Ui.Field<TextBox>(form, "txtAvgItem").Text);
				Assert.Equal("3", Ui.Field<TextBox>(form, "txtMaxItem").Text);
				Assert.Equal("0", Ui.Field<TextBox>(form, "txtMinItem").Text);
				Assert.Equal("6", Ui.Field<TextBox>(form, "txtSumItem").Text);
				Assert.True(Ui.Field<TextBox>(form, "txtSumItem").Visible);
			}
			finally
			{
				form.Close();
			}
		}

		private static int Sum(int[] values)
		{
			int sum = 0;
			foreach (int v in values)
				sum += v;
			return sum;
		}
	}
}
