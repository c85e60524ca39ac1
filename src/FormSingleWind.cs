/*
 * Shows a wind rose and wind statistics for one weather station, using database connection
 * settings read from XServerParam. The constructor fills the category list and places the form.
 * Load sets default time ranges, starts a one-shot timer and shows a sample rose. The timer
 * creates the ElementStatistic that the statistic handlers share; until then `es` is null and
 * those handlers return early. Choosing a category fills the station list, and choosing a station
 * sets `clt` and `StationIDSql`, which the draw button and every statistic query use.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Timers;

namespace CAWSAnyWhereServer
{
	public class FormSingleWind : CAWSAnyWhereServer.FormCAWSAWSBase
	{	
		/// <summary>
		/// Connection settings are read and trimmed once, when the form is constructed; later
		/// changes to XServerParam do not reach this form.
		/// </summary>
		string strservername=XServerParam.DBServer.Trim();
		string strdataname=XServerParam.DBName.Trim();
		string strtabname=XServerParam.DBTableName.Trim();
		string strport=XServerParam.DBPort.Trim();
		string strusername=XServerParam.DBUserName.Trim();
		string strpassword=XServerParam.DBPassword.Trim();
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.DateTimePicker dtp_sd;
		private System.Windows.Forms.Button button1_Temperature;
        private System.Windows.Forms.DateTimePicker dtp_sd1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TabControl tabCtrlCondition;
		private System.Windows.Forms.TabPage tabPageCustom;
		private System.Windows.Forms.Panel pnlCustomSearch;
		private System.Windows.Forms.TextBox txtAvgItem;
		private System.Windows.Forms.Label lblItemAvg;
		private System.Windows.Forms.TextBox txtMaxItem;
		private System.Windows.Forms.Label lblItemMax;
		private System.Windows.Forms.TextBox txtSumItem;
		private System.Windows.Forms.Label lblItemSum;
		private System.Windows.Forms.Label lblItemMin;
		private System.Windows.Forms.TextBox txtMinItem;
		private System.Windows.Forms.ComboBox cbItems;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.GroupBox groupBox1;
		private ElementStatistic es;	
		private string StationIDSql;	//站号
		private System.Threading.Thread threadStat;//统计线程
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.DateTimePicker dateTimeStart;
        private System.Windows.Forms.ComboBox comboBox_Catlog;
        private System.Windows.Forms.ComboBox cmb_StaList;
        /// <summary>
        /// Finds the group whose Name equals CataName, then resets the station combo and fills it
        /// with that group's client names. If several groups share the name, each match clears the
        /// list again, so the last match wins. If none matches, the combo is left as it was.
        /// </summary>
        public void GenerateNameList(string CataName)
        {	
            for(int i=0;i<clg.Count;i++)
            {
                if(clg[i].Name==CataName)
                {
                    cmb_StaList.Text="站名";
                    cmb_StaList.Items.Clear();
                    for(int j=0;j<clg[i].Count;j++)
                    {
                        cmb_StaList.Items.Add(clg[i][j].ccpProperty.Name);
                    }
                }
            }
        }
        private XClient clt;
        private System.Windows.Forms.Button button_DrawWindRose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.ProgressBar progressBar1;
        private XClientsListGroups clg;
        public WindRose.WindRose windRose1;
        private System.Timers.Timer timer_First;
        /// <summary>
        /// Only an initial value: each GetWindStatistic call replaces the whole array with the one
        /// it returns.
        /// </summary>
        Element[] m_Element=new Element[26];

		public FormSingleWind(XClientsListGroups ClientsGroups, Control ctl, XClient c)
		{
			InitializeComponent();

			try
			{
				// Any exception from removing this registry subtree, such as the key not existing,
				// is swallowed.
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("\\CLSID\\{ED6227D7-889F-483E-AEF4-C090D24BFEE1}");
			}
			catch{}
            XGlobal.SetAllBackground(this, this.BackgroundImage);

            clg = ClientsGroups;
            if(clg!=null)
            {
                for(int j=0;j<clg.Count;j++)
                {
                    comboBox_Catlog.Items.Add(clg[j].Name);
                }
            }

			///设置位置
			if(ctl != null)
			{
				// Places the form exactly over the given control's screen area; StartPosition is
				// Manual, so these bounds are kept.
				this.Bounds = new Rectangle(ctl.PointToScreen(new Point(0,0)),ctl.Size);
			}
			
            if(c!=null)
            {
                // Setting Text does not change SelectedIndex, so this alone does not raise the
                // category handler that fills the station list.
                comboBox_Catlog.Text=c.Group.Name;
            }
            clt=c;
		}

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

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout. dtp_sd and dtp_sd1 show only year and month, and feed the rose and wind
        /// statistics. dateTimeStart and dateTimeEnd feed the custom statistic and re-run it
        /// through cbItems_SelectedIndexChanged. timer_First fires once, after 1000 ms, and is
        /// synchronized to this form so its handler runs on the UI thread.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSingleWind));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_DrawWindRose = new System.Windows.Forms.Button();
            this.comboBox_Catlog = new System.Windows.Forms.ComboBox();
            this.cmb_StaList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtp_sd1 = new System.Windows.Forms.DateTimePicker();
            this.dtp_sd = new System.Windows.Forms.DateTimePicker();
            this.button1_Temperature = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.tabCtrlCondition = new System.Windows.Forms.TabControl();
            this.tabPageCustom = new System.Windows.Forms.TabPage();
            this.pnlCustomSearch = new System.Windows.Forms.Panel();
            this.txtAvgItem = new System.Windows.Forms.TextBox();
            this.lblItemAvg = new System.Windows.Forms.Label();
            this.txtMaxItem = new System.Windows.Forms.TextBox();
            this.lblItemMax = new System.Windows.Forms.Label();
            this.txtSumItem = new System.Windows.Forms.TextBox();
            this.lblItemSum = new System.Windows.Forms.Label();
            this.lblItemMin = new System.Windows.Forms.Label();
            this.txtMinItem = new System.Windows.Forms.TextBox();
            this.cbItems = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMostVane = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMostVaneTimes = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMaximumWindSpeed = new System.Windows.Forms.TextBox();
            this.txtMaximumVane = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtMaximumWindSpeedDate = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtMaxWindSpeed = new System.Windows.Forms.TextBox();
            this.txtMaxVane = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtMaxWindSpeedDate = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtSleepVaneItems = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtSleepVane = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Status = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer_First = new System.Timers.Timer();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabCtrlCondition.SuspendLayout();
            this.tabPageCustom.SuspendLayout();
            this.pnlCustomSearch.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.timer_First.BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
            this.groupBox2.Controls.Add(this.button_DrawWindRose);
            this.groupBox2.Controls.Add(this.comboBox_Catlog);
            this.groupBox2.Controls.Add(this.cmb_StaList);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtp_sd1);
            this.groupBox2.Controls.Add(this.dtp_sd);
            this.groupBox2.Controls.Add(this.button1_Temperature);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1028, 48);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            // 
            // button_DrawWindRose
            // 
            this.button_DrawWindRose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_DrawWindRose.Location = new System.Drawing.Point(633, 14);
            this.button_DrawWindRose.Name = "button_DrawWindRose";
            this.button_DrawWindRose.Size = new System.Drawing.Size(80, 24);
            this.button_DrawWindRose.TabIndex = 37;
            this.button_DrawWindRose.Text = "开始绘图";
            this.button_DrawWindRose.Click += new System.EventHandler(this.button_DrawWindRose_Click);
            // 
            // comboBox_Catlog
            // 
            this.comboBox_Catlog.Location = new System.Drawing.Point(345, 16);
            this.comboBox_Catlog.Name = "comboBox_Catlog";
            this.comboBox_Catlog.Size = new System.Drawing.Size(120, 20);
            this.comboBox_Catlog.TabIndex = 36;
            this.comboBox_Catlog.Text = "类别";
            this.comboBox_Catlog.SelectedIndexChanged += new System.EventHandler(this.comboBox_Catlog_SelectedIndexChanged);
            // 
            // cmb_StaList
            // 
            this.cmb_StaList.Location = new System.Drawing.Point(481, 16);
            this.cmb_StaList.Name = "cmb_StaList";
            this.cmb_StaList.Size = new System.Drawing.Size(136, 20);
            this.cmb_StaList.TabIndex = 35;
            this.cmb_StaList.Text = "站名";
            this.cmb_StaList.SelectedIndexChanged += new System.EventHandler(this.cmb_StaList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(173, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 15);
            this.label2.TabIndex = 22;
            this.label2.Text = "结束时间:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 15);
            this.label1.TabIndex = 21;
            this.label1.Text = "开始时间:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtp_sd1
            // 
            this.dtp_sd1.CustomFormat = "yyyy年M月";
            this.dtp_sd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_sd1.Location = new System.Drawing.Point(243, 16);
            this.dtp_sd1.Name = "dtp_sd1";
            this.dtp_sd1.ShowUpDown = true;
            this.dtp_sd1.Size = new System.Drawing.Size(86, 21);
            this.dtp_sd1.TabIndex = 20;
            this.dtp_sd1.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
            this.dtp_sd1.ValueChanged += new System.EventHandler(this.dateTimeEnd_ValueChanged);
            // 
            // dtp_sd
            // 
            this.dtp_sd.CustomFormat = "yyyy年M月";
            this.dtp_sd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_sd.Location = new System.Drawing.Point(80, 16);
            this.dtp_sd.Name = "dtp_sd";
            this.dtp_sd.ShowUpDown = true;
            this.dtp_sd.Size = new System.Drawing.Size(87, 21);
            this.dtp_sd.TabIndex = 16;
            this.dtp_sd.Value = new System.DateTime(2005, 4, 26, 0, 0, 0, 0);
            this.dtp_sd.ValueChanged += new System.EventHandler(this.dateTimeStart_ValueChanged);
            // 
            // button1_Temperature
            // 
            this.button1_Temperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1_Temperature.Image = ((System.Drawing.Image)(resources.GetObject("button1_Temperature.Image")));
            this.button1_Temperature.Location = new System.Drawing.Point(732, 14);
            this.button1_Temperature.Name = "button1_Temperature";
            this.button1_Temperature.Size = new System.Drawing.Size(72, 24);
            this.button1_Temperature.TabIndex = 2;
            this.button1_Temperature.Text = "打印玫瑰图";
            // 
            // groupBox3
            // 
            this.groupBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox3.BackgroundImage")));
            this.groupBox3.Controls.Add(this.groupBox6);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Location = new System.Drawing.Point(720, 48);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(280, 520);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "单站数据统计分析";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label32);
            this.groupBox6.Controls.Add(this.dateTimeEnd);
            this.groupBox6.Controls.Add(this.dateTimeStart);
            this.groupBox6.Controls.Add(this.tabCtrlCondition);
            this.groupBox6.Location = new System.Drawing.Point(8, 256);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(264, 248);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "条件统计";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(40, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(184, 15);
            this.label32.TabIndex = 3;
            this.label32.Text = "请选择开始与结束时间";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.Location = new System.Drawing.Point(144, 40);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.ShowUpDown = true;
            this.dateTimeEnd.Size = new System.Drawing.Size(112, 21);
            this.dateTimeEnd.TabIndex = 2;
            this.dateTimeEnd.ValueChanged += new System.EventHandler(this.cbItems_SelectedIndexChanged);
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.Location = new System.Drawing.Point(16, 40);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.ShowUpDown = true;
            this.dateTimeStart.Size = new System.Drawing.Size(112, 21);
            this.dateTimeStart.TabIndex = 1;
            this.dateTimeStart.ValueChanged += new System.EventHandler(this.cbItems_SelectedIndexChanged);
            // 
            // tabCtrlCondition
            // 
            this.tabCtrlCondition.Controls.Add(this.tabPageCustom);
            this.tabCtrlCondition.Location = new System.Drawing.Point(8, 72);
            this.tabCtrlCondition.Name = "tabCtrlCondition";
            this.tabCtrlCondition.SelectedIndex = 0;
            this.tabCtrlCondition.Size = new System.Drawing.Size(248, 168);
            this.tabCtrlCondition.TabIndex = 0;
            // 
            // tabPageCustom
            // 
            this.tabPageCustom.Controls.Add(this.pnlCustomSearch);
            this.tabPageCustom.Controls.Add(this.cbItems);
            this.tabPageCustom.Controls.Add(this.label38);
            this.tabPageCustom.Location = new System.Drawing.Point(4, 21);
            this.tabPageCustom.Name = "tabPageCustom";
            this.tabPageCustom.Size = new System.Drawing.Size(240, 143);
            this.tabPageCustom.TabIndex = 1;
            this.tabPageCustom.Text = "自定义项目统计";
            // 
            // pnlCustomSearch
            // 
            this.pnlCustomSearch.Controls.Add(this.txtAvgItem);
            this.pnlCustomSearch.Controls.Add(this.lblItemAvg);
            this.pnlCustomSearch.Controls.Add(this.txtMaxItem);
            this.pnlCustomSearch.Controls.Add(this.lblItemMax);
            this.pnlCustomSearch.Controls.Add(this.txtSumItem);
            this.pnlCustomSearch.Controls.Add(this.lblItemSum);
            this.pnlCustomSearch.Controls.Add(this.lblItemMin);
            this.pnlCustomSearch.Controls.Add(this.txtMinItem);
            this.pnlCustomSearch.Location = new System.Drawing.Point(16, 32);
            this.pnlCustomSearch.Name = "pnlCustomSearch";
            this.pnlCustomSearch.Size = new System.Drawing.Size(216, 104);
            this.pnlCustomSearch.TabIndex = 2;
            // 
            // txtAvgItem
            // 
            this.txtAvgItem.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtAvgItem.Location = new System.Drawing.Point(64, 8);
            this.txtAvgItem.Name = "txtAvgItem";
            this.txtAvgItem.Size = new System.Drawing.Size(144, 21);
            this.txtAvgItem.TabIndex = 1;
            this.txtAvgItem.Text = "";
            // 
            // lblItemAvg
            // 
            this.lblItemAvg.Location = new System.Drawing.Point(8, 8);
            this.lblItemAvg.Name = "lblItemAvg";
            this.lblItemAvg.Size = new System.Drawing.Size(56, 16);
            this.lblItemAvg.TabIndex = 0;
            this.lblItemAvg.Text = "平均值";
            this.lblItemAvg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMaxItem
            // 
            this.txtMaxItem.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaxItem.Location = new System.Drawing.Point(64, 32);
            this.txtMaxItem.Name = "txtMaxItem";
            this.txtMaxItem.Size = new System.Drawing.Size(144, 21);
            this.txtMaxItem.TabIndex = 1;
            this.txtMaxItem.Text = "";
            // 
            // lblItemMax
            // 
            this.lblItemMax.Location = new System.Drawing.Point(8, 32);
            this.lblItemMax.Name = "lblItemMax";
            this.lblItemMax.Size = new System.Drawing.Size(48, 16);
            this.lblItemMax.TabIndex = 0;
            this.lblItemMax.Text = "最大值";
            this.lblItemMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSumItem
            // 
            this.txtSumItem.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtSumItem.Location = new System.Drawing.Point(64, 80);
            this.txtSumItem.Name = "txtSumItem";
            this.txtSumItem.Size = new System.Drawing.Size(144, 21);
            this.txtSumItem.TabIndex = 1;
            this.txtSumItem.Text = "";
            // 
            // lblItemSum
            // 
            this.lblItemSum.Location = new System.Drawing.Point(8, 80);
            this.lblItemSum.Name = "lblItemSum";
            this.lblItemSum.Size = new System.Drawing.Size(48, 16);
            this.lblItemSum.TabIndex = 0;
            this.lblItemSum.Text = "累计值";
            this.lblItemSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblItemMin
            // 
            this.lblItemMin.Location = new System.Drawing.Point(8, 56);
            this.lblItemMin.Name = "lblItemMin";
            this.lblItemMin.Size = new System.Drawing.Size(48, 16);
            this.lblItemMin.TabIndex = 0;
            this.lblItemMin.Text = "最小值";
            this.lblItemMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMinItem
            // 
            this.txtMinItem.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMinItem.Location = new System.Drawing.Point(64, 56);
            this.txtMinItem.Name = "txtMinItem";
            this.txtMinItem.Size = new System.Drawing.Size(144, 21);
            this.txtMinItem.TabIndex = 1;
            this.txtMinItem.Text = "";
            // 
            // cbItems
            // 
            this.cbItems.Items.AddRange(new object[] {
                                                         "风速",
                                                         "雨量",
                                                         "气温",
                                                         "湿度",
                                                         "气压"});
            this.cbItems.Location = new System.Drawing.Point(112, 8);
            this.cbItems.Name = "cbItems";
            this.cbItems.Size = new System.Drawing.Size(121, 20);
            this.cbItems.TabIndex = 1;
            this.cbItems.Text = "请选择";
            this.cbItems.SelectedIndexChanged += new System.EventHandler(this.cbItems_SelectedIndexChanged);
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(16, 8);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(96, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "要查询的项目";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMostVane);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtMostVaneTimes);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtMaximumWindSpeed);
            this.groupBox1.Controls.Add(this.txtMaximumVane);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtMaximumWindSpeedDate);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.txtMaxWindSpeed);
            this.groupBox1.Controls.Add(this.txtMaxVane);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.txtMaxWindSpeedDate);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.txtSleepVaneItems);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.txtSleepVane);
            this.groupBox1.Location = new System.Drawing.Point(8, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 232);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "要素统计";
            // 
            // txtMostVane
            // 
            this.txtMostVane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMostVane.Location = new System.Drawing.Point(84, 24);
            this.txtMostVane.Name = "txtMostVane";
            this.txtMostVane.ReadOnly = true;
            this.txtMostVane.Size = new System.Drawing.Size(40, 21);
            this.txtMostVane.TabIndex = 17;
            this.txtMostVane.Text = "";
            this.txtMostVane.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(20, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 24);
            this.label10.TabIndex = 8;
            this.label10.Text = "最多风向";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMostVaneTimes
            // 
            this.txtMostVaneTimes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMostVaneTimes.Location = new System.Drawing.Point(204, 24);
            this.txtMostVaneTimes.Name = "txtMostVaneTimes";
            this.txtMostVaneTimes.ReadOnly = true;
            this.txtMostVaneTimes.Size = new System.Drawing.Size(40, 21);
            this.txtMostVaneTimes.TabIndex = 16;
            this.txtMostVaneTimes.Text = "";
            this.txtMostVaneTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(140, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 24);
            this.label11.TabIndex = 10;
            this.label11.Text = "出现频次";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(20, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 16);
            this.label12.TabIndex = 11;
            this.label12.Text = "极大风速";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMaximumWindSpeed
            // 
            this.txtMaximumWindSpeed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaximumWindSpeed.Location = new System.Drawing.Point(84, 92);
            this.txtMaximumWindSpeed.Name = "txtMaximumWindSpeed";
            this.txtMaximumWindSpeed.ReadOnly = true;
            this.txtMaximumWindSpeed.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMaximumWindSpeed.Size = new System.Drawing.Size(40, 21);
            this.txtMaximumWindSpeed.TabIndex = 15;
            this.txtMaximumWindSpeed.Text = "";
            this.txtMaximumWindSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtMaximumVane
            // 
            this.txtMaximumVane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaximumVane.Location = new System.Drawing.Point(204, 92);
            this.txtMaximumVane.Name = "txtMaximumVane";
            this.txtMaximumVane.ReadOnly = true;
            this.txtMaximumVane.Size = new System.Drawing.Size(40, 21);
            this.txtMaximumVane.TabIndex = 18;
            this.txtMaximumVane.Text = "";
            this.txtMaximumVane.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(140, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 24);
            this.label13.TabIndex = 3;
            this.label13.Text = "对应风向";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(20, 120);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(104, 24);
            this.label15.TabIndex = 2;
            this.label15.Text = "极大风速出现时间";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMaximumWindSpeedDate
            // 
            this.txtMaximumWindSpeedDate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaximumWindSpeedDate.Location = new System.Drawing.Point(140, 120);
            this.txtMaximumWindSpeedDate.Name = "txtMaximumWindSpeedDate";
            this.txtMaximumWindSpeedDate.ReadOnly = true;
            this.txtMaximumWindSpeedDate.Size = new System.Drawing.Size(104, 21);
            this.txtMaximumWindSpeedDate.TabIndex = 21;
            this.txtMaximumWindSpeedDate.Text = "";
            this.txtMaximumWindSpeedDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(20, 152);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 24);
            this.label19.TabIndex = 7;
            this.label19.Text = "最大风速";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMaxWindSpeed
            // 
            this.txtMaxWindSpeed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaxWindSpeed.Location = new System.Drawing.Point(84, 152);
            this.txtMaxWindSpeed.Name = "txtMaxWindSpeed";
            this.txtMaxWindSpeed.ReadOnly = true;
            this.txtMaxWindSpeed.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMaxWindSpeed.Size = new System.Drawing.Size(40, 21);
            this.txtMaxWindSpeed.TabIndex = 20;
            this.txtMaxWindSpeed.Text = "";
            this.txtMaxWindSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtMaxVane
            // 
            this.txtMaxVane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaxVane.Location = new System.Drawing.Point(204, 152);
            this.txtMaxVane.Name = "txtMaxVane";
            this.txtMaxVane.ReadOnly = true;
            this.txtMaxVane.Size = new System.Drawing.Size(40, 21);
            this.txtMaxVane.TabIndex = 19;
            this.txtMaxVane.Text = "";
            this.txtMaxVane.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(140, 152);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(56, 24);
            this.label20.TabIndex = 5;
            this.label20.Text = "最大风向";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(20, 184);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(104, 24);
            this.label21.TabIndex = 6;
            this.label21.Text = "最大风速出现时间";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMaxWindSpeedDate
            // 
            this.txtMaxWindSpeedDate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtMaxWindSpeedDate.Location = new System.Drawing.Point(140, 184);
            this.txtMaxWindSpeedDate.Name = "txtMaxWindSpeedDate";
            this.txtMaxWindSpeedDate.ReadOnly = true;
            this.txtMaxWindSpeedDate.Size = new System.Drawing.Size(104, 21);
            this.txtMaxWindSpeedDate.TabIndex = 14;
            this.txtMaxWindSpeedDate.Text = "";
            this.txtMaxWindSpeedDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(20, 56);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(56, 24);
            this.label22.TabIndex = 4;
            this.label22.Text = "静风风向";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSleepVaneItems
            // 
            this.txtSleepVaneItems.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtSleepVaneItems.Location = new System.Drawing.Point(204, 56);
            this.txtSleepVaneItems.Name = "txtSleepVaneItems";
            this.txtSleepVaneItems.ReadOnly = true;
            this.txtSleepVaneItems.Size = new System.Drawing.Size(40, 21);
            this.txtSleepVaneItems.TabIndex = 13;
            this.txtSleepVaneItems.Text = "";
            this.txtSleepVaneItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(140, 56);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 24);
            this.label23.TabIndex = 9;
            this.label23.Text = "出现频次";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSleepVane
            // 
            this.txtSleepVane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
            this.txtSleepVane.Location = new System.Drawing.Point(84, 56);
            this.txtSleepVane.Name = "txtSleepVane";
            this.txtSleepVane.ReadOnly = true;
            this.txtSleepVane.Size = new System.Drawing.Size(40, 21);
            this.txtSleepVane.TabIndex = 12;
            this.txtSleepVane.Text = "";
            this.txtSleepVane.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Status);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 614);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1028, 24);
            this.panel1.TabIndex = 25;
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
            // 
            // timer_First
            // 
            this.timer_First.AutoReset = false;
            this.timer_First.Interval = 1000;
            this.timer_First.SynchronizingObject = this;
            this.timer_First.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_First_Elapsed);
            // 
            // FormSingleWind
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(1028, 638);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.MaximizeBox = false;
            this.Name = "FormSingleWind";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "单站风玫瑰图 - [CAWSAnyWhere Apply]";
            this.Closed += new System.EventHandler(this.FormSingleWind_Closed);
            this.Resize += new System.EventHandler(this.FormSingleWind_Resize);
            this.Load += new System.EventHandler(this.FormSingleWind_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.tabCtrlCondition.ResumeLayout(false);
            this.tabPageCustom.ResumeLayout(false);
            this.pnlCustomSearch.ResumeLayout(false);
            this.pnlCustomSearch.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.timer_First.EndInit();
            this.ResumeLayout(false);

        }
        #endregion
		public WindRose.WindRose windRose_First;
        private TextBox txtMostVane;
        private Label label10;
        private TextBox txtMostVaneTimes;
        private Label label11;
        private Label label12;
        private TextBox txtMaximumWindSpeed;
        private TextBox txtMaximumVane;
        private Label label13;
        private Label label15;
        private TextBox txtMaximumWindSpeedDate;
        private Label label19;
        private TextBox txtMaxWindSpeed;
        private TextBox txtMaxVane;
        private Label label20;
        private Label label21;
        private TextBox txtMaxWindSpeedDate;
        private Label label22;
        private TextBox txtSleepVaneItems;
        private Label label23;
        private TextBox txtSleepVane;

		private void FormSingleWind_Load(object sender, System.EventArgs e)
		{
			System.DateTime now=System.DateTime.Now;
			// End defaults to 20:00 today, and start to the current time one year back plus one
			// hour. For example, at 14:30 the start is 15:30 a year earlier and the end is 20:00
			// today.
			dateTimeEnd.Value=new System.DateTime(now.Year,now.Month,now.Day,20,00,00,00);
			System.DateTime previousYear=now.AddYears(-1);
			previousYear=previousYear.AddHours(1);
			dateTimeStart.Value=previousYear;
            
			dtp_sd1.Value=new System.DateTime(now.Year,now.Month,now.Day,20,00,00,00);
			dtp_sd.Value=previousYear;

			// Deferred by one second so the form can show before the first statistics query runs
			// in timer_First_Elapsed.
			timer_First.Enabled=true;

			if(clt==null)
			{
				StationIDSql="";
			}
			else
			{
				StationIDSql = clt.ccpProperty.ID;
				this.cmb_StaList.Text=clt.ccpProperty.Name;
			}
			// Placeholder rose with a fixed station, name and one-day range, drawn through
			// DrawCircles_First. It uses mode argument 2, while the draw button passes 1. It stays
			// until the draw button disposes it.
			windRose_First = new WindRose.WindRose("60331","示例站",System.Convert.ToDateTime("2005-11-15 00:00:00"),System.Convert.ToDateTime("2005-11-16 00:00:00"), strservername, strport,strusername,strpassword,strdataname,2);
			windRose_First.Left=2;
			windRose_First.Top=50;
			this.Controls.Add(windRose_First);
			windRose_First.Refresh();
			
			windRose_First.DrawCircles_First();

		}

		/// <summary>
		/// Guards the statistic-panel pickers, moving start back to end when it is later, then
		/// reloads wind statistics from the month pickers. Resetting the value raises ValueChanged
		/// again; by then the range is valid.
		/// </summary>
		private void dateTimeStart_ValueChanged(object sender, System.EventArgs e)
		{
			if(dateTimeEnd.Value<dateTimeStart.Value)
			{
				MessageBox.Show("起始时间不能大于结束时间");
				dateTimeStart.Value=dateTimeEnd.Value;
				return;
			}
				
			// es is null until timer_First has fired, so no query is made before then.
			if(es==null)return;
			
			string strTimeStart,strTimeEnd;
			strTimeStart=dtp_sd.Value.ToString();
			strTimeEnd=dtp_sd1.Value.ToString();

			m_Element=es.GetWindStatistic ( StationIDSql, strTimeStart, strTimeEnd,strservername,strport,strusername,strpassword,strdataname);
				
			// The statistic array is read by position: 6 to 13 and 27 to 28 map onto the wind
			// fields in this fixed order. The same mapping is repeated in each handler that
			// refreshes wind statistics.
			this.txtMostVane.Text = m_Element[6].ElementValue;
			this.txtMostVaneTimes.Text = m_Element[7].ElementValue;
			this.txtMaximumWindSpeed.Text = m_Element[8].ElementValue;
			this.txtMaximumVane.Text = m_Element[9].ElementValue;
			this.txtMaximumWindSpeedDate.Text = m_Element[10].ElementValue;
			this.txtMaxWindSpeed.Text = m_Element[11].ElementValue;
			this.txtMaxVane.Text = m_Element[12].ElementValue;
			this.txtMaxWindSpeedDate.Text = m_Element[13].ElementValue;
			this.txtSleepVane.Text = m_Element[27].ElementValue;
			this.txtSleepVaneItems.Text = m_Element[28].ElementValue;
							

		}

		/// <summary>
		/// Raised by dtp_sd1 and performs the same check and reload as dateTimeStart_ValueChanged.
		/// </summary>
		private void dateTimeEnd_ValueChanged(object sender, System.EventArgs e)
		{
			if(dateTimeEnd.Value<dateTimeStart.Value)
			{
				MessageBox.Show("起始时间不能大于结束时间");
				dateTimeStart.Value=dateTimeEnd.Value;
				return;
			}
				
			if(es==null)return;
			
			string strTimeStart,strTimeEnd;
			strTimeStart=dtp_sd.Value.ToString();
			strTimeEnd=dtp_sd1.Value.ToString();

			m_Element=es.GetWindStatistic ( StationIDSql, strTimeStart, strTimeEnd,strservername,strport,strusername,strpassword,strdataname);

			this.txtMostVane.Text = m_Element[6].ElementValue;
			this.txtMostVaneTimes.Text = m_Element[7].ElementValue;
			this.txtMaximumWindSpeed.Text = m_Element[8].ElementValue;
			this.txtMaximumVane.Text = m_Element[9].ElementValue;
			this.txtMaximumWindSpeedDate.Text = m_Element[10].ElementValue;
			this.txtMaxWindSpeed.Text = m_Element[11].ElementValue;
			this.txtMaxVane.Text = m_Element[12].ElementValue;
			this.txtMaxWindSpeedDate.Text = m_Element[13].ElementValue;
			this.txtSleepVane.Text = m_Element[27].ElementValue;
			this.txtSleepVaneItems.Text = m_Element[28].ElementValue;
				
		}

        /// <summary>
        /// Scans every group and client for the selected name. The last match becomes clt; with no
        /// match, clt and the station ID keep their previous values.
        /// </summary>
        private void cmb_StaList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string st = cmb_StaList.Text;
            for (int i = 0; i < clg.Count; i++)
            {
                for(int j=0;j<clg[i].Count;j++)
                {
                    if(clg[i][j].ccpProperty.Name==st)
                    {
                        clt=clg[i][j];
                    }
                }
            }
            StationIDSql = clt.ccpProperty.ID;
        }

        private void comboBox_Catlog_SelectedIndexChanged(object sender, System.EventArgs e)
        {	
            GenerateNameList(comboBox_Catlog.Text);
        }

        /// <summary>
        /// Stops the statistic thread if one is held; any exception from Abort is ignored.
        /// </summary>
        private void FormSingleWind_Closed(object sender, System.EventArgs e)
        {
            if (threadStat != null)
            {
                try
                {
                    threadStat.Abort();
                    threadStat = null;
                }
                catch{}
            }
        }

        /// <summary>
        /// Draws a new rose for the chosen station and months, then refreshes the wind statistics.
        /// Any exception is swallowed, so on failure the status text stays at the in-progress
        /// message.
        /// </summary>
        private void button_DrawWindRose_Click(object sender, System.EventArgs e)
        {
            try
            {
                #region 应用过程

                //起始时间、结束时间、观查站
                label_Status.Text="绘制进行中.....";
                progressBar1.Value=2;
                // The month pickers carry a day as well. The range runs from 21:00 on the start
                // picker's day to 20:00 on the end picker's day.
                System.DateTime STime=System.Convert.ToDateTime(string.Format("{0:yyyy-MM-dd}",this.dtp_sd.Value)+" 21:00:00");
                System.DateTime ETime=System.Convert.ToDateTime(string.Format("{0:yyyy-MM-dd}",this.dtp_sd1.Value)+" 20:00:00");
								
                // The last argument is 1 here, unlike the placeholder rose; the station name comes
                // straight from the combo text.
                windRose1 = new WindRose.WindRose(StationIDSql, this.cmb_StaList.Text, STime, ETime,strservername,strport,strusername,strpassword,strdataname,1);
                progressBar1.Value=4;
                windRose1.Left=2;
                windRose1.Top=50;
                this.Controls.Add(windRose1);
                progressBar1.Value=8;
                windRose1.BringToFront();
                // Statistic runs before DrawCircles, so the drawing uses the freshly computed
                // data. Progress steps 2, 4, 8, 16 and 24 reach the bar's Maximum of 24.
                windRose1.Statistic();//绘画的过程需要时间,因此放在外面
                progressBar1.Value=16;
                windRose1.Refresh();
                windRose1.DrawCircles();
                progressBar1.Value=24;
                // Removes the placeholder rose once the real one is drawn in front of it.
                this.windRose_First.Dispose();

                label_Status.Text="绘制完成";

                // If the timer has not yet created es, the rose is still drawn but the statistics
                // are skipped.
                if(es==null)return;

                string strTimeStart,strTimeEnd;
                strTimeStart=dtp_sd.Value.ToString();
                strTimeEnd=dtp_sd1.Value.ToString();

                m_Element=es.GetWindStatistic ( StationIDSql, strTimeStart, strTimeEnd,strservername,strport,strusername,strpassword,strdataname);
				
                this.txtMostVane.Text = m_Element[6].ElementValue;
                this.txtMostVaneTimes.Text = m_Element[7].ElementValue;
                this.txtMaximumWindSpeed.Text = m_Element[8].ElementValue;
                this.txtMaximumVane.Text = m_Element[9].ElementValue;
                this.txtMaximumWindSpeedDate.Text = m_Element[10].ElementValue;
                this.txtMaxWindSpeed.Text = m_Element[11].ElementValue;
                this.txtMaxVane.Text = m_Element[12].ElementValue;
                this.txtMaxWindSpeedDate.Text = m_Element[13].ElementValue;
                this.txtSleepVane.Text = m_Element[27].ElementValue;
                this.txtSleepVaneItems.Text = m_Element[28].ElementValue;
                #endregion
            }
            catch
            {
            }			
        }

        /// <summary>
        /// Redraws only once a rose has been drawn by the button; the placeholder rose is not
        /// redrawn here.
        /// </summary>
        private void FormSingleWind_Resize(object sender, System.EventArgs e)
        {
            if(windRose1!=null)
            {
                windRose1.DrawCircles();
            }
        }

        private void timer_First_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling the timer again ensures this runs only once, even though AutoReset is
            // already false.
            timer_First.Enabled=false;
			
            // After this, every handler that checks es runs its query.
            es=new ElementStatistic();


            if(dateTimeEnd.Value<dateTimeStart.Value)
            {
                MessageBox.Show("起始时间不能大于结束时间");
                dateTimeStart.Value=dateTimeEnd.Value;
                return;
            }
				
            if(es==null)return;
			
            string strTimeStart,strTimeEnd;
            strTimeStart=dtp_sd.Value.ToString();
            strTimeEnd=dtp_sd1.Value.ToString();

            m_Element=es.GetWindStatistic ( StationIDSql, strTimeStart, strTimeEnd,strservername,strport,strusername,strpassword,strdataname);
				
            this.txtMostVane.Text = m_Element[6].ElementValue;
            this.txtMostVaneTimes.Text = m_Element[7].ElementValue;
            this.txtMaximumWindSpeed.Text = m_Element[8].ElementValue;
            this.txtMaximumVane.Text = m_Element[9].ElementValue;
            this.txtMaximumWindSpeedDate.Text = m_Element[10].ElementValue;
            this.txtMaxWindSpeed.Text = m_Element[11].ElementValue;
            this.txtMaxVane.Text = m_Element[12].ElementValue;
            this.txtMaxWindSpeedDate.Text = m_Element[13].ElementValue;
            this.txtSleepVane.Text = m_Element[27].ElementValue;
            this.txtSleepVaneItems.Text = m_Element[28].ElementValue;
        }
	

        /// <summary>
        /// Queries one database element over the custom-tab pickers, not the month pickers. The
        /// result is read as average, maximum, minimum and sum, in that order.
        /// </summary>
        private void changeCustomStatistic(string strItem)
        {
            string strTimeStart,strTimeEnd;
            string[] strElement;
            strTimeStart=dateTimeStart.Value.ToString();
            strTimeEnd=dateTimeEnd.Value.ToString();
			

            strElement=es.GetCustomStatistic( StationIDSql, strItem, strTimeStart, strTimeEnd,strservername,strport,strusername,strpassword,strdataname);
            this.txtAvgItem.Text=strElement[0];
            this.txtMaxItem.Text=strElement[1];
            this.txtMinItem.Text=strElement[2];
            this.txtSumItem.Text=strElement[3];
        }

		//自定义统计
        private void cbItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The sum row appears only for index 1, rain, where a total is shown; every other
            // item, and no selection, hides it.
            if(this.cbItems.SelectedIndex!=1)
            {
                this.lblItemSum.Visible=false;
                this.txtSumItem.Visible=false;
            }
            else
            {
                this.lblItemSum.Visible=true;
                this.txtSumItem.Visible=true;
            }

            // Maps each list entry, in list order, to the element name sent to the query. Index -1
            // matches no branch, so changing the dates before an item is picked only hides the sum
            // row.
            if(this.cbItems.SelectedIndex==0)
            {
                //风速
                changeCustomStatistic("瞬时风速");

            }
            else if(this.cbItems.SelectedIndex==1)
            {
                //雨量
                changeCustomStatistic("一小时雨量");
            }
            else if(this.cbItems.SelectedIndex==2)
            {
                //气温
                changeCustomStatistic("空气温度");
            }
            else if(this.cbItems.SelectedIndex==3)
            {
                //湿度
                changeCustomStatistic("相对湿度");
            }
            else if(this.cbItems.SelectedIndex==4)
            {
                //气压
                changeCustomStatistic("本站气压");
            }

        }
	}
}
