/*
 * Draws a wind rose for one station. Statistic counts the on-the-hour records in a time range into
 * 16 direction bins plus a calm bin, Draw renders those counts into a bitmap, and OnPaint copies
 * that bitmap to the control. Statistic must run before DrawCircles for data to show.
 * DrawCircles_First still scales its rings from whatever iVane holds.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CAWSAnyWhereServer;

namespace WindRose
{
	/// <summary>
	/// 单站风玫瑰图:统计时段内各整点的瞬时风向,画出16个方位的频率。
	/// </summary>
	public class WindRose : UserControl
	{
		private string m_strStationID;
		private string m_strStationName;
		private DateTime m_StartTime;
		private DateTime m_EndTime;
		private string m_strServerName;
		private string m_strPort;
		private string m_strUserName;
		private string m_strPassword;
		private string m_strDatabase;
		private int m_iMode;
		private Bitmap m_Bitmap;
		/// <summary>
		/// 各方位的时数,[0]至[15]为N至NNW,[16]为静风
		/// </summary>
		public int[] iVane=new int[17];

		private static string[] m_strVaneNames={"N","NNE","NE","ENE","E","ESE","SE","SSE","S","SSW","SW","WSW","W","WNW","NW","NNW"};
		/// <summary>
		/// Bin edges in degrees: bin i (1 to 15) takes directions m_iVaneStandard[i]+1 through
		/// m_iVaneStandard[i+1]. For example, 45 falls in 34..56, bin 2 (NE).
		/// </summary>
		private static int[] m_iVaneStandard=new int[]{0,11,33,56,78,101,123,146,168,191,213,236,258,281,303,326,348,360};

		public WindRose(string strStationID,string strStationName,DateTime dtStart,DateTime dtEnd,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase,int iMode)
		{
			m_strStationID=strStationID;
			m_strStationName=strStationName;
			m_StartTime=dtStart;
			m_EndTime=dtEnd;
			m_strServerName=strServerName;
			m_strPort=strPort;
			m_strUserName=strUserName;
			m_strPassword=strPassword;
			m_strDatabase=strDatabase;
			m_iMode=iMode;
			this.Size=new Size(700,560);
			this.BackColor=Color.White;
		}

		/// <summary>
		/// 统计时段内各方位的整点时数与静风时数
		/// </summary>
		public void Statistic()
		{
			// Reset before connecting, so a failed connection leaves every bin at zero instead of
			// old counts.
			iVane=new int[17];
			if (!ElementStatistic.Connect(m_strServerName,m_strPort,m_strUserName,m_strPassword,m_strDatabase))
				return;
			SqlCommand cmd=new SqlCommand("select 瞬时风速,瞬时风向,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
			cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
			cmd.Parameters.AddWithValue("@start",m_StartTime);
			cmd.Parameters.AddWithValue("@end",m_EndTime);
			SqlDataReader sdr=cmd.ExecuteReader();
			try
			{
				while (sdr.Read())
				{
					if (sdr.IsDBNull(0) || sdr.IsDBNull(1) || sdr.GetDateTime(2).Minute!=0 || sdr.GetDateTime(2).Second!=0)
						continue;
					int iSpeed=Convert.ToInt32(sdr[0]);
					int iDirection=Convert.ToInt32(sdr[1]);
					// Zero speed counts as calm whatever the direction. Convert.ToInt32 rounds, so
					// a fractional speed of 0.5 or less also lands here.
					if (iSpeed==0)
					{
						iVane[16]=iVane[16]+1;
					}
					else if (iDirection>=349 && iDirection<=360 || iDirection>=0 && iDirection<=11)
					{
						iVane[0]=iVane[0]+1;
					}
					else
					{
						// A direction outside 0..360 matches no bin and is not counted at all, not
						// even in the total.
						for (int i=1;i<16;i++)
						{
							if (iDirection>=m_iVaneStandard[i]+1 && iDirection<=m_iVaneStandard[i+1])
							{
								iVane[i]=iVane[i]+1;
								break;
							}
						}
					}
				}
			}
			finally
			{
				sdr.Close();
			}
		}

		/// <summary>
		/// 画出统计后的风玫瑰图
		/// </summary>
		public void DrawCircles()
		{
			Draw(true);
		}

		/// <summary>
		/// 画出没有数据的风玫瑰图框架(示例)
		/// </summary>
		public void DrawCircles_First()
		{
			Draw(false);
		}

		private void Draw(bool bData)
		{
			int iWidth=Math.Max(this.Width,100);
			int iHeight=Math.Max(this.Height,100);
			Bitmap bmp=new Bitmap(iWidth,iHeight);
			Graphics g=Graphics.FromImage(bmp);
			g.SmoothingMode=SmoothingMode.AntiAlias;
			g.Clear(Color.White);
			Font font=new Font(FontFamily.GenericSansSerif,9);

			// The total includes calm hours, so the 16 direction shares and the calm share add up
			// to 100%.
			int iTotal=0;
			for (int i=0;i<17;i++)
				iTotal=iTotal+iVane[i];
			// The largest direction share, calm excluded, is rounded up to a multiple of 5 for the
			// outer ring. For example, 17% gives 20. The ring never goes below 5, so an empty rose
			// still has a scale.
			double dMaxPercent=0;
			for (int i=0;i<16;i++)
			{
				if (iTotal>0)
					dMaxPercent=Math.Max(dMaxPercent,iVane[i]*100.0/iTotal);
			}
			//外圈的百分数,取5的倍数
			int iOuterPercent=Math.Max(5,((int)Math.Ceiling(dMaxPercent/5))*5);

			string strTitle=m_strStationName+"("+m_strStationID+") "+m_StartTime.ToString("yyyy-MM-dd HH:mm")+" 至 "+m_EndTime.ToString("yyyy-MM-dd HH:mm")+" 风玫瑰图";
			g.DrawString(strTitle,font,Brushes.Black,10,8);

			float fCenterX=iWidth/2f;
			float fCenterY=iHeight/2f+10;
			// At the default 700x560 size, the radius is min(700,520)/2-40 = 220 around (350,290),
			// leaving room for labels.
			float fRadius=Math.Min(iWidth,iHeight-40)/2f-40;
			for (int c=1;c<=4;c++)
			{
				float r=fRadius*c/4;
				g.DrawEllipse(Pens.Gray,fCenterX-r,fCenterY-r,2*r,2*r);
				g.DrawString((iOuterPercent*c/4.0).ToString("0.#")+"%",font,Brushes.Gray,fCenterX+2,fCenterY-r);
			}
			PointF[] points=new PointF[16];
			for (int i=0;i<16;i++)
			{
				// -90 degrees puts N at the top. Because screen y grows downward, each 22.5-degree
				// step turns clockwise, so E (i=4) is on the right.
				double dAngle=(i*22.5-90)*Math.PI/180;
				float fx=(float)Math.Cos(dAngle);
				float fy=(float)Math.Sin(dAngle);
				g.DrawLine(Pens.LightGray,fCenterX,fCenterY,fCenterX+fx*fRadius,fCenterY+fy*fRadius);
				SizeF size=g.MeasureString(m_strVaneNames[i],font);
				g.DrawString(m_strVaneNames[i],font,Brushes.Black,fCenterX+fx*(fRadius+16)-size.Width/2,fCenterY+fy*(fRadius+16)-size.Height/2);
				double dPercent=iTotal>0 ? iVane[i]*100.0/iTotal : 0;
				// A 10% direction on a 20% outer ring sits halfway out.
				float r=(float)(fRadius*dPercent/iOuterPercent);
				points[i]=new PointF(fCenterX+fx*r,fCenterY+fy*r);
			}
			if (bData && iTotal>0)
			{
				g.FillPolygon(new SolidBrush(Color.FromArgb(120,Color.RoyalBlue)),points);
				g.DrawPolygon(Pens.Blue,points);
				string strCalm="C "+(iVane[16]*100.0/iTotal).ToString("0.#")+"%";
				SizeF size=g.MeasureString(strCalm,font);
				g.FillRectangle(Brushes.White,fCenterX-size.Width/2,fCenterY-size.Height/2,size.Width,size.Height);
				g.DrawString(strCalm,font,Brushes.Red,fCenterX-size.Width/2,fCenterY-size.Height/2);
			}
			font.Dispose();
			g.Dispose();

			// The old bitmap is disposed only after the new one is ready, and Invalidate makes
			// OnPaint show it.
			if (m_Bitmap!=null)
				m_Bitmap.Dispose();
			m_Bitmap=bmp;
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_Bitmap!=null)
				e.Graphics.DrawImage(m_Bitmap,0,0);
		}
	}
}
