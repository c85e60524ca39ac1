/*
 * Draws a 3D humidity surface for all stations at one chosen hour, and runs a date-range statistic
 * for a single station's data. Clicking the draw button shows an animation panel over the chart,
 * then RunTheThread starts a worker thread. That worker only marshals DrawAllHumidity back onto
 * the form thread. DrawAllHumidity parses the grid text from XGlobal.CreateGRDFile into
 * TempOpernElement, fills surface1, labels the axes, and then queries the minimum humidity. The
 * members share dt (the selected hour), bThreadAbort, threadStat and surface1, which is null after
 * a failed draw. ResetButtons ends every draw by clearing threadStat and re-enabling the draw
 * button.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using PlayFlash;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// Form for all-station humidity analysis, built on the shared FormCAWSAWSBase.
	/// </summary>
	public class FormAllHumidity : FormCAWSAWSBase
	{
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.Label labStart;
		private System.Windows.Forms.DateTimePicker dateTimeStart;
		private System.Windows.Forms.GroupBox groupBox1;
		private Steema.TeeChart.TChart tChart1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.HScrollBar hsbDay;
		private System.Windows.Forms.DateTimePicker dtp_sd;
		private System.Windows.Forms.Button button1_Temperature;
		private System.Windows.Forms.GroupBox groupBox3;
		private Steema.TeeChart.Tools.Rotate rotate1;
		private System.Timers.Timer timerDraw;

		/// <summary>
		/// Hour currently selected for drawing. The picker handler, Go and the day buttons keep it
		/// in step with dtp_sd, and DrawAllHumidity passes it to CreateGRDFile.
		/// </summary>
		DateTime dt;
		ElementStatistic es = null;
		Thread threadStat = null;
		/// <summary>
		/// Holds the header and value grid parsed in the most recent DrawAllHumidity call.
		/// </summary>
		OpernElement TempOpernElement;

		/// <summary>
		/// Database connection values, read and trimmed once when the form is constructed. They are
		/// passed to every ElementStatistic query.
		/// </summary>
		string strServerName = XServerParam.DBServer.Trim();
		string strtabname =  XServerParam.DBTableName.Trim();
		string strPort = XServerParam.DBPort.Trim();
		string strUserName = XServerParam.DBUserName.Trim();
		string strPassword = XServerParam.DBPassword.Trim();
		string strDataBase = XServerParam.DBName.Trim();
		private System.Windows.Forms.RadioButton radioButton_Ping;
		private System.Windows.Forms.RadioButton radioButton_Fu;
		private System.Windows.Forms.RadioButton radioButton_Ce;
		private System.Windows.Forms.ComboBox comboBox_List;
		private Steema.TeeChart.Styles.Surface surface1;
		private System.Windows.Forms.CheckBox checkBox_Wall;
		/// <summary>
		/// Replaced by the result of GetAllStationsHumidityStatistic. Only indexes 4 and 5 are
		/// read, as the minimum value and the comma-separated station IDs.
		/// </summary>
		private AllStationElement[] m_AllElement = new AllStationElement[18];
		/// <summary>
		/// Hour of dt after the last Go call. Go uses it to decide which day scrollbar values 0 to
		/// 3 fall on.
		/// </summary>
		private int iHour;
		private System.Windows.Forms.Button button_Next;
		private System.Windows.Forms.Button button_Before;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.ComboBox cbMinHumidityStations;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMinHumidity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textStaName1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label_Status;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.Button btnStartConditionStatistic;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ListView lstViewSixElementsResult;
		private XClientsListGroups clg;
		private PlayFlashCtrl flash;
		private ShowImageCtrl.ShowImageCtrl imageCtrl;
		private System.Windows.Forms.Panel panelShow;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_DataAssi;

		/// <summary>
		/// Set by RunTheThread when a draw is already running, and by Closing. Every loop in
		/// DrawAllHumidity checks it, and button_Ok_Click clears it.
		/// </summary>
		bool bThreadAbort = false;
		private System.Windows.Forms.RadioButton radioButton_Normal;
		private System.ComponentModel.Container components = null;

		public FormAllHumidity(XClientsListGroups ClientsGroups, Control ctl)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			

			// Removes a COM class registration subtree under HKEY_CLASSES_ROOT. Any exception,
			// such as a missing key, is swallowed so construction continues.
			try
			{
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(@"\CLSID\{ED6227D7-889F-483E-AEF4-C090D24BFEE1}");
			}
			catch
			{

			}
			XGlobal.SetAllBackground(this, this.BackgroundImage);

			clg = ClientsGroups;
			// Covers the screen area of the given control. This works because the designer sets
			// StartPosition to Manual.
			if (ctl != null)
				Bounds = new Rectangle( ctl.PointToScreen(new Point(0, 0)), ctl.Size);

			// The chart starts flat with rotation off, and the surface stays hidden until a draw
			// succeeds.
			tChart1.Aspect.Orthogonal = true;
			rotate1.Active = false;
			surface1.Visible = false;
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Three settings matter to the logic: hsbDay runs from -1 to 28 so Go can
		/// wrap out-of-range values, progressBar1 has a maximum of 24, and timerDraw fires once
		/// after 500 ms on the form thread.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllHumidity));
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.btnStartConditionStatistic = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.lstViewSixElementsResult = new System.Windows.Forms.ListView();
			this.label10 = new System.Windows.Forms.Label();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.labStart = new System.Windows.Forms.Label();
			this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tChart1 = new Steema.TeeChart.TChart();
			this.surface1 = new Steema.TeeChart.Styles.Surface();
			this.rotate1 = new Steema.TeeChart.Tools.Rotate();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_DataAssi = new System.Windows.Forms.ComboBox();
			this.comboBox_List = new System.Windows.Forms.ComboBox();
			this.button_Ok = new System.Windows.Forms.Button();
			this.checkBox_Wall = new System.Windows.Forms.CheckBox();
			this.radioButton_Ce = new System.Windows.Forms.RadioButton();
			this.radioButton_Fu = new System.Windows.Forms.RadioButton();
			this.radioButton_Ping = new System.Windows.Forms.RadioButton();
			this.hsbDay = new System.Windows.Forms.HScrollBar();
			this.dtp_sd = new System.Windows.Forms.DateTimePicker();
			this.button1_Temperature = new System.Windows.Forms.Button();
			this.button_Next = new System.Windows.Forms.Button();
			this.button_Before = new System.Windows.Forms.Button();
			this.radioButton_Normal = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textStaName1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbMinHumidityStations = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMinHumidity = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.timerDraw = new System.Timers.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label_Status = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerDraw)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox4.BackgroundImage")));
			this.groupBox4.Controls.Add(this.progressBar2);
			this.groupBox4.Controls.Add(this.btnStartConditionStatistic);
			this.groupBox4.Controls.Add(this.groupBox5);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.dateTimeEnd);
			this.groupBox4.Controls.Add(this.labStart);
			this.groupBox4.Controls.Add(this.dateTimeStart);
			this.groupBox4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox4.Location = new System.Drawing.Point(536, 440);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(468, 128);
			this.groupBox4.TabIndex = 24;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "单站数据条件统计";
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(200, 12);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(264, 20);
			this.progressBar2.Step = 1;
			this.progressBar2.TabIndex = 29;
			// 
			// btnStartConditionStatistic
			// 
			this.btnStartConditionStatistic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnStartConditionStatistic.Location = new System.Drawing.Point(128, 10);
			this.btnStartConditionStatistic.Name = "btnStartConditionStatistic";
			this.btnStartConditionStatistic.Size = new System.Drawing.Size(64, 24);
			this.btnStartConditionStatistic.TabIndex = 28;
			this.btnStartConditionStatistic.Text = "开始统计";
			this.btnStartConditionStatistic.Click += new System.EventHandler(this.btnStartConditionStatistic_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.lstViewSixElementsResult);
			this.groupBox5.Location = new System.Drawing.Point(128, 32);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(338, 94);
			this.groupBox5.TabIndex = 27;
			this.groupBox5.TabStop = false;
			// 
			// lstViewSixElementsResult
			// 
			this.lstViewSixElementsResult.Location = new System.Drawing.Point(3, 8);
			this.lstViewSixElementsResult.Name = "lstViewSixElementsResult";
			this.lstViewSixElementsResult.Size = new System.Drawing.Size(332, 82);
			this.lstViewSixElementsResult.TabIndex = 1;
			this.lstViewSixElementsResult.UseCompatibleStateImageBehavior = false;
			this.lstViewSixElementsResult.View = System.Windows.Forms.View.Details;
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(8, 64);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 24);
			this.label10.TabIndex = 20;
			this.label10.Text = "请选择结束时间:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "yyyy年M月d日";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(8, 88);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.ShowUpDown = true;
			this.dateTimeEnd.Size = new System.Drawing.Size(112, 21);
			this.dateTimeEnd.TabIndex = 19;
			this.dateTimeEnd.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
			// 
			// labStart
			// 
			this.labStart.ForeColor = System.Drawing.Color.Black;
			this.labStart.Location = new System.Drawing.Point(8, 16);
			this.labStart.Name = "labStart";
			this.labStart.Size = new System.Drawing.Size(104, 24);
			this.labStart.TabIndex = 18;
			this.labStart.Text = "请选择开始时间:";
			this.labStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimeStart
			// 
			this.dateTimeStart.CustomFormat = "yyyy年M月d日";
			this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeStart.Location = new System.Drawing.Point(8, 40);
			this.dateTimeStart.Name = "dateTimeStart";
			this.dateTimeStart.ShowUpDown = true;
			this.dateTimeStart.Size = new System.Drawing.Size(112, 21);
			this.dateTimeStart.TabIndex = 17;
			this.dateTimeStart.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
			// 
			// groupBox1
			// 
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.tChart1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox1.Location = new System.Drawing.Point(0, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1028, 392);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "全站湿度曲面分析图";
			// 
			// tChart1
			// 
			this.tChart1.Aspect.Chart3DPercent = 50;
			this.tChart1.Aspect.ColorPaletteIndex = -1;
			this.tChart1.Aspect.Elevation = 317;
			this.tChart1.Aspect.Rotation = 360;
			this.tChart1.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			this.tChart1.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.tChart1.Aspect.ThemeIndex = 3;
			this.tChart1.Axes.Bottom.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Bottom.Ticks.Length = 2;
			this.tChart1.Axes.Depth.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Depth.Ticks.Length = 2;
			this.tChart1.Axes.Depth.Visible = true;
			this.tChart1.Axes.Left.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Left.Ticks.Length = 2;
			this.tChart1.Axes.Right.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Right.Ticks.Length = 2;
			this.tChart1.Axes.Right.Visible = false;
			this.tChart1.Axes.Top.Grid.Color = System.Drawing.Color.Gray;
			this.tChart1.Axes.Top.Ticks.Length = 2;
			this.tChart1.Axes.Top.Visible = false;
			this.tChart1.BackColor = System.Drawing.Color.Transparent;
			this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tChart1.Header.Lines = new string[] {
														 "TeeChart"};
			this.tChart1.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
			this.tChart1.Legend.Gradient.EndColor = System.Drawing.Color.Yellow;
			this.tChart1.Legend.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tChart1.Legend.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tChart1.Legend.Gradient.UseMiddle = true;
			this.tChart1.Legend.Gradient.Visible = true;
			this.tChart1.Legend.FontSeriesColor = true;
			this.tChart1.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
			this.tChart1.Legend.Shadow.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tChart1.Legend.Symbol.DefaultPen = false;
			this.tChart1.Legend.Symbol.Visible = false;
			this.tChart1.Legend.Symbol.Width = 0;
			this.tChart1.Legend.Visible = false;
			this.tChart1.Location = new System.Drawing.Point(8, 16);
			this.tChart1.Name = "tChart1";
			this.tChart1.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
			this.tChart1.Panel.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.tChart1.Panel.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
			this.tChart1.Panel.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(177)), ((System.Byte)(177)));
			this.tChart1.Panel.Gradient.MiddleColor = System.Drawing.Color.Empty;
			this.tChart1.Panel.Gradient.StartColor = System.Drawing.Color.White;
			this.tChart1.Panel.Gradient.Visible = true;
			this.tChart1.Panel.Pen.Color = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(122)), ((System.Byte)(41)));
			this.tChart1.Panel.Pen.Visible = true;
			this.tChart1.Panel.Pen.Width = 7;
			this.tChart1.Panel.Shadow.Brush.Color = System.Drawing.Color.Black;
			this.tChart1.Panel.Shadow.Height = 0;
			this.tChart1.Panel.Shadow.Visible = true;
			this.tChart1.Panel.Shadow.Width = 0;
			this.tChart1.Series.AddRange(new Steema.TeeChart.Styles.Series[] {
																				 this.surface1});
			this.tChart1.Size = new System.Drawing.Size(984, 368);
			this.tChart1.TabIndex = 0;
			this.tChart1.Tools.AddRange(new Steema.TeeChart.Tools.Tool[] {
																			 this.rotate1});
			this.tChart1.Walls.Back.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.tChart1.Walls.Back.Gradient.MiddleColor = System.Drawing.Color.Empty;
			this.tChart1.Walls.Back.Gradient.StartColor = System.Drawing.Color.White;
			this.tChart1.Walls.Back.Gradient.Visible = true;
			this.tChart1.Walls.Back.Transparent = false;
			this.tChart1.Walls.Bottom.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(254)), ((System.Byte)(253)));
			this.tChart1.Walls.Bottom.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(47)), ((System.Byte)(133)), ((System.Byte)(253)));
			this.tChart1.Walls.Bottom.Gradient.Visible = true;
			this.tChart1.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(229)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.tChart1.Walls.Left.Gradient.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(209)), ((System.Byte)(252)));
			this.tChart1.Walls.Left.Gradient.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.tChart1.Walls.Left.Gradient.Transparency = 10;
			this.tChart1.Walls.Left.Gradient.Visible = true;
			this.tChart1.Walls.Right.Brush.Color = System.Drawing.Color.Silver;
			this.surface1.Brush.Color = System.Drawing.Color.Red;
			this.surface1.PaletteMin = 0;
			this.surface1.PaletteStep = 0;
			this.surface1.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.surface1.Title = "surface1";
			this.surface1.XValues.DataMember = "X";
			this.surface1.YValues.DataMember = "Y";
			this.surface1.ZValues.DataMember = "Z";
			// 
			// groupBox2
			// 
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.comboBox_DataAssi);
			this.groupBox2.Controls.Add(this.comboBox_List);
			this.groupBox2.Controls.Add(this.button_Ok);
			this.groupBox2.Controls.Add(this.checkBox_Wall);
			this.groupBox2.Controls.Add(this.radioButton_Ce);
			this.groupBox2.Controls.Add(this.radioButton_Fu);
			this.groupBox2.Controls.Add(this.radioButton_Ping);
			this.groupBox2.Controls.Add(this.hsbDay);
			this.groupBox2.Controls.Add(this.dtp_sd);
			this.groupBox2.Controls.Add(this.button1_Temperature);
			this.groupBox2.Controls.Add(this.button_Next);
			this.groupBox2.Controls.Add(this.button_Before);
			this.groupBox2.Controls.Add(this.radioButton_Normal);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(1028, 48);
			this.groupBox2.TabIndex = 22;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "全站曲面分析条件";
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(920, 18);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 39;
			this.label7.Text = "km同化数据";
			// 
			// comboBox_DataAssi
			// 
			this.comboBox_DataAssi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DataAssi.Items.AddRange(new object[] {
																   "5",
																   "10",
																   "15",
																   "20",
																   "25",
																   "30"});
			this.comboBox_DataAssi.Location = new System.Drawing.Point(872, 16);
			this.comboBox_DataAssi.Name = "comboBox_DataAssi";
			this.comboBox_DataAssi.Size = new System.Drawing.Size(48, 20);
			this.comboBox_DataAssi.TabIndex = 38;
			this.comboBox_DataAssi.SelectedIndexChanged += new System.EventHandler(this.comboBox_DataAssi_SelectedIndexChanged);
			// 
			// comboBox_List
			// 
			this.comboBox_List.Items.AddRange(new object[] {
															   "曲面图",
															   "柔和曲面图",
															   "曲线图",
															   "点阵图"});
			this.comboBox_List.Location = new System.Drawing.Point(784, 16);
			this.comboBox_List.Name = "comboBox_List";
			this.comboBox_List.Size = new System.Drawing.Size(80, 20);
			this.comboBox_List.TabIndex = 26;
			this.comboBox_List.Text = "曲面图";
			this.comboBox_List.SelectedIndexChanged += new System.EventHandler(this.comboBox_List_SelectedIndexChanged);
			// 
			// button_Ok
			// 
			this.button_Ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Ok.Location = new System.Drawing.Point(392, 16);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(56, 24);
			this.button_Ok.TabIndex = 31;
			this.button_Ok.Text = "绘图";
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// checkBox_Wall
			// 
			this.checkBox_Wall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox_Wall.ForeColor = System.Drawing.Color.Black;
			this.checkBox_Wall.Location = new System.Drawing.Point(728, 16);
			this.checkBox_Wall.Name = "checkBox_Wall";
			this.checkBox_Wall.Size = new System.Drawing.Size(64, 24);
			this.checkBox_Wall.TabIndex = 27;
			this.checkBox_Wall.Text = "背景墙";
			this.checkBox_Wall.CheckedChanged += new System.EventHandler(this.checkBox_Wall_CheckedChanged);
			// 
			// radioButton_Ce
			// 
			this.radioButton_Ce.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Ce.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Ce.Location = new System.Drawing.Point(672, 16);
			this.radioButton_Ce.Name = "radioButton_Ce";
			this.radioButton_Ce.Size = new System.Drawing.Size(64, 24);
			this.radioButton_Ce.TabIndex = 25;
			this.radioButton_Ce.Text = "侧视图";
			this.radioButton_Ce.CheckedChanged += new System.EventHandler(this.radioButton_Ce_CheckedChanged);
			// 
			// radioButton_Fu
			// 
			this.radioButton_Fu.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Fu.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Fu.Location = new System.Drawing.Point(616, 16);
			this.radioButton_Fu.Name = "radioButton_Fu";
			this.radioButton_Fu.Size = new System.Drawing.Size(64, 24);
			this.radioButton_Fu.TabIndex = 24;
			this.radioButton_Fu.Text = "俯视图";
			this.radioButton_Fu.CheckedChanged += new System.EventHandler(this.radioButton_Fu_CheckedChanged);
			// 
			// radioButton_Ping
			// 
			this.radioButton_Ping.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Ping.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Ping.Location = new System.Drawing.Point(560, 16);
			this.radioButton_Ping.Name = "radioButton_Ping";
			this.radioButton_Ping.Size = new System.Drawing.Size(64, 24);
			this.radioButton_Ping.TabIndex = 23;
			this.radioButton_Ping.Text = "平视图";
			this.radioButton_Ping.CheckedChanged += new System.EventHandler(this.radioButton_Ping_CheckedChanged);
			// 
			// hsbDay
			// 
			this.hsbDay.LargeChange = 5;
			this.hsbDay.Location = new System.Drawing.Point(176, 19);
			this.hsbDay.Maximum = 28;
			this.hsbDay.Minimum = -1;
			this.hsbDay.Name = "hsbDay";
			this.hsbDay.Size = new System.Drawing.Size(192, 16);
			this.hsbDay.TabIndex = 20;
			this.hsbDay.Value = 1;
			this.hsbDay.ValueChanged += new System.EventHandler(this.hsbDateTime_ValueChanged);
			// 
			// dtp_sd
			// 
			this.dtp_sd.CustomFormat = "yyyy年MM月dd日 HH时";
			this.dtp_sd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_sd.Location = new System.Drawing.Point(8, 16);
			this.dtp_sd.Name = "dtp_sd";
			this.dtp_sd.ShowUpDown = true;
			this.dtp_sd.Size = new System.Drawing.Size(136, 21);
			this.dtp_sd.TabIndex = 16;
			this.dtp_sd.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
			this.dtp_sd.ValueChanged += new System.EventHandler(this.dtp_sd_ValueChanged);
			// 
			// button1_Temperature
			// 
			this.button1_Temperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1_Temperature.Image = ((System.Drawing.Image)(resources.GetObject("button1_Temperature.Image")));
			this.button1_Temperature.Location = new System.Drawing.Point(928, 16);
			this.button1_Temperature.Name = "button1_Temperature";
			this.button1_Temperature.Size = new System.Drawing.Size(64, 24);
			this.button1_Temperature.TabIndex = 2;
			this.button1_Temperature.Text = "打印图片";
			this.button1_Temperature.Visible = false;
			// 
			// button_Next
			// 
			this.button_Next.Font = new System.Drawing.Font("宋体", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.button_Next.ForeColor = System.Drawing.Color.Black;
			this.button_Next.Location = new System.Drawing.Point(368, 19);
			this.button_Next.Name = "button_Next";
			this.button_Next.Size = new System.Drawing.Size(24, 16);
			this.button_Next.TabIndex = 29;
			this.button_Next.Text = ">>";
			this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
			// 
			// button_Before
			// 
			this.button_Before.Font = new System.Drawing.Font("宋体", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.button_Before.ForeColor = System.Drawing.Color.Black;
			this.button_Before.Location = new System.Drawing.Point(152, 19);
			this.button_Before.Name = "button_Before";
			this.button_Before.Size = new System.Drawing.Size(24, 16);
			this.button_Before.TabIndex = 30;
			this.button_Before.Text = "<<";
			this.button_Before.Click += new System.EventHandler(this.button_Before_Click);
			// 
			// radioButton_Normal
			// 
			this.radioButton_Normal.Checked = true;
			this.radioButton_Normal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Normal.ForeColor = System.Drawing.Color.Black;
			this.radioButton_Normal.Location = new System.Drawing.Point(451, 16);
			this.radioButton_Normal.Name = "radioButton_Normal";
			this.radioButton_Normal.Size = new System.Drawing.Size(112, 24);
			this.radioButton_Normal.TabIndex = 40;
			this.radioButton_Normal.TabStop = true;
			this.radioButton_Normal.Text = "定位到初始状态";
			this.radioButton_Normal.CheckedChanged += new System.EventHandler(this.radioButton_Normal_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox3.BackgroundImage")));
			this.groupBox3.Controls.Add(this.textStaName1);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.cbMinHumidityStations);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txtMinHumidity);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBox3.Location = new System.Drawing.Point(0, 440);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(536, 128);
			this.groupBox3.TabIndex = 25;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "全站数据统计分析";
			// 
			// textStaName1
			// 
			this.textStaName1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.textStaName1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.textStaName1.ForeColor = System.Drawing.Color.Black;
			this.textStaName1.Location = new System.Drawing.Point(352, 40);
			this.textStaName1.Name = "textStaName1";
			this.textStaName1.ReadOnly = true;
			this.textStaName1.Size = new System.Drawing.Size(160, 21);
			this.textStaName1.TabIndex = 17;
			this.textStaName1.Text = "－";
			this.textStaName1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(320, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 16;
			this.label2.Text = "站名";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbMinHumidityStations
			// 
			this.cbMinHumidityStations.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.cbMinHumidityStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMinHumidityStations.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.cbMinHumidityStations.ForeColor = System.Drawing.Color.Black;
			this.cbMinHumidityStations.Location = new System.Drawing.Point(208, 40);
			this.cbMinHumidityStations.Name = "cbMinHumidityStations";
			this.cbMinHumidityStations.Size = new System.Drawing.Size(88, 20);
			this.cbMinHumidityStations.TabIndex = 15;
			this.cbMinHumidityStations.SelectedIndexChanged += new System.EventHandler(this.cbMinHumidityStations_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label1.Location = new System.Drawing.Point(176, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 23);
			this.label1.TabIndex = 14;
			this.label1.Text = "站号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMinHumidity
			// 
			this.txtMinHumidity.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.txtMinHumidity.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtMinHumidity.ForeColor = System.Drawing.Color.Black;
			this.txtMinHumidity.Location = new System.Drawing.Point(80, 40);
			this.txtMinHumidity.Name = "txtMinHumidity";
			this.txtMinHumidity.ReadOnly = true;
			this.txtMinHumidity.Size = new System.Drawing.Size(72, 21);
			this.txtMinHumidity.TabIndex = 13;
			this.txtMinHumidity.Text = "－";
			this.txtMinHumidity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.Control;
			this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label6.Location = new System.Drawing.Point(24, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 23);
			this.label6.TabIndex = 12;
			this.label6.Text = "最小湿度";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timerDraw
			// 
			this.timerDraw.AutoReset = false;
			this.timerDraw.Enabled = true;
			this.timerDraw.Interval = 500;
			this.timerDraw.SynchronizingObject = this;
			this.timerDraw.Elapsed += new System.Timers.ElapsedEventHandler(this.timerDraw_Elapsed);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label_Status);
			this.panel1.Controls.Add(this.progressBar1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 614);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1028, 24);
			this.panel1.TabIndex = 28;
			// 
			// label_Status
			// 
			this.label_Status.Location = new System.Drawing.Point(8, 8);
			this.label_Status.Name = "label_Status";
			this.label_Status.Size = new System.Drawing.Size(216, 24);
			this.label_Status.TabIndex = 25;
			this.label_Status.Text = "绘制完成";
			// 
			// progressBar1
			// 
			this.progressBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.Indicator;
			this.progressBar1.Location = new System.Drawing.Point(232, 1);
			this.progressBar1.Maximum = 24;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(768, 20);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 24;
			this.progressBar1.Visible = false;
			// 
			// FormAllHumidity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1028, 638);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.MaximizeBox = false;
			this.Name = "FormAllHumidity";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "全站湿度曲面分析 - [CAWSAnyWhere Apply]";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAllHumidity_Closing);
			this.Load += new System.EventHandler(this.FormAllHumidity_Load);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerDraw)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		

		/// <summary>
		/// Only restores the orthogonal view. Rotation, elevation and the rotate tool keep whatever
		/// values a view button last set.
		/// </summary>
		private void radioButton_Normal_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_Normal.Checked)
			{
				tChart1.Aspect.Orthogonal = true;
			}
		}

		private void checkBoxNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}
		/// <summary>
		/// Runs at the end of every draw. Clearing threadStat here is what lets RunTheThread start
		/// a new draw later.
		/// </summary>
		private void ResetButtons(bool bSuccess)
		{
			this.threadStat = null;

			this.button_Ok.Enabled = true;
			this.progressBar1.Visible = false;
			this.label_Status.Text = bSuccess ? "绘制完成" : "您要统计的湿度数据不存在!";
		}

		private void DrawAllHumidity()
		{
			bool bSuccess = true;
			System.IO.StringReader stringReader = null;
			try
			{
				// Reapplies style 0 through comboBox_List_SelectedIndexChanged. That handler acts
				// on the old surface, or does nothing if it is null.
				comboBox_List.SelectedIndex = 0;

				if (surface1 != null)
					surface1.Dispose();

				this.surface1 = new Steema.TeeChart.Styles.Surface();
				tChart1.Series.Add(this.surface1);
				
				this.surface1.Brush.Color = System.Drawing.Color.Red;
				this.surface1.PaletteMin =0;
				this.surface1.PaletteStep = 0;
				this.surface1.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
				this.surface1.Title = "surface1";
				this.surface1.UseColorRange = false;
				this.surface1.UsePalette = true;
				this.surface1.XValues.DataMember = "X";
				this.surface1.YValues.DataMember = "Y";
				this.surface1.ZValues.DataMember = "Z";

				label_Status.Text = "正在准备绘制.....";
				// An empty string means there is no grid for this hour. In that case the finally
				// block calls ResetButtons(false) a second time.
				string strTempOpernData = XGlobal.CreateGRDFile("H", dt);
				if (strTempOpernData == "")
				{
					ResetButtons(false);
					bSuccess = false;
					return;
				}
				
				stringReader = new System.IO.StringReader(strTempOpernData);

				string tempstr;
				int i = 0;

				label_Status.Text = "绘制进行中.....";

				progressBar1.Value = 2;

		

				tempstr = stringReader.ReadLine();
				while(tempstr!=null)
				{
					if (bThreadAbort)
					{
						bSuccess = false;
						break;
					}
					
					tempstr = tempstr.Trim();
					if(i ==0)
					{
						TempOpernElement.TempStrName = tempstr;
					}
					else if(i ==1)
					{
						// Splits at the first space. For example, "50 40" gives X=50 and Y=40, and
						// the array is sized [40,50], indexed [row, column].
						TempOpernElement.TempOpernX = System.Convert.ToInt32(tempstr.Substring(0,tempstr.IndexOf(" ")));
						TempOpernElement.TempOpernY = System.Convert.ToInt32(tempstr.Substring(tempstr.IndexOf(" ")+1));
						TempOpernElement.TempOpernValue = new float[TempOpernElement.TempOpernY,TempOpernElement.TempOpernX];
					}
					else if(i ==2)
					{
						TempOpernElement.TempOpernX_Max = (float)System.Convert.ToDouble(tempstr.Substring(0,tempstr.IndexOf(" ")));
						TempOpernElement.TempOpernX_Min = (float)System.Convert.ToDouble(tempstr.Substring(tempstr.IndexOf(" ")+1));
					}
					else if(i ==3)
					{
						TempOpernElement.TempOpernY_Max = (float)System.Convert.ToDouble(tempstr.Substring(0,tempstr.IndexOf(" ")));
						TempOpernElement.TempOpernY_Min =  (float)System.Convert.ToDouble(tempstr.Substring(tempstr.IndexOf(" ")+1));
					}
					else if(i ==4)
					{
						TempOpernElement.TempOpernMaxValue = (float)System.Convert.ToDouble(tempstr.Substring(0,tempstr.IndexOf(" ")));
						TempOpernElement.TempOpernMinValue =  (float)System.Convert.ToDouble(tempstr.Substring(tempstr.IndexOf(" ")+1));
					}
					else
					{
						// Reads row i-5 token by token. If a line has fewer than X tokens, IndexOf
						// returns -1 and Substring(0) keeps the last token, so it repeats. A line
						// past row Y-1 throws and is caught as failure.
						string tempsubstr;
						string temp = tempstr;
						for(int j=1;j<=TempOpernElement.TempOpernX;j++)
						{
							if (bThreadAbort)
							{
								bSuccess = false;
								// Leaves only the token loop; the outer while checks the flag
								// again before reading more.
								break;
							}

							int iCount = temp.IndexOf(" ");
							if (iCount == -1)
							{
								tempsubstr = temp;
							}
							else
							{
								tempsubstr = temp.Substring(0,iCount);
							}

							TempOpernElement.TempOpernValue[i-5,j-1] = (float)System.Convert.ToDouble(tempsubstr);
							temp = temp.Substring(temp.IndexOf(" ")+1);
						}
					}
					i++;
					tempstr = stringReader.ReadLine();
				}
				

				if (bSuccess)
				{

					this.progressBar1.Value = 4;
					tChart1.Chart.Header.Text = "全站"+string.Format("{0:yyyy年MM月dd HH}",dtp_sd.Value)+"时 湿度曲面分析(单位:％)";
					// Kilometres per grid cell, the same value comboBox_DataAssi edits.
					int resolution = ElementsField.DZXParams.nResolution[2];
					// Aims at about ten axis labels. With X=50 and resolution 5, labels go at 0,
					// 5, …, 50 and read "0km", "25km", …, "250km". For X below 10 the step is
					// clamped to 1.
					int iZPointCount = TempOpernElement.TempOpernX/10;
					if(iZPointCount<1)
						iZPointCount = 1;
				
					
					tChart1.Axes.Bottom.Labels.Items.Clear();
					for(int xAxis=0;xAxis<=TempOpernElement.TempOpernX;xAxis+=iZPointCount)
					{
						if (bThreadAbort)
							break;
						tChart1.Axes.Bottom.Labels.Items.Add(xAxis,xAxis*resolution+"km");
					}
					

					tChart1.Axes.Depth.Labels.Items.Clear();
					int iYPointCount = TempOpernElement.TempOpernY/10;
					if(iYPointCount<1)
						iYPointCount = 1;
					for(int xAxis=0;xAxis<=TempOpernElement.TempOpernY;xAxis+=iYPointCount)
					{
						if (bThreadAbort)
							break;
						tChart1.Axes.Depth.Labels.Items.Add(xAxis,xAxis*resolution+"km");
					}
					
					
					// Rows go from last to first. Each value is added with the column as x, the
					// humidity as y and the row as z.
					int iCountY = TempOpernElement.TempOpernY;
					int iCountX = TempOpernElement.TempOpernX;
					surface1.Clear();
					surface1.BeginUpdate();
					surface1.Clear();
					
			

					for(int iYIndex=iCountY-1;iYIndex>=0;iYIndex--)
					{
						if (bThreadAbort)
							break;
						// Post-increment means the bar climbs and, once it reads 20, is set to 21
						// and then back to 10. It cycles between 10 and 21 and stays under its
						// maximum of 24.
						if (this.progressBar1.Value++ >=20)
						{
							this.progressBar1.Value = 10;
						}
						
						// The loop holds the form thread, so the bar is repainted explicitly.
						this.progressBar1.Refresh();
					
						for(int iXIndex=0;iXIndex<iCountX;iXIndex++)
						{
							if (bThreadAbort)
								break;
							float fCurValue = TempOpernElement.TempOpernValue[iYIndex,iXIndex];
							surface1.Add(iXIndex,fCurValue,iYIndex);
						}
					}
					surface1.EndUpdate();

					tChart1.Refresh();
					tChart1.BringToFront();
					surface1.Visible = true;

                    
					// Builds a quoted ID list for the query, for example 'A','B','C', with no
					// comma after the final ID.
					string CataIDStr ="";
					for(int j = 0;j<clg.Count;j++)
					{
						if (bThreadAbort)
							break;
						for(int k = 0;k<clg[j].Count;k++)
						{
							if (bThreadAbort)
								break;
							if(j==(clg.Count - 1) && k==(clg[j].Count - 1))
							{
								CataIDStr=CataIDStr +"\'"+ clg[j][k].ccpProperty.ID + "\'";
							}
							else
							{
								CataIDStr = CataIDStr + "\'"+ clg[j][k].ccpProperty.ID + "\',";
							}
						}
					}
					//查询最小湿度
					try
					{
						// A failing query is ignored, so the drawn chart still counts as a
						// success. The station ID list becomes the combo's items, and choosing one
						// looks up its name through GenerateIDTxt.
						es = new ElementStatistic();
						m_AllElement = es.GetAllStationsHumidityStatistic(dtp_sd.Value.ToString(),strServerName,strPort,strUserName,strPassword,strDataBase, CataIDStr);
						txtMinHumidity.Text = m_AllElement[4].ElementValue;
						cbMinHumidityStations.DataSource = m_AllElement[5].ElementValue.Split(',');

					}
					catch
					{
					}
				}

				// An abort during any loop marks the draw as failed even if parsing finished.
				bSuccess = !bThreadAbort;
			}
			catch
			{
				bSuccess = false;
			}
			finally
			{
				#region  释放文件流

				if(stringReader != null)
				{
					stringReader.Close();
					stringReader.Dispose();
				}

				#endregion	

				// After a failure surface1 is null. The chart-style and side-view handlers check
				// for that.
				if (!bSuccess)
				{
					try
					{
						if (this.surface1 != null)
						{
							this.surface1.Dispose();
							this.surface1 = null;
						}
					}
					catch
					{
					}
				}

				ResetButtons(bSuccess);
			}
		}

		/// <summary>
		/// Load sets the times from the current hour: the end date is today at 20:00, and the start
		/// is one month back plus one hour. hsbDay gets hour+3, or 23-hour after 21:00. For
		/// example, at 10:00 it gets 13, and Go maps that back to 10:00. Go runs only if the value
		/// differs from the designer value of 1, which is not the case at 22:00.
		/// </summary>
		private void FormAllHumidity_Load(object sender, System.EventArgs e){
			DateTime Now =DateTime.Now;
			Now= new DateTime(Now.Year,Now.Month,Now.Day,Now.Hour,0,0,0);
			dtp_sd.Value =Now;
			dateTimeEnd.Value=new DateTime(Now.Year,Now.Month,Now.Day,20,0,0,0);
			DateTime dtStart= Now.AddMonths(-1);
			dtStart = dtStart.AddHours(1);
			dateTimeStart.Value=dtStart;
			tChart1.Chart.Header.Text=   "全站湿度曲面分析";
			dt = Now;
			this.iHour=dt.Hour;
			if(dt.Hour>21)
				this.hsbDay.Value=23-dt.Hour;
			else
				this.hsbDay.Value=dt.Hour+3;
			this.comboBox_DataAssi.Text = ElementsField.DZXParams.nResolution[2].ToString();
			tChart1.Chart.Header.Color=Color.RoyalBlue;
				try
				{
					// The statistics image is placed inside the list view.
					// btnStartConditionStatistic_Click disposes it after the first statistic run.
					string ImagePath = XGlobal.GetAppPath() + @"Cache\AllFI\Stat.htimg";
					imageCtrl = new ShowImageCtrl.ShowImageCtrl();
					imageCtrl.Enabled = true;
					imageCtrl.Location = new System.Drawing.Point(2, 3);
					imageCtrl.Name = "flash";
					imageCtrl.Size = new System.Drawing.Size(324, 76);
					imageCtrl.TabIndex = 3;

					lstViewSixElementsResult.Controls.Add(imageCtrl);
					imageCtrl.LoadFlashFile(ImagePath);
                    this.imageCtrl.BringToFront();
				}
				catch
				{
				}

		}
		private int GetDayCount(DateTime dtTemp)
		{
			return DateTime.DaysInMonth(dtTemp.Year,dtTemp.Month);
		}
		private void ChangeDateScroll()
		{
			hsbDay.Minimum = 0;
			hsbDay.Maximum = GetDayCount(dt)+1;
		}
	

		private void hsbDateTime_ValueChanged(object sender, System.EventArgs e)
		{
			Go();
		}

		/// <summary>
		/// Maps the scrollbar to an hour on dt's day. Values 4 to 23 give hour v-3 (1 to 20). For 0
		/// to 3, if iHour is greater than v the hour is v+21 (3 reaches the next day's 0:00);
		/// otherwise v-3 steps back into the previous day's 21 to 23. Out-of-range values are
		/// wrapped to 23 or 0, which calls Go again first.
		/// </summary>
		private void Go()
		{
			
			
			if(hsbDay.Value<0)
				hsbDay.Value=23;
			else if(hsbDay.Value>=0 && hsbDay.Value<=3 )
			{
				if(iHour-hsbDay.Value>0)
				{
					DateTime dtTemp=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
					dt=dtTemp.AddHours(hsbDay.Value+21);
				}
				else
				{
					DateTime dtTemp=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
					dt=dtTemp.AddHours(hsbDay.Value-3);
				}
			}
				
			else  if(hsbDay.Value>=4 && hsbDay.Value<=23 )
			{
				DateTime dtTemp=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
				dt=dtTemp.AddHours(hsbDay.Value-3);
			}
			else if(hsbDay.Value>23)
				hsbDay.Value=0;
			this.iHour=dt.Hour;
			es = new ElementStatistic();

			// Drops the minutes. Assigning the picker fires dtp_sd_ValueChanged, which writes the
			// same value back to dt.
			dt = new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,0,0,0);
			dtp_sd.Value= dt;
		}

		// 绘图在窗体线程上进行, 界面控件只由窗体线程读写
		private void DrawOnFormThread()
		{
			// Invoke blocks the worker until DrawAllHumidity returns.
			this.Invoke(new MethodInvoker(DrawAllHumidity));
		}

		/// <summary>
		/// If a draw is still registered, this only raises the abort flag and starts nothing.
		/// Otherwise it starts a new worker.
		/// </summary>
		private void RunTheThread()
		{
			if(threadStat != null)
			{
				bThreadAbort = true;
				return;
			}
			threadStat = new Thread(new ThreadStart(DrawOnFormThread));
			threadStat.Start();

		}

		private void timerDraw_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
		}

		/// <summary>
		/// Side view. Of the three view handlers, only this one forces the surface to refresh.
		/// </summary>
		private void radioButton_Ce_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton_Ce.Checked)
			{				
			
				tChart1.Aspect.Orthogonal = false;
				this.rotate1.Active = true;
				this.radioButton_Normal.Checked = false;
				tChart1.Aspect.Rotation = 270;
				tChart1.Aspect.Zoom = 100;
				tChart1.Aspect.Elevation = 360;
				
			}
			if (this.surface1 != null)
				this.surface1.RefreshSeries();
		}

		/// <summary>
		/// Front view: rotation 360, elevation 360.
		/// </summary>
		private void radioButton_Ping_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton_Ping.Checked)
			{
			
				tChart1.Aspect.Orthogonal = false;
				this.rotate1.Active = true;
				this.radioButton_Normal.Checked = false;
				tChart1.Aspect.Rotation = 360;
				tChart1.Aspect.Zoom = 100;
				tChart1.Aspect.Elevation = 360;
				
			}
		}

		/// <summary>
		/// Top view: elevation 270 looks down on the surface.
		/// </summary>
		private void radioButton_Fu_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton_Fu.Checked)
			{
				
				tChart1.Aspect.Orthogonal = false;
				this.rotate1.Active = true;
				this.radioButton_Normal.Checked = false;
				tChart1.Aspect.Rotation = 360;
				tChart1.Aspect.Zoom = 100;
				tChart1.Aspect.Elevation = 270;
			}
		}

		/// <summary>
		/// Styles: 0 solid with grid lines, 1 solid without them, 2 wire frame, 3 dots. Cases 2 and
		/// 3 set only their own flag, so the other flag keeps its earlier value.
		/// </summary>
		private void comboBox_List_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//绘制失败后没有曲面
			if (surface1 == null)
				return;
			switch( comboBox_List.SelectedIndex)
			{
				case 0:
					surface1.WireFrame = false;
					surface1.DotFrame = false;
					surface1.Pen.Visible = true;
					
					break;
				case 1:
					surface1.WireFrame = false;
					surface1.DotFrame = false;
					surface1.Pen.Visible = false;
					break;
				case 2:
					surface1.WireFrame = true;
					surface1.Pen.Visible = true;
					break;
				case 3:
					surface1.DotFrame = true;
					break;
				default:
					break;
			}
		}

		private void checkBox_Wall_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked hides the walls. The label text is the same in both branches.
			if(checkBox_Wall.Checked)
			{
				checkBox_Wall.Text = "背景墙";
				tChart1.Chart.Walls.Visible = false;
			}
			else
			{
				checkBox_Wall.Text = "背景墙";
				tChart1.Chart.Walls.Visible = true;
			}
		}

		/// <summary>
		/// Moves back one day and keeps the hour. Nothing is redrawn until the draw button is
		/// clicked.
		/// </summary>
		private void button_Before_Click(object sender, System.EventArgs e)
		{
			dt = dt.AddDays(-1);
			this.dtp_sd.Value = dt;
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			dt = dt.AddDays(1);
			this.dtp_sd.Value = dt;
		}

		/// <summary>
		/// Disables the button until ResetButtons runs. It resets the abort flag before
		/// RunTheThread checks threadStat.
		/// </summary>
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			button_Ok.Enabled = false;

			bThreadAbort = false;

			progressBar1.Value = 0;
			progressBar1.Refresh();
			progressBar1.Visible = true;

			// The panel and animation control are created once, on first use, over the chart area.
			// The chart is sent behind them while drawing, and DrawAllHumidity brings it back to
			// the front.
			if (this.panelShow == null)
			{

				try
				{
					this.panelShow = new System.Windows.Forms.Panel();
					// 
					// panelShow
					// 
					panelShow.Location = new System.Drawing.Point(10, 18);
					panelShow.Name = "panelShow";
					panelShow.Size = new System.Drawing.Size(980, 364);
					panelShow.TabIndex = 1;

					this.groupBox1.Controls.Add(panelShow);
				}
				catch
				{
				}
			}

			if (this.flash == null)
			{
				try
				{
					string TemperFile = XGlobal.GetAppPath() + @"Cache\AllFI\AllHumi.draletia";
					string IndexFile = XGlobal.GetAppPath() + @"Cache\AllFI\AllHumi.f";
					flash = new PlayFlashCtrl();
					flash.Enabled = true;
					flash.Location = new System.Drawing.Point(0, 0);
					flash.Name = "flash";
					flash.Size = new System.Drawing.Size(979, 363);
					flash.TabIndex = 2;
					panelShow.Controls.Add(flash);
					flash.LoadFlashFile(TemperFile, IndexFile);
				}
				catch
				{
				}
			}
			


			this.tChart1.SendToBack();

			RunTheThread();

		}

		/// <summary>
		/// Signals and aborts a running worker, then disposes the animation, panel and chart.
		/// Exceptions from chart disposal are ignored.
		/// </summary>
		private void FormAllHumidity_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.threadStat!= null)
			{
				bThreadAbort = true;
				this.threadStat.Abort();
			}

			if (flash != null)
				flash.Dispose();
			if (panelShow != null)
				panelShow.Dispose();
			

			if (tChart1 != null)
			{
				try
				{
					tChart1.Dispose();	
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Keeps dt equal to the picker, so the scrollbar and day buttons start from a value typed
		/// by the user.
		/// </summary>
		private void dtp_sd_ValueChanged(object sender, System.EventArgs e)
		{
			dt = this.dtp_sd.Value;
		}

		private void btnStartConditionStatistic_Click(object sender, System.EventArgs e)
		{
			// A start date later than the end date is snapped to the end date, and nothing is
			// queried.
			if (dateTimeStart.Value > dateTimeEnd.Value)
			{
				MessageBox.Show("起始时间不能大于结束时间");
				dateTimeStart.Value = dateTimeEnd.Value;
				return;
			}
			
			progressBar2.Value = 0;
			

			try
			{
				// es is created lazily here, and Go also replaces it. The query fills the list
				// view and drives progressBar2, and any exception is swallowed.
				if(es==null)
					es=new ElementStatistic();
				es.GetAllQueryCustomStatistic(this.lstViewSixElementsResult, progressBar2,3,dateTimeStart.Value.ToString(),dateTimeEnd.Value.ToString(),strServerName,
					strPort,strUserName,strPassword,strDataBase);
				

				if (imageCtrl != null)
				{
                    imageCtrl.Refresh();
					imageCtrl.Dispose();
					imageCtrl = null;
				}
				this.lstViewSixElementsResult.BringToFront();
				this.lstViewSixElementsResult.Refresh();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Scans every group. If several match, the last match sets the name; if none match, the
		/// text box keeps its previous value.
		/// </summary>
		public void GenerateIDTxt(string CataID)
		{
			for(int j = 0;j<clg.Count;j++)
			{
				for(int i = 0;i<clg[j].Count;i++)
				{
					if(clg[j][i].ccpProperty.ID == CataID)
					{
						textStaName1.Text = clg[j][i].ccpProperty.Name;
					}
				}
			}
		}

		private void cbMinHumidityStations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GenerateIDTxt(cbMinHumidityStations.Text.Trim());
		}

		/// <summary>
		/// Stores the chosen kilometres as the shared resolution and saves it to its XML file. The
		/// next draw uses it for axis labels.
		/// </summary>
		private void comboBox_DataAssi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ElementsField.DZXParams.nResolution[2] = System.Convert.ToInt32(this.comboBox_DataAssi.Text.Trim());
			ElementsField.DZXParams.SaveToFile(ElementsField.DZXParams.GetXMLFileName());
		}
	}
}
