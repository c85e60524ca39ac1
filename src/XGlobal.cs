/*
 * Shared helpers: the program directory, recursive background images, and CreateGRDFile.
 * CreateGRDFile reads one element's hourly values from tabtimedata and coordinates from
 * tabstation. It places each station on a km grid anchored at the stations' south-west corner and
 * fills the other cells by inverse-distance weighting, or with zero for measured rain. It returns
 * the grid as Surfer DSAA text.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 全局的连接、路径与网格数据。
	/// </summary>
	public class XGlobal
	{
		/// <summary>
		/// ElementStatistic.Connect 打开并保持的数据库连接
		/// </summary>
		public static SqlConnection sqlConn=null;

		/// <summary>
		/// 程序所在的目录,以目录分隔符结尾
		/// </summary>
		public static string GetAppPath()
		{
			string strPath=AppDomain.CurrentDomain.BaseDirectory;
			// Ensures the trailing separator so callers can append a file name directly, as
			// DZXParam does.
			if (!strPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				strPath=strPath+Path.DirectorySeparatorChar;
			return strPath;
		}

		/// <summary>
		/// 把背景图片递归地交给控件的所有子控件
		/// </summary>
		public static void SetAllBackground(Control ctl,Image img)
		{
			if (img==null)
				return;
			// Sets only the descendants, not ctl itself.
			foreach (Control child in ctl.Controls)
			{
				child.BackgroundImage=img;
				SetAllBackground(child,img);
			}
		}

		/// <summary>
		/// 某一时次的全站网格数据(Surfer DSAA 文本)
		/// </summary>
		public static string CreateGRDFile(string strKind,DateTime dtTime)
		{
			// Start equals end, so only records stamped exactly at dtTime are used.
			return CreateGRDFile(strKind,dtTime,dtTime);
		}

		/// <summary>
		/// 全站网格数据(Surfer DSAA 文本):"T"空气温度,"H"相对湿度,"S"雨量曲面,"R"雨量实测;
		/// 雨量为起止时间内各整点一小时雨量之和。没有数据时返回""。
		/// </summary>
		public static string CreateGRDFile(string strKind,DateTime dtStart,DateTime dtEnd)
		{
			string strColumn;
			int iResolution;
			// Any kind other than T or H, including S and R, reads rain with spacing
			// nResolution[3].
			if (strKind=="T")
			{
				strColumn="空气温度";
				iResolution=ElementsField.DZXParams.nResolution[0];
			}
			else if (strKind=="H")
			{
				strColumn="相对湿度";
				iResolution=ElementsField.DZXParams.nResolution[2];
			}
			else
			{
				strColumn="一小时雨量";
				iResolution=ElementsField.DZXParams.nResolution[3];
			}

			Hashtable htValue=new Hashtable();
			Hashtable htLon=new Hashtable();
			Hashtable htLat=new Hashtable();
			if (!ElementStatistic.Connect(XServerParam.DBServer.Trim(),XServerParam.DBPort.Trim(),XServerParam.DBUserName.Trim(),XServerParam.DBPassword.Trim(),XServerParam.DBName.Trim()))
				return "";
			SqlDataReader sdr=null;
			try
			{
				SqlCommand cmd=new SqlCommand("select 区站号,"+strColumn+",日期时间 from tabtimedata where 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
				cmd.Parameters.AddWithValue("@start",dtStart);
				cmd.Parameters.AddWithValue("@end",dtEnd);
				sdr=cmd.ExecuteReader();
				while (sdr.Read())
				{
					//只统计整点数据
					if (sdr.IsDBNull(1) || sdr.GetDateTime(2).Minute!=0 || sdr.GetDateTime(2).Second!=0)
						continue;
					string strID=sdr[0].ToString().Trim();
					double dValue=Convert.ToDouble(sdr[1]);
					// A station's values inside the range are added together, which gives the rain
					// sum over several hours.
					if (htValue.ContainsKey(strID))
						dValue=dValue+(double)htValue[strID];
					htValue[strID]=dValue;
				}
				sdr.Close();

				cmd=new SqlCommand("select 区站号,经度,纬度 from tabstation",XGlobal.sqlConn);
				sdr=cmd.ExecuteReader();
				while (sdr.Read())
				{
					if (sdr.IsDBNull(1) || sdr.IsDBNull(2))
						continue;
					string strID=sdr[0].ToString().Trim();
					htLon[strID]=Convert.ToDouble(sdr[1]);
					htLat[strID]=Convert.ToDouble(sdr[2]);
				}
				sdr.Close();
			}
			catch
			{
				return "";
			}
			finally
			{
				if (sdr!=null)
					sdr.Close();
			}

			//有值且有经纬度的测站
			ArrayList alID=new ArrayList();
			foreach (string strID in htValue.Keys)
			{
				if (htLon.ContainsKey(strID))
					alID.Add(strID);
			}
			if (alID.Count==0)
				return "";
			// Sorting fixes the station order. That order decides which station wins when two fall
			// in one cell: the first in the interpolation, the last for R.
			alID.Sort();

			double dLonMin=double.MaxValue,dLatMin=double.MaxValue,dLatMax=double.MinValue;
			foreach (string strID in alID)
			{
				dLonMin=Math.Min(dLonMin,(double)htLon[strID]);
				dLatMin=Math.Min(dLatMin,(double)htLat[strID]);
				dLatMax=Math.Max(dLatMax,(double)htLat[strID]);
			}
			//经纬度换算为距西南角的公里数,再归到最近的格点
			double dKmPerLat=111.2;
			// At a mid-latitude of 30 degrees, one degree of longitude is about 96.3 km. A station
			// 0.5 degrees east of the western edge, with 10 km spacing, gets iX = round(4.8) = 5.
			double dKmPerLon=111.2*Math.Cos((dLatMin+dLatMax)/2*Math.PI/180);
			int iCount=alID.Count;
			int[] iX=new int[iCount];
			int[] iY=new int[iCount];
			double[] dValues=new double[iCount];
			int nx=1,ny=1;
			for (int k=0;k<iCount;k++)
			{
				string strID=(string)alID[k];
				iX[k]=(int)Math.Round(((double)htLon[strID]-dLonMin)*dKmPerLon/iResolution);
				iY[k]=(int)Math.Round(((double)htLat[strID]-dLatMin)*dKmPerLat/iResolution);
				dValues[k]=(double)htValue[strID];
				nx=Math.Max(nx,iX[k]+1);
				ny=Math.Max(ny,iY[k]+1);
			}

			double[,] dGrid=new double[ny,nx];
			for (int y=0;y<ny;y++)
			{
				for (int x=0;x<nx;x++)
				{
					if (strKind=="R")
					{
						dGrid[y,x]=0;
						continue;
					}
					//反距离加权(幂为2),格点上有测站时取测站的值
					double dSum=0,dWeight=0;
					bool bOnStation=false;
					for (int k=0;k<iCount;k++)
					{
						double dx=x-iX[k],dy=y-iY[k];
						double d2=dx*dx+dy*dy;
						if (d2==0)
						{
							dGrid[y,x]=dValues[k];
							bOnStation=true;
							break;
						}
						// Distances are in grid cells. For example, values 10 and 20 at squared
						// distances 1 and 4 give (10/1+20/4)/(1+1/4) = 12.
						dSum=dSum+dValues[k]/d2;
						dWeight=dWeight+1/d2;
					}
					if (!bOnStation)
						dGrid[y,x]=dSum/dWeight;
				}
			}
			// For R, only station cells carry their totals; all other cells stay 0, and those
			// zeros count in the minimum.
			if (strKind=="R")
			{
				for (int k=0;k<iCount;k++)
					dGrid[iY[k],iX[k]]=dValues[k];
			}

			double dMin=double.MaxValue,dMax=double.MinValue;
			for (int y=0;y<ny;y++)
			{
				for (int x=0;x<nx;x++)
				{
					// Rounding comes before the min and max, so the header range matches the
					// written values.
					dGrid[y,x]=Math.Round(dGrid[y,x],2);
					dMin=Math.Min(dMin,dGrid[y,x]);
					dMax=Math.Max(dMax,dGrid[y,x]);
				}
			}

			StringBuilder sb=new StringBuilder();
			sb.Append("DSAA\r\n");
			sb.Append(nx+" "+ny+"\r\n");
			// X and Y run in km from 0 at the south-west corner. Rows are written from y=0, the
			// southern row, upward, as DSAA lays them out.
			sb.Append("0 "+((nx-1)*iResolution)+"\r\n");
			sb.Append("0 "+((ny-1)*iResolution)+"\r\n");
			sb.Append(dMin.ToString()+" "+dMax.ToString()+"\r\n");
			for (int y=0;y<ny;y++)
			{
				for (int x=0;x<nx;x++)
				{
					if (x>0)
						sb.Append(" ");
					sb.Append(dGrid[y,x].ToString());
				}
				sb.Append("\r\n");
			}
			return sb.ToString();
		}
	}
}
