/*
 * Computes weather-station statistics from the tabtimedata table in SQL Server and returns them as
 * display strings. Every public query first calls Connect, which reuses or reopens the one
 * connection kept in XGlobal.sqlConn. It then runs parameterized SQL and folds the rows into
 * running sums, maxima and minima. Per-station results go into fixed slots of m_Element and
 * all-station results into m_AllElement, whose names the constructor sets once. Each method
 * rewrites only its own slots and returns the same array, so calls on one instance build up one
 * shared result set. Most stored values are divided by 10, and a missing result shows as a dash.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// Keeps its last command, reader and both result arrays in instance fields, so two calls in
	/// progress on one instance would share cmd, sdr and the returned arrays.
	/// </summary>
	public class ElementStatistic
	{
		private string m_strStationID;
		private string m_strDate;
		/// <summary>
		/// Start of the window for the per-station methods. It is parsed with Convert.ToDateTime
		/// before Connect and outside any try, so unparsable text throws to the caller.
		/// </summary>
		private DateTime m_DateTime;
		/// <summary>
		/// Shared command; several methods reuse it and change only CommandText, so parameters
		/// added earlier stay bound.
		/// </summary>
		private SqlCommand cmd;
		/// <summary>
		/// Shared reader. A connection allows one open reader, so every step closes sdr before the
		/// next command runs on XGlobal.sqlConn.
		/// </summary>
		private SqlDataReader sdr;
		/// <summary>
		/// Per-station result slots with indices fixed by the constructor: rain writes 0–5, wind
		/// 6–13 and 27–28, temperature 14–18, humidity 19–20 and pressure 21–26.
		/// </summary>
		private Element[] m_Element=new Element[29];
		/// <summary>
		/// All-station result slots, paired as a value followed by the comma-separated stations
		/// that reached it. Names are set for 0–17 only; 18 and 19 get none here.
		/// </summary>
		private AllStationElement[] m_AllElement=new AllStationElement[20];

		/// <summary>
		/// Sets only the names; each ElementValue stays unfilled until the method owning that slot
		/// has run.
		/// </summary>
		public ElementStatistic()
		{
			m_Element[0].ElementName="OneHourRain";
			m_Element[1].ElementName="ThreeHourRain";
			m_Element[2].ElementName="SixHourRain";
			m_Element[3].ElementName="TwelveHourRain";
			m_Element[4].ElementName="20To20HourRain";
			m_Element[5].ElementName="08To08HourRain";
			m_Element[6].ElementName="MostVane";
			m_Element[7].ElementName="MostVaneTimes";
			m_Element[8].ElementName="MaximumWindSpeed";
			m_Element[9].ElementName="MaximumVane";
			m_Element[10].ElementName="MaximumWindSpeedDate";
			m_Element[11].ElementName="MaxWindSpeed";
			m_Element[12].ElementName="MaxVane";
			m_Element[13].ElementName="MaxVaneDate";
			m_Element[14].ElementName="AvgTemperature";
			m_Element[15].ElementName="MaxTempreature";
			m_Element[16].ElementName="MaxTempreatureDate";
			m_Element[17].ElementName="MinTemperature";
			m_Element[18].ElementName="MinTemperatureDate";
			m_Element[19].ElementName="MinHumidity";
			m_Element[20].ElementName="MinHumidityDate";
			m_Element[21].ElementName="MaxAirPressure";
			m_Element[22].ElementName="MaxAirPressureDate";
			m_Element[23].ElementName="MinAirPressure";
			m_Element[24].ElementName="MinAirPressureDate";
			m_Element[25].ElementName="Now3AirPressure";
			m_Element[26].ElementName="Now6AirPressure";
			m_Element[27].ElementName="SleepVane";
			m_Element[28].ElementName="SleepVaneTimes";

			// Even indices hold the value and the next odd index the station list, e.g. 0 is the
			// highest temperature and 1 the stations reporting it.
			m_AllElement[0].ElementName="MaxTempreature";
			m_AllElement[1].ElementName="MaxTempreatureStations";
			m_AllElement[2].ElementName="MinTempreature";
			m_AllElement[3].ElementName="MinTempreatureStations";
			m_AllElement[4].ElementName="MinHumidity";
			m_AllElement[5].ElementName="MinHumidityStations";
			m_AllElement[6].ElementName="MaxAirPressure";
			m_AllElement[7].ElementName="MaxAirPressureStations";
			m_AllElement[8].ElementName="MinAirPressure";
			m_AllElement[9].ElementName="MinAirPressureStations";
			m_AllElement[10].ElementName="MaxHourRain";
			m_AllElement[11].ElementName="MaxHourRainStations";
			m_AllElement[12].ElementName="MaxDayRain";
			m_AllElement[13].ElementName="MaxDayRainStations";
			m_AllElement[14].ElementName="MaxSumRain";
			m_AllElement[15].ElementName="MaxSumRainStations";
			m_AllElement[16].ElementName="MaxWindSpeed";
			m_AllElement[17].ElementName="MaxWindSpeedStations";
		}
		/// <summary>
		/// Returns true when XGlobal.sqlConn is usable afterwards. An open connection is kept as
		/// is, whatever the arguments, so changing server or database needs the old connection
		/// closed first.
		/// </summary>
		public static bool Connect(string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)//建立数据库连接
		{
			try
			{
				bool bCreate=false;
				// A connection is rebuilt only when none exists or the existing one is not Open.
				if (XGlobal.sqlConn == null)
					bCreate = true;
				else 
				{
					if (XGlobal.sqlConn.State!=ConnectionState.Open)
					{
						// A closed or broken connection is disposed and dropped so that a fresh
						// one is built from the current arguments.
						XGlobal.sqlConn.Dispose();
						XGlobal.sqlConn=null;
						bCreate=true;
					}
				}

				if (bCreate)
				{
					string strDBCon=null;
					// A blank port gives "server=host"; port 1433 gives "server=host,1433", the
					// comma form SqlClient uses for a TCP port.
					if (strPort.Trim()=="")
						strDBCon = "server=" + strServerName +
							";uid=" + strUserName +
							";pwd=" + strPassword +
							";database=" + strDatabase;
					else
						strDBCon = "server=" + strServerName +"," + strPort+
							";uid=" + strUserName +
							";pwd=" + strPassword +
							";database=" + strDatabase;

					
					XGlobal.sqlConn=new SqlConnection(strDBCon);
				}

				// Only a newly created connection reaches this branch in practice, because an
				// existing one that was not Open already set bCreate.
				if (bCreate || XGlobal.sqlConn.State !=ConnectionState.Open)
				{
					XGlobal.sqlConn.Open();
				}
			}
			catch
			{
				// Any failure, including a failed Open, is swallowed here; DisConnect nulls the
				// shared connection so the method returns false.
				DisConnect();
			}
			// Success is judged only by the shared field being non-null, since exceptions never
			// leave this method.
			return XGlobal.sqlConn != null;
		}

		/// <summary>
		/// Closes and disposes the shared connection and ignores errors while doing so. It always
		/// nulls the field, so the next Connect builds a new one.
		/// </summary>
		private static void DisConnect()//关闭数据库连接 
		{
			if (XGlobal.sqlConn != null)
			{
				try
				{
					if (XGlobal.sqlConn.State == ConnectionState.Open)
					{
						XGlobal.sqlConn.Close();
					}
					XGlobal.sqlConn.Dispose();
				}
				catch
				{
				}
				XGlobal.sqlConn = null;
			}
		}
		/// <summary>
		/// Wraps a caller-supplied column name in brackets and doubles any closing bracket, so
		/// "a]b" becomes "[a]]b]" and the name cannot end the identifier early. Null or blank input
		/// gives "[]".
		/// </summary>
		private static string QuoteColumn(string strName)
		{
			return "["+(strName ?? "").Trim().Replace("]","]]")+"]";
		}

		/// <summary>
		/// Turns a comma-separated station list into one parameter per item on the given command.
		/// It returns the placeholder list for an IN clause.
		/// </summary>
		private static string AddStationParameters(SqlCommand command,string strIDSum)
		{
			// A null or empty list still yields one item, an empty string, so the IN clause always
			// has at least one parameter.
			string[] strIDs=(strIDSum ?? "").Split(',');
			string strList="";
			for (int i=0;i<strIDs.Length;i++)
			{
				string strID=strIDs[i].Trim();
				// Items may be SQL-quoted: "'A1'" becomes A1 and "'O''B'" becomes O'B. Unquoted
				// items such as " B2 " are only trimmed.
				if (strID.Length>=2 && strID.StartsWith("'") && strID.EndsWith("'"))
					strID=strID.Substring(1,strID.Length-2).Replace("''","'");
				// Names run @sid0, @sid1, … by position. Calling this twice on one command would
				// repeat names, which is why callers build a new SqlCommand for each query. For
				// "'A1',B2" the result is "@sid0,@sid1".
				string strParam="@sid"+i;
				command.Parameters.AddWithValue(strParam,strID);
				strList=strList+(i>0?",":"")+strParam;
			}
			return strList;
		}

		/// <summary>
		/// Lists the distinct station IDs in tabtimedata, highest first, as a DataTable named 区站号.
		/// </summary>
		public System.Data.DataTable GetStations(string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)//获取数据库中的所有站号
		{
			System.Data.DataSet ds = new DataSet();
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
					SqlDataAdapter da = new SqlDataAdapter();
					cmd = new SqlCommand("select distinct 区站号 from tabtimedata order by 区站号 desc", XGlobal.sqlConn);
					da.SelectCommand = cmd;
					// Errors from Fill are not caught here and reach the caller.
					da.Fill(ds, "区站号");
			}
			// When Connect failed, the DataSet has no table of that name and the indexer returns
			// null.
			return ds.Tables["区站号"];
		}

		/// <summary>
		/// Fills rain slots 0–5 for one station from hourly 一小时雨量 values, each window starting at
		/// strDateTime. If Connect fails, no query runs and all six slots show "－".
		/// </summary>
		public Element[] GetRainStatistic(string strID,string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			m_strStationID=strID;
			m_strDate=Convert.ToDateTime(strDateTime).ToShortDateString();
			m_DateTime=Convert.ToDateTime(strDateTime);
			// Windows are inclusive at both ends, so +2h covers three hourly readings. A start of
			// 08:00 sums 08:00, 09:00 and 10:00; +5h and +11h likewise give six and twelve
			// readings.
			System.DateTime DateTime_2=m_DateTime.AddHours(2);
			System.DateTime DateTime_5=m_DateTime.AddHours(5);
			System.DateTime DateTime_11=m_DateTime.AddHours(11);//12小时雨量
			// Index i of fValue and iAvailable feeds m_Element[i]. A flag of 0 means no usable
			// hourly row was seen.
			float[] fValue=new float[6];
			int[] iAvailable=new int[6];
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					//一小时雨量
					cmd=new SqlCommand("select 一小时雨量,日期时间 from tabtimedata where 区站号=@id and 日期时间=@time",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					cmd.Parameters.AddWithValue("@time",m_DateTime);
					sdr=cmd.ExecuteReader();
					while (sdr.Read())
					{
						// Only rows exactly on the hour count. An off-hour row sets the flag back
						// to 0, so the last row read decides whether the slot is shown.
						if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
							
						{ 
							try
							{
								// The flag is set before the conversion. A row whose value cannot
								// be converted still marks the slot available and adds nothing to
								// the sum.
								iAvailable[0]=1;
								fValue[0]=Convert.ToSingle(sdr[0]);
							}
							catch
							{
							}
						}
						else
							iAvailable[0]=0;
					}
					// The reader must be closed before the next ExecuteReader on the same
					// connection.
					if (sdr!=null)
					{
						try
						{
							sdr.Close();
							sdr=null;
						}
						catch{}
					}
					//三小时雨量
					cmd=new SqlCommand("select 一小时雨量,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					cmd.Parameters.AddWithValue("@start",m_DateTime);
					// The end bound is start +2h, giving the three-hour sum in fValue[1].
					cmd.Parameters.AddWithValue("@end",DateTime_2);
					sdr=cmd.ExecuteReader();
					while (sdr.Read())
					{
					try
						{
							// The outer try only guards the date read; a failed conversion is
							// swallowed by the inner catch and the loop continues.
							if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
							{
								try
								{
									iAvailable[1]=2;
									fValue[1]=fValue[1]+Convert.ToSingle(sdr[0]);
								}
								catch
								{
								}
							}
							else
								iAvailable[1]=0;
						}
						catch{}
					}
					if (sdr!=null)
					{
						try
						{
							sdr.Close();
							sdr=null;
						}
						catch{}
					}
					//六小时雨量
					cmd=new SqlCommand("select 一小时雨量,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					cmd.Parameters.AddWithValue("@start",m_DateTime);
					// The end bound is start +5h, giving the six-hour sum in fValue[2].
					cmd.Parameters.AddWithValue("@end",DateTime_5);
					sdr=cmd.ExecuteReader();
					while (sdr.Read())
					{
						if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
						{ 
							try
							{
								iAvailable[2]=3;
								fValue[2]=fValue[2]+Convert.ToSingle(sdr[0]);
							}
							catch
							{
							}
							
						}
						else
							iAvailable[2]=0;
					}
					if (sdr!=null)
					{
						try
						{
							sdr.Close();
							sdr=null;
						}
						catch{}
					}
					//12小时雨量
					cmd=new SqlCommand("select 一小时雨量,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					cmd.Parameters.AddWithValue("@start",m_DateTime);
					// The end bound is start +11h, giving the twelve-hour sum in fValue[3].
					cmd.Parameters.AddWithValue("@end",DateTime_11);
					sdr=cmd.ExecuteReader();
					while (sdr.Read())
					{
						if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
						{ 
							try
							{
								iAvailable[3]=4;
								fValue[3]=fValue[3]+Convert.ToSingle(sdr[0]);
							}
							catch
							{
							}
						}
						else
							iAvailable[3]=0;
					}
					if (sdr!=null)
					{
						try
						{
							sdr.Close();
							sdr=null;
						}
						catch{}
					}
					//8至8小时雨量
					try
					{
						// fValue[4] covers 09:00 of the previous day to 08:00 of the given day, 24
						// hourly readings. The bounds are text built from the current culture's
						// short date, so the server must parse that form.
						string strStart8=m_DateTime.AddDays(-1).ToShortDateString()+" 09:00:00";
						string strEnd8=m_DateTime.ToShortDateString()+" 08:00:00";
						// This whole step sits in its own try, so a failure here leaves slot 4
						// unavailable and the method still runs the next window.
						cmd=new SqlCommand("select 一小时雨量,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
						cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
						cmd.Parameters.AddWithValue("@start",strStart8);
						cmd.Parameters.AddWithValue("@end",strEnd8);
						sdr=cmd.ExecuteReader();
						while (sdr.Read())
						{
							if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
							{ 
								try
								{
									iAvailable[4]=5;
									fValue[4]=fValue[4]+Convert.ToSingle(sdr[0]);
								}
								catch
								{
								}
							}
							else
								iAvailable[4]=0;
						}
					}
					catch
					{
					}
					if (sdr!=null)
					{
						try
						{
							sdr.Close();
							sdr=null;
						}
						catch{}
					}
					//20至20小时雨量
					try
					{
						// fValue[5] covers 21:00 of the previous day to 20:00 of the given day,
						// built as text the same way as the window before it.
						string strEnd20=m_DateTime.ToShortDateString()+" 20:00:00";
						string strStart20=m_DateTime.AddDays(-1).ToShortDateString()+" 21:00:00";
						cmd=new SqlCommand("select 一小时雨量,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
						cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
						cmd.Parameters.AddWithValue("@start",strStart20);
						cmd.Parameters.AddWithValue("@end",strEnd20);
						sdr=cmd.ExecuteReader();
						while (sdr.Read())
						{
							if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
							{ 
								try
								{
									iAvailable[5]=6;
									fValue[5]=fValue[5]+Convert.ToSingle(sdr[0]);
								}
								catch
								{
								}
							}
							else
								iAvailable[5]=0;
						}
					}
					catch
					{
					}
				}
				finally
				{
					// Closes the reader on every way out of the try, including an exception from a
					// query.
					if (sdr!=null)
					{
						try
						{
							sdr.Close();
							sdr=null;
						}
						catch{}
					}
				}
			}
			// Runs even when Connect failed, so all slots are always rewritten.
			for (int i=0;i<6;i++)
			{
				if (iAvailable[i]==0)
				{
					m_Element[i].ElementValue="－";
				}
				else
				{
					// Sums are stored in tenths: readings of 12, 0 and 113 sum to 125 and show as
					// "12.5". No rounding is applied, so float artefacts appear as
					// Convert.ToString prints them.
					m_Element[i].ElementValue=(Convert.ToString(fValue[i]/10));
				}
			}
			return m_Element;
		}

		/// <summary>
		/// Fills wind slots 6–13, 27 and 28 for one station over the inclusive range
		/// strStartTime–strEndTime. It first finds the peak 极大 and 最大 speeds with their direction
		/// and time, then counts the most frequent direction and the calm hours.
		/// </summary>
		public Element[] GetWindStatistic(string strID,string strStartTime,string strEndTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			m_strStationID=strID;
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					//风速统统
					cmd=new SqlCommand("select 极大风速,最大风速,日期时间,极大风向,极大风速对应时间,最大风向,最大风速对应时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end order by 日期时间 asc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					// Bounds are passed as text and parsed by the server; null becomes an empty
					// string.
					cmd.Parameters.AddWithValue("@start",strStartTime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndTime ?? "");
					sdr=cmd.ExecuteReader();
					int iCountExW=0;
					int iMaxCountW=0;
					// fWind slots are: 0 peak 极大 speed, 1 peak 最大 speed, 2 and 3 their directions.
					// They start at -1, so any non-negative speed replaces them.
					float[] fWind={-1,-1,-1,-1};
					string[] strWindTime=new string[2];
					string[] strWindDate=new string[2];
					while (sdr.Read())
					{
						// Only on-the-hour rows take part in both statistics.
						if (sdr.GetDateTime(2).Minute==0 && sdr.GetDateTime(2).Second==0)//判断是否为整点
						{
							//判断是否是极大风速
							if (fWind[0]<Convert.ToSingle(sdr[0]))
							{
								// The strict comparison and the ascending time order keep the
								// earliest of equal peaks. The counter only shows that a peak was
								// found.
								iCountExW=iCountExW+1;
								fWind[0]=Convert.ToSingle(sdr[0]);
								fWind[2]=Convert.ToSingle(sdr[3]);
								strWindTime[0]=Convert.ToString(sdr[4]);
								strWindDate[0]=Convert.ToString(sdr[2]);//极大风速出的日期
							}
							if (fWind[1]<Convert.ToSingle(sdr[1]))
							{
								iMaxCountW=iMaxCountW+1;
								fWind[1]=Convert.ToSingle(sdr[1]);
								fWind[3]=Convert.ToSingle(sdr[5]);
								strWindTime[1]=Convert.ToString(sdr[6]);
								strWindDate[1]=Convert.ToString(sdr[2]);//最大风速出的日期
							}
						}
					}
					// Speeds are stored in tenths and shown divided by 10. The direction is shown
					// as read, without scaling.
					if (iCountExW>0)
					{
						m_Element[8].ElementValue=Convert.ToString(fWind[0]/10);
						m_Element[9].ElementValue=Convert.ToString(fWind[2]);
						// The date part is the hourly row's date in the current culture's short
						// date form, followed by a space and the stored 极大风速对应时间 text.
						m_Element[10].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(strWindDate[0]).ToShortDateString())+" "+strWindTime[0];
					}
					else
					{
						m_Element[8].ElementValue="－";
						m_Element[9].ElementValue="－";
						m_Element[10].ElementValue="－";
					}
					if(iMaxCountW>0)
					{
						m_Element[11].ElementValue=Convert.ToString(fWind[1]/10);
						m_Element[12].ElementValue=Convert.ToString(fWind[3]);
						m_Element[13].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(strWindDate[1]).ToShortDateString())+" "+strWindTime[1];
					}
					else
					{
						m_Element[12].ElementValue="－";
						m_Element[13].ElementValue="－";
						m_Element[11].ElementValue="－";
					}
					// Closed here so the same command can run the direction query on the
					// connection.
					sdr.Close();

					//风向统统
					int[] iVaneStandard=new int[]{0,11,33,56,78,101,123,146,168,191,213,236,258,281,303,326,348,360};
					// Counts per sector 0–15 in the order of strVaneNames, with index 16 holding
					// calm hours.
					int[] iVane=new int[17];
					int iMaxCount=0;
					int iCount=0;
					int iMaxWV=0;//最多风向在数组中的标记
					int iSleepVane=0;//静风时数
					int iDirection=0;
					int iSpeedInst=0;
					// Only the text changes, so @id, @start and @end keep their values from the
					// speed query.
					cmd.CommandText="select 瞬时风速,瞬时风向,日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end";
					sdr=cmd.ExecuteReader();
					while(sdr.Read())
					{
						if(sdr.GetDateTime(2).Minute==0 && sdr.GetDateTime(2).Second==0)
						{
							// A null speed or direction on an hourly row throws here and ends the
							// method through the catch. Slots 6, 7, 27 and 28 then keep their
							// previous values.
							iDirection=Convert.ToInt32(sdr[1]);
							iSpeedInst=Convert.ToInt32(sdr[0]);
							// A speed of 0 counts as calm and is not binned by direction.
							if(iSpeedInst!=0)
							{
								iMaxCount=iMaxCount+1;
								// North covers 349–360 and 0–11 degrees.
								if(iDirection>=349 && iDirection<=360 || iDirection>=0 && iDirection<=11)
								{
									iVane[0]=iVane[0]+1;
								}
								else
								{
									// Example: 40 degrees matches i=2 (34–56) and counts as NE;
									// 348 matches i=15 (327–348) and counts as NNW. Directions
									// outside 0–360 match no sector but are still counted in
									// iMaxCount.
									for (int i=1;i<16;i++)
									{
										if(iDirection>=iVaneStandard[i]+1 && iDirection<=iVaneStandard[i+1])
										{
											iVane[i]=iVane[i]+1;
										}
									}
								}
							}
							else
							{
								iSleepVane=iSleepVane+1;
								iVane[16]=iVane[16]+1;
							}
						}
					}
					// The strict comparison keeps the lowest sector index among ties. If every
					// reading fell outside 0–360, no sector wins and N is reported with a count of
					// 0.
					if(iMaxCount!=0)//判断是否进行了最多风向的统计
					{
						for(int i=0;i<16;i++)
						{
							if(iVane[i]>iCount)
							{
								iCount=iVane[i];
								iMaxWV=i;
							}
						
						}
						//给最多风向赋值
						string[] strVaneNames={"N","NNE","NE","ENE","E","ESE","SE","SSE","S","SSW","SW","WSW","W","WNW","NW","NNW"};
						// Writes the winning sector's name and its hourly count.
						for(int i=0;i<16;i++)
						{
							if(i==iMaxWV)
							{
								m_Element[6].ElementValue=strVaneNames[iMaxWV];
								m_Element[7].ElementValue=Convert.ToString(iVane[i]);
							}
						}
					}
					else
					{
						// No non-calm hourly reading: the direction is "-" and the count 0.
						m_Element[6].ElementValue="-";
						m_Element[7].ElementValue="0";
					}
					// The calm symbol "C" is always written; slot 28 gets the calm-hour count or
					// the text 无静风 when there were none.
					if(iSleepVane!=0)
					{
						m_Element[27].ElementValue="C";
						m_Element[28].ElementValue=Convert.ToString(iVane[16]);
					}
					else
					{
						m_Element[27].ElementValue="C";
						m_Element[28].ElementValue="无静风";
					}
				}
				catch{}
				finally
				{
					// Close is attempted on every exit; the exception from an already closed or
					// null reader is ignored.
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
			return m_Element;
		}

		/// <summary>
		/// Fills temperature slots 14–18 for one station from the 24 hourly rows starting at
		/// strDateTime: the average air temperature and the highest and lowest extremes with their
		/// times.
		/// </summary>
		public Element[] GetTemperatureStatistic(string strID,string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			m_strStationID=strID;
			m_strDate=Convert.ToDateTime(strDateTime).ToShortDateString();
			m_DateTime=Convert.ToDateTime(strDateTime);
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				//平均气温
				try
				{
					string strTimeParams = "";
					// Builds "@t0,@t1,…,@t23" for the IN list, one placeholder per hour.
					for(int i=0;i<23;i++)
					{
						strTimeParams=strTimeParams+"@t"+i+",";
					}
					strTimeParams=strTimeParams+"@t23";
					cmd=new SqlCommand("select 空气温度,最高气温,最低气温,最高气温出现时间,最低气温出现时间,日期时间 from tabtimedata where 区站号=@id and 日期时间 in ("+strTimeParams+")",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					for(int i=0;i<24;i++)
					{
						// @ti is the start plus i hours, so only rows at exactly those 24 instants
						// match.
						cmd.Parameters.AddWithValue("@t"+i,m_DateTime.AddHours(i));
					}
					sdr=cmd.ExecuteReader();
					int iCount=0;
					int iMaxCount=0;
					int iMinCount=0;
					// Sentinels -500 and 500 in tenths lie outside normal readings, so the first
					// row replaces both.
					float[] fTemperature={0,-500,500};//0位置用来保存空气温度的,1用来保存最高温度,2用来保存最低温度
					string[] strTemperature=new string[2];
					string[] strTDate=new string[2];

					while(sdr.Read())
					{
						// The count includes every matched row. A null value throws and ends the
						// method through the catch with slots 14–18 unchanged.
						iCount=iCount+1;
						fTemperature[0]=fTemperature[0]+Convert.ToSingle(sdr[0]);
						// Strict comparison keeps the first row reaching the extreme, in the order
						// the server returns rows.
						if (Convert.ToSingle(sdr[1])>fTemperature[1])
						{
							iMaxCount=iMaxCount+1;
							fTemperature[1]=Convert.ToSingle(sdr[1]);
							strTemperature[0]=Convert.ToString(sdr[3]);
							strTDate[0]=Convert.ToString(sdr[5]);
						}
						if(Convert.ToSingle(sdr[2])<fTemperature[2])
						{
							iMinCount=iMinCount+1;
							fTemperature[2]=Convert.ToSingle(sdr[2]);
							strTemperature[1]=Convert.ToString(sdr[4]);
							strTDate[1]=Convert.ToString(sdr[5]);
						}
					}
					if(iCount>0)
					{
						// Average is sum / count / 10: readings 125 and 130 give 255/2/10 = 12.75,
						// which RemovePoint turns into "12.8".
						m_Element[14].ElementValue=RemovePoint((fTemperature[0]/iCount/10).ToString());//平均气温
					}	
					else
					{
						m_Element[14].ElementValue="－";
					}
					if(iMaxCount>0)
					{
						// The extremes are divided by 10 but not passed through RemovePoint.
						m_Element[15].ElementValue=(fTemperature[1]/10f).ToString();
						// The date comes from the row's 日期时间 in short date form; the time text
						// comes from 最高气温出现时间.
						m_Element[16].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(strTDate[0]).ToShortDateString())+" "+strTemperature[0];
					}
					else
					{
						m_Element[15].ElementValue="－";
						m_Element[16].ElementValue="－";
					}
					if(iMinCount>0)
					{
						m_Element[17].ElementValue=(fTemperature[2]/10f).ToString();
						m_Element[18].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(strTDate[1]).ToShortDateString())+" "+strTemperature[1];
					}
					else
					{
						m_Element[17].ElementValue="－";
						m_Element[18].ElementValue="－";
					}
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
				catch{}
				finally
				{
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
			return m_Element;
		}

		/// <summary>
		/// Fills humidity slots 19 and 20 with the lowest 最小湿度 among the 24 hourly rows from
		/// strDateTime and when it occurred.
		/// </summary>
		public Element[] GetHumidityStatistic(string strID,string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			m_strStationID=strID;
			m_strDate=Convert.ToDateTime(strDateTime).ToShortDateString();
			m_DateTime=Convert.ToDateTime(strDateTime);
			if(Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				//最小湿度
				try
				{
					string strTimeParams = "";
					for(int i=0;i<23;i++)
					{
						strTimeParams=strTimeParams+"@t"+i+",";
					}
					strTimeParams=strTimeParams+"@t23";
					cmd=new SqlCommand("select 最小湿度,最小湿度出现时间,日期时间 from tabtimedata where 区站号=@id and 日期时间 in ("+strTimeParams+")",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					for(int i=0;i<24;i++)
					{
						cmd.Parameters.AddWithValue("@t"+i,m_DateTime.AddHours(i));
					}
					sdr=cmd.ExecuteReader();
					int iCount=0;
					// Starts at 100, so only readings from 0 to 100 qualify; negative values are
					// ignored.
					float fHumidity=100;
					string strHumidity="";
					string HDate="－";
					while(sdr.Read())
					{
						try
						{
							// Using <= lets a later row equal to the current minimum replace its
							// time, so the last such row wins. Conversion errors on a row are
							// swallowed and that row is skipped.
							if(Convert.ToSingle(sdr[0])<=fHumidity && Convert.ToSingle(sdr[0])>=0)
							{
								iCount=iCount+1;
								fHumidity=Convert.ToSingle(sdr[0]);
								strHumidity=Convert.ToString(sdr[1]);
								HDate=Convert.ToString(sdr[2]);
							}
						}
						catch{}
					}
					if(iCount>0)
					{
						// Humidity is shown unscaled, unlike the tenth-based values elsewhere.
						m_Element[19].ElementValue=fHumidity.ToString();
						m_Element[20].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(HDate).ToShortDateString())+" "+strHumidity;
					}
					else
					{
						m_Element[20].ElementValue="－";
						m_Element[19].ElementValue="－";
					}
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
				catch{}
				finally
				{
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
			return m_Element;
		}
		/// <summary>
		/// Fills pressure slots 21–24 with the daily extremes over the 24 hourly rows from
		/// strDateTime. Slots 25 and 26 get the change in 本站气压 from two and five hours before
		/// strNow to strNow.
		/// </summary>
		public Element[] GetAirPressureStatistic(string strID,string strDateTime,string strNow,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			m_strStationID=strID;
			m_strDate=Convert.ToDateTime(strDateTime).ToShortDateString();
			m_DateTime=Convert.ToDateTime(strDateTime);
			System.DateTime now=Convert.ToDateTime(strNow);
			// A value of -10000 marks that no reading exists at strNow.
			int iNowPressure=0;
			if(Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				//最大气压
				try
				{
					string strTimeParams = "";
					for(int i=0;i<23;i++)
					{
						strTimeParams=strTimeParams+"@t"+i+",";
					}
					strTimeParams=strTimeParams+"@t23";
					cmd=new SqlCommand("select 最高气压,最低气压,最高气压出现时间,最低气压出现时间,日期时间 from tabTimeData where 区站号=@id and 日期时间 in ("+strTimeParams+")",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",m_strStationID ?? "");
					for(int i=0;i<24;i++)
					{
						cmd.Parameters.AddWithValue("@t"+i,m_DateTime.AddHours(i));
					}
					sdr=cmd.ExecuteReader();
					int iMaxCount=0;
					int iMinCount=0;
					// fPressure[0] starts at -1 for the maximum and fPressure[1] at 11000 for the
					// minimum, both in tenths.
					float[] fPressure={-1,11000};
					string[] strPTime=new string[2];
					string[] strPDate=new string[2];
					while(sdr.Read())
					{
						if(Convert.ToSingle(sdr[0])>fPressure[0])
						{
							iMaxCount=iMaxCount+1;
							fPressure[0]=Convert.ToSingle(sdr[0]);
							strPTime[0]=Convert.ToString(sdr[2]);
							strPDate[0]=Convert.ToString(sdr[4]);
						}
						if(Convert.ToSingle(sdr[1])<fPressure[1])
						{
							iMinCount=iMinCount+1;
							fPressure[1]=Convert.ToSingle(sdr[1]);
							strPTime[1]=Convert.ToString(sdr[3]);
							strPDate[1]=Convert.ToString(sdr[4]);
						}
					}
					if(iMaxCount>0)
					{
						// Stored in tenths: 10125 shows as "1012.5".
						m_Element[21].ElementValue=RemovePoint((fPressure[0]/10f).ToString());
						m_Element[22].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(strPDate[0]).ToShortDateString())+" "+strPTime[0];
					}
					else
					{
						m_Element[21].ElementValue="－";
						m_Element[22].ElementValue="－";
					}
					if(iMinCount>0)
					{
						m_Element[23].ElementValue=RemovePoint((fPressure[1]/10f).ToString());
						m_Element[24].ElementValue=string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(strPDate[1]).ToShortDateString())+" "+strPTime[1];
					}
					else
					{
						m_Element[23].ElementValue="－";
						m_Element[24].ElementValue="－";
					}
					if (sdr!=null)
					{
						sdr.Close();
					}
					// The command is reused, so @id and the unused @t0–@t23 stay bound alongside
					// @now.
					cmd.CommandText="select 本站气压 from tabtimedata where 区站号=@id and 日期时间=@now";
					// @now is added once. Later queries change its Value, because adding a second
					// parameter with the same name would make the command fail.
					cmd.Parameters.AddWithValue("@now",now);
					sdr=cmd.ExecuteReader();
					if(sdr.Read())
					{
						iNowPressure=Convert.ToInt32(sdr[0]);
					}
					else
						iNowPressure=-10000;
					if (sdr!=null)
					{
						sdr.Close();
					}
					// Without a current reading both differences are shown as "－".
					if (iNowPressure!=-10000)
					{
						cmd.CommandText="select 本站气压 from tabtimedata where 区站号=@id and 日期时间=@now";
						// Two hours before strNow.
						cmd.Parameters["@now"].Value=now.AddHours(-2);
						sdr=cmd.ExecuteReader();
						if(sdr.Read())
						{
							// Current minus earlier, in whole units: 10125 now and 10100 earlier
							// give 1012.5 − 1010.0 = "2.5". The result is negative when pressure
							// fell.
							m_Element[25].ElementValue=RemovePoint((iNowPressure/10f-Convert.ToSingle(sdr[0])/10).ToString());
						}
						else
							m_Element[25].ElementValue="－";

						if (sdr!=null)
						{
							sdr.Close();
						}
						cmd.CommandText="select 本站气压 from tabtimedata where 区站号=@id and 日期时间=@now";
						// Five hours before strNow, giving slot 26.
						cmd.Parameters["@now"].Value=now.AddHours(-5);
						sdr=cmd.ExecuteReader();
						if (sdr.Read())
						{
							m_Element[26].ElementValue=RemovePoint((iNowPressure/10f-Convert.ToSingle(sdr[0])/10).ToString());
						}
						else
							m_Element[26].ElementValue="－";
						if (sdr!=null)//添加对象回收机制
						{
							sdr.Close();
						}
					}
					else
					{
						m_Element[25].ElementValue="－";
						m_Element[26].ElementValue="－";
					}
				}
				catch{}
				finally
				{
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
			return m_Element;
		}

		/// <summary>
		/// Sums 一小时雨量 and finds the maximum and minimum of caller-named columns over an inclusive
		/// range for one station. It returns five strings: total, maximum, time of maximum,
		/// minimum, time of minimum.
		/// </summary>
		public string[] GetHistoryStatistic(string strID,string MaxValue,string MinValue,string MaxValueTime,string MinValueTime,string strStartDatetime,string strEndDatetime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			string[] strReturn=new string[5];
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					// The four caller-supplied names go through QuoteColumn because column names
					// cannot be bound as parameters.
					cmd=new SqlCommand("select 一小时雨量,"+QuoteColumn(MaxValue)+" ,"+QuoteColumn(MinValue)+","+QuoteColumn(MaxValueTime)+","+QuoteColumn(MinValueTime)+",日期时间 "+
						"from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",strID ?? "");
					cmd.Parameters.AddWithValue("@start",strStartDatetime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndDatetime ?? "");
					sdr=cmd.ExecuteReader();
					// fValueHistory slots: 0 the running rain sum, 1 the maximum starting at
					// -1000, 2 the minimum starting at 11000, all in tenths.
					float[] fValueHistory=new float[3]{0,-1000,11000};
					int[] iCountHistory=new int[3]{0,0,0};
					string strMaxTime="";
					string strMinTime="";
					while (sdr.Read())
					{
						// Only on-the-hour rows are counted.
						if(sdr.GetDateTime(5).Minute==0 && sdr.GetDateTime(5).Second==0)
						{  
							try
							{
								// The counter rises before conversion, so a row that fails later
								// still counts toward the sum having data.
								iCountHistory[0]=iCountHistory[0]+1;
								fValueHistory[0]=fValueHistory[0]+Convert.ToSingle(sdr[0]);
								if(Convert.ToSingle(sdr[1])>fValueHistory[1])
								{
									iCountHistory[1]=iCountHistory[1]+1;
									fValueHistory[1]=Convert.ToSingle(sdr[1]);
									// Builds "year-month-day HH:mm" from the row's date without
									// zero padding, so month 3 prints as 3. The time comes from
									// the MaxValueTime column and is formatted as HH:mm when that
									// column holds a date/time value.
									strMaxTime=sdr.GetDateTime(5).Year.ToString()+"-"+sdr.GetDateTime(5).Month.ToString()+"-"+sdr.GetDateTime(5).Day.ToString()+" "+String.Format("{0:HH:mm}",
										sdr[3]);
								}
								if(Convert.ToSingle(sdr[2])<fValueHistory[2])
								{
									iCountHistory[2]=iCountHistory[2]+1;
									fValueHistory[2]=Convert.ToSingle(sdr[2]);
									strMinTime=sdr.GetDateTime(5).Year.ToString()+"-"+sdr.GetDateTime(5).Month.ToString()+"-"+sdr.GetDateTime(5).Day.ToString()+" "+String.Format("{0:HH:mm}",
										sdr[4]);
								}
							}
							catch{}
						}
					}
					if(iCountHistory[0]>0)
					{
						// The total is divided by 10 and rounded to one decimal by RemovePoint.
						strReturn[0]=(RemovePoint(Convert.ToString(fValueHistory[0]/10)));
					}
					else
						strReturn[0]="－";
					if(iCountHistory[1]>0)
					{
						strReturn[1]=(RemovePoint(Convert.ToString(fValueHistory[1]/10)));
						strReturn[2]=strMaxTime;
					}
					else
					{
						strReturn[1]="－";
						strReturn[2]="－";
					}
					if(iCountHistory[2]>0)
					{
						strReturn[3]=(RemovePoint(Convert.ToString(fValueHistory[2]/10)));
						strReturn[4]=strMinTime;
					}
					else
					{
						strReturn[3]="－";
						strReturn[4]="－";
					}
					sdr.Close();
				}
				catch{}
				finally
				{
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
			return strReturn;
		}

		/// <summary>
		/// Returns the average, maximum, minimum and sum of one caller-named column over the hourly
		/// rows in an inclusive range for one station. Missing results are "－".
		/// </summary>
		public string[] GetCustomStatistic(string strID,string strItem,string strStartDatetime,string strEndDatetime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			string[] strReturn=new string[4];
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					// The column name is quoted by QuoteColumn; ID and bounds are parameters.
					cmd=new SqlCommand("select "+QuoteColumn(strItem)+",日期时间 from tabtimedata where 区站号=@id and 日期时间>=@start and 日期时间<=@end",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@id",strID ?? "");
					cmd.Parameters.AddWithValue("@start",strStartDatetime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndDatetime ?? "");
					sdr=cmd.ExecuteReader();
					// Maximum starts at -1000 and minimum at 100000 so the first hourly value
					// replaces both.
					float[] fValueHistory=new float[3]{0,-1000,100000};
					int iCountHistory=0;
					int iCountHistoryMax=0;
					int iCountHistoryMin=0;
					while (sdr.Read())
					{
						// A null value throws here and is caught outside the loop, leaving all
						// four results null.
						if(sdr.GetDateTime(1).Minute==0 && sdr.GetDateTime(1).Second==0)
						{  
							iCountHistory=iCountHistory+1;
							fValueHistory[0]=fValueHistory[0]+Convert.ToSingle(sdr[0]);
							if(fValueHistory[1]<Convert.ToSingle(sdr[0]))
							{
								iCountHistoryMax=iCountHistoryMax+1;
								fValueHistory[1]=Convert.ToSingle(sdr[0]);
							}
							if(fValueHistory[2]>Convert.ToSingle(sdr[0]))
							{
								iCountHistoryMin=iCountHistoryMin+1;
								fValueHistory[2]=Convert.ToSingle(sdr[0]);
							}
						}
					}
					if(iCountHistory>0)
					{
						//数据转换条件
						if(strItem.Trim()=="相对湿度")
						{
							// 相对湿度 is reported unscaled; every other column is treated as stored
							// in tenths.
							strReturn[0]=RemovePoint(Convert.ToString(fValueHistory[0]/iCountHistory));
							strReturn[3]=Convert.ToString(fValueHistory[0]);
						}
						else
						{
							// Example for a tenth-based column: values 600 and 620 give an average
							// of 1220/2/10 = "61" and a sum of "122".
							strReturn[0]=RemovePoint(Convert.ToString(fValueHistory[0]/iCountHistory/10));
							strReturn[3]=Convert.ToString(fValueHistory[0]/10);
						}
					}
					else
					{	
						strReturn[0]="－";
						strReturn[3]="－";
					}
					if(iCountHistoryMax>0)
					{
						if(strItem.Trim()=="相对湿度")
						{
							strReturn[1]=Convert.ToString(fValueHistory[1]);
						}
						else
						{
							strReturn[1]=RemovePoint(Convert.ToString(fValueHistory[1]/10));
						}
					}
					else
						strReturn[1]="－";
					if(iCountHistoryMin>0)
					{
						if(strItem.Trim()=="相对湿度")
						{
							strReturn[2]=Convert.ToString(fValueHistory[2]);
						}
						else
						{
							strReturn[2]=RemovePoint(Convert.ToString(fValueHistory[2]/10));
						}
					}
					else
						strReturn[2]="－";
					sdr.Close();
				}
				catch{}
				finally
				{
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
			return strReturn;
		}
		/// <summary>
		/// Rounds a decimal string to one place by looking only at the second decimal digit.
		/// "12.46" becomes "12.5", "12.44" becomes "12.4", "12.4" and "12" stay unchanged.
		/// </summary>
		public string RemovePoint(string strValue)
		{
			// Splitting on '.' means text without a dot, such as integers, is returned unchanged.
			string[] strPrefix=strValue.Split('.');//根据"."分割数据
			string strTempdecimal="";//用来保存处理之后的数据
			if (strPrefix.Length>1)//strPrefix[1]不空
			{
				char[] chPostfix=strPrefix[1].ToCharArray();//如果有小数点后的数据的话
				// Only the second digit decides the rounding, so "12.449" becomes "12.4".
				if (chPostfix.Length>1)
				{
					//作为字符的后一位和传矩阵的字符串前一位比较进行四舍五入
					if (Convert.ToInt32(chPostfix[1].ToString())>=5)
					{
						strPrefix[1]=(Convert.ToInt32(chPostfix[0].ToString())+1).ToString();
					}
					else
					{
						strPrefix[1]=chPostfix[0].ToString();
					}
				}
				// Carry into the whole part when rounding gives 10: "12.96" gives "13.0" and
				// "-3.96" gives "-4.0".
				if (Convert.ToInt32(strPrefix[1])>9)//由于圆整操作导致前面的数据增加1
				{
					// The sign is taken off before adding 1, so a negative value grows in
					// magnitude.
					if (strPrefix[0].StartsWith("-"))
						strPrefix[0]="-"+(Convert.ToInt32(strPrefix[0].Substring(1))+1).ToString();
					else
						strPrefix[0]=(Convert.ToInt32(strPrefix[0])+1).ToString();
					strPrefix[1]="0";
				}
				strTempdecimal=strPrefix[0]+"."+strPrefix[1];//组合成字符串
			}
			else
			{
				//若只有小数点前一位的数据则该处理无意义
				strTempdecimal=strPrefix[0];
			}
			// With one decimal digit the input comes back unchanged, e.g. "7.3".
			return 	strTempdecimal;
		}
		/// <summary>
		/// Finds the highest and lowest temperature at one time among the listed stations and fills
		/// slots 0–3. It also records which stations reached each value.
		/// </summary>
		public AllStationElement[] GetAllStationsTemperatureStatistic(string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase,string strIDSum)
		{
			if(Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					cmd=new SqlCommand();
					cmd.Connection=XGlobal.sqlConn;
					// A fresh command is made so AddStationParameters can add its @sid parameters
					// without clashing with earlier ones.
					cmd.CommandText="select 区站号,最高气温,空气温度 from tabtimedata where 日期时间=@time and 区站号 in ("+AddStationParameters(cmd,strIDSum)+") order by 空气温度 desc";
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int[] iAvailable=new int[2];
					string strMaxCountStation="";
					string strMinCountStation="";
					// Sentinels in tenths: any real reading replaces -1000 for the maximum and
					// 1000 for the minimum.
					float fMaxValue=-1000;
					float fMinValue=1000;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							// Uses 最高气温 when present and falls back to 空气温度 when it is empty; a
							// row with both empty is skipped.
							if(sdr[1].ToString().Length>0 || sdr[2].ToString().Length>0)
							{
								if(sdr[1].ToString().Length>0)
								{
									// Each row at or above the running maximum appends its
									// station. The list therefore holds every station that raised
									// or matched the maximum, in read order.
									if(fMaxValue<=Convert.ToSingle(sdr[1]))
									{
										iAvailable[0]=iAvailable[0]+1;
										fMaxValue=Convert.ToSingle(sdr[1]);
										strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
									}
								}
								else
								{
									if(sdr[2].ToString().Length>0 && fMaxValue<=Convert.ToSingle(sdr[2]))
									{
										iAvailable[0]=iAvailable[0]+1;
										fMaxValue=Convert.ToSingle(sdr[2]);
										strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
									}
								}
							}
						}		
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					// A second fresh command again, since the station parameters are added anew
					// for this query.
					cmd=new SqlCommand();
					cmd.Connection=XGlobal.sqlConn;
					cmd.CommandText="select 区站号,最低气温,空气温度 from tabtimedata where 日期时间=@time and 区站号 in ("+AddStationParameters(cmd,strIDSum)+") order by 空气温度 asc";
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0 || sdr[2].ToString().Length>0)
							{
								if(sdr[1].ToString().Length>0)
								{
									// Mirror of the maximum scan: rows at or below the running
									// minimum append their station, using 最低气温 or else 空气温度.
									if(fMinValue>=Convert.ToSingle(sdr[1]))
									{
										iAvailable[1]=iAvailable[1]+1;
										fMinValue=Convert.ToSingle(sdr[1]);
										strMinCountStation=strMinCountStation+sdr[0].ToString()+",";
									}
								}
								else
								{
									if(sdr[2].ToString().Length>0 && fMinValue>=Convert.ToSingle(sdr[2]))
									{
										iAvailable[1]=iAvailable[1]+1;
										fMinValue=Convert.ToSingle(sdr[2]);
										strMinCountStation=strMinCountStation+sdr[0].ToString()+",";
									}
								}
							}
						}		
					}
					if (iAvailable[0]!=0)
					{
                        m_AllElement[0].ElementValue=RemovePoint((fMaxValue/10f).ToString());
						// Drops the trailing comma; a non-zero count guarantees at least one
						// station was appended.
						m_AllElement[1].ElementValue=strMaxCountStation.Substring(0,strMaxCountStation.Length-1);
					}
					else
					{
						m_AllElement[0].ElementValue="－";
						m_AllElement[1].ElementValue="－";
					}
					if (iAvailable[1]!=0)
					{
                        m_AllElement[2].ElementValue=RemovePoint((fMinValue/10f).ToString());
						m_AllElement[3].ElementValue=strMinCountStation.Substring(0,strMinCountStation.Length-1);
					}
					else
					{
						m_AllElement[2].ElementValue="－";
						m_AllElement[3].ElementValue="－";
					}
					if (sdr!=null)
					{
						sdr.Close();
						sdr=null;
					}
				}
				catch{}
				finally
				{
					if (sdr!=null)
					{
						sdr.Close();
						sdr=null;
					}
				}
			}
			return m_AllElement;
		}
		/// <summary>
		/// Finds the lowest humidity at one time among the listed stations and fills slots 4 and 5
		/// with the value and the stations reaching it.
		/// </summary>
		public AllStationElement[] GetAllStationsHumidityStatistic(string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase,string strIDSum)
		{
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					cmd=new SqlCommand();
					cmd.Connection=XGlobal.sqlConn;
					// The station parameters are added to this new command before its text is set.
					cmd.CommandText="select 区站号,最小湿度,相对湿度 from tabtimedata where 日期时间=@time and 区站号 in ("+AddStationParameters(cmd,strIDSum)+") order by 相对湿度 desc";
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int iAvailable=0;
					string strMinCountStation="";
					int iMinValue=1000;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0 || sdr[2].ToString().Length>0)
							{
								if(sdr[1].ToString().Length>0)
								{
									// Uses 最小湿度, or 相对湿度 when that is empty. Negative values are
									// ignored, and <= appends every station that lowered or
									// matched the running minimum.
									if(iMinValue>=Convert.ToInt32(sdr[1]) && Convert.ToInt32(sdr[1])>=0)
									{
										iAvailable=iAvailable+1;
										iMinValue=Convert.ToInt32(sdr[1]);
										strMinCountStation=strMinCountStation+sdr[0].ToString()+",";
									}
								}
								else
								{
									if(sdr[2].ToString().Length>0 && iMinValue>=Convert.ToInt32(sdr[2]) && Convert.ToInt32(sdr[2])>=0)
									{
										iAvailable=iAvailable+1;
										iMinValue=Convert.ToInt32(sdr[2]);
										strMinCountStation=strMinCountStation+sdr[0].ToString()+",";
									}
								}
							}
						}
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if (iAvailable!=0)
					{
						// Humidity is shown unscaled.
						m_AllElement[4].ElementValue=Convert.ToString(iMinValue);
						m_AllElement[5].ElementValue=strMinCountStation.Substring(0,strMinCountStation.Length-1);
					}
					else
					{
						m_AllElement[4].ElementValue="－";
						m_AllElement[5].ElementValue="－";
					}
				}
				catch{}
				finally
				{
					sdr.Close();
				}
			}
			return m_AllElement;
		}
		/// <summary>
		/// Finds the highest and lowest pressure at one time among the listed stations and fills
		/// slots 6–9. Each value comes from 最高气压 or 最低气压, or from 本站气压 when that is empty.
		/// </summary>
		public AllStationElement[] GetAllStationsAirPressureStatistic(string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase,string strIDSum)
		{
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					cmd=new SqlCommand();
					cmd.Connection=XGlobal.sqlConn;
					cmd.CommandText="select 区站号,最高气压,本站气压 from tabtimedata where 日期时间=@time and 区站号 in ("+AddStationParameters(cmd,strIDSum)+") order by 本站气压 desc";
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int[] iAvailable=new int[2];
					string strMaxCountStation="";
					string strMinCountStation="";
					// Sentinels in tenths: any real reading replaces -1000 for the maximum and
					// 100000 for the minimum.
					float fMaxValue=-1000;
					float fMinValue=100000;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0 || sdr[2].ToString().Length>0)
							{
								if(sdr[1].ToString().Length>0)
								{
									// Stations reaching or matching the running maximum are
									// appended, so the list can hold stations passed on the way
									// up.
									if(fMaxValue<=Convert.ToSingle(sdr[1]))
									{
										iAvailable[0]=iAvailable[0]+1;
										fMaxValue=Convert.ToSingle(sdr[1]);
										strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
									}
								}
								else
								{
									if(sdr[2].ToString().Length>0 && fMaxValue<=Convert.ToSingle(sdr[2]))
									{
										iAvailable[0]=iAvailable[0]+1;
										fMaxValue=Convert.ToSingle(sdr[2]);
										strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
									}
								}
							}
						}
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					// A new command so the second AddStationParameters call does not duplicate
					// @sid names.
					cmd=new SqlCommand();
					cmd.Connection=XGlobal.sqlConn;
					cmd.CommandText="select 区站号,最低气压,本站气压 from tabtimedata where 日期时间=@time and 区站号 in ("+AddStationParameters(cmd,strIDSum)+") order by 本站气压 asc";
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0 || sdr[2].ToString().Length>0)
							{
								if(sdr[1].ToString().Length>0)
								{
									if(fMinValue>=Convert.ToSingle(sdr[1]))
									{
										iAvailable[1]=iAvailable[1]+1;
										fMinValue=Convert.ToSingle(sdr[1]);
										strMinCountStation=strMinCountStation+sdr[0].ToString()+",";
									}
								}
								else
								{
									if(sdr[2].ToString().Length>0 && fMinValue>=Convert.ToSingle(sdr[2]))
									{
										iAvailable[1]=iAvailable[1]+1;
										fMinValue=Convert.ToSingle(sdr[2]);
										strMinCountStation=strMinCountStation+sdr[0].ToString()+",";
									}
								}
							}
						}
					}
					if (iAvailable[0]!=0)
					{
                        m_AllElement[6].ElementValue=RemovePoint((fMaxValue/10f).ToString());
						m_AllElement[7].ElementValue=strMaxCountStation.Substring(0,strMaxCountStation.Length-1);
					}
					else
					{
						m_AllElement[6].ElementValue="－";
						m_AllElement[7].ElementValue="－";
					}
					if (iAvailable[1]!=0)
					{                       
						// Stored in tenths and rounded to one decimal before display.
						m_AllElement[8].ElementValue=RemovePoint((fMinValue/10f).ToString());
						m_AllElement[9].ElementValue=strMinCountStation.Substring(0,strMinCountStation.Length-1);
					}
					else
					{
						m_AllElement[8].ElementValue="－";
						m_AllElement[9].ElementValue="－";
					}
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
				catch{}
				finally
				{
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
			}
			return m_AllElement;
		}
		/// <summary>
		/// Finds the largest hourly rain at one time across every station in the table, with no
		/// station filter, and fills slots 10 and 11.
		/// </summary>
		public AllStationElement[] GetAllStationsRainStatistic(string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					cmd=new SqlCommand("select 区站号,一小时雨量 from tabtimedata where 日期时间=@time order by 一小时雨量 desc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int[] iAvailable=new int[2];
					string strMaxCountStation="";
					int iMaxValue=-1000;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0)
							{
								// Rows arrive in descending order of the same column. The first
								// non-empty value sets the maximum and later rows append only when
								// equal to it, so the list names stations tied at the top.
								if(iMaxValue<=Convert.ToInt32(sdr[1]))
								{
									iAvailable[0]=iAvailable[0]+1;
									iMaxValue=Convert.ToInt32(sdr[1]);
									strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
								}
							}
						}				
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if (iAvailable[0]!=0)
					{
                        // Stored in tenths: 253 shows as "25.3".
                        m_AllElement[10].ElementValue=RemovePoint((iMaxValue/10f).ToString());
						m_AllElement[11].ElementValue=strMaxCountStation.Substring(0,strMaxCountStation.Length-1);
					}
					else
					{
						m_AllElement[10].ElementValue="－";
						m_AllElement[11].ElementValue="－";
					}
				}
				catch{}
				finally
				{
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
			}
			return m_AllElement;
		}
		/// <summary>
		/// Finds the largest single hourly rain per station over an inclusive range and fills slots
		/// 12 and 13 with the top value and the stations sharing it.
		/// </summary>
		public AllStationElement[] GetAllStationsMaxRainMaxStatistic(string strStartDateTime,string strEndDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					// The right(日期时间,5) tests keep on-the-hour rows. SQL Server's default
					// datetime-to-text form ends in minutes and AM or PM, such as ":00AM". The
					// "pM" literal matches only under a case-insensitive collation.
					cmd=new SqlCommand("select 区站号,max(一小时雨量) as 日最大雨量 from tabtimedata where 日期时间>=@start and 日期时间<=@end and (right(日期时间,5)=':00AM' OR right(日期时间,5)=':00pM') group by 区站号 order by 日最大雨量 desc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@start",strStartDateTime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int[] iAvailable=new int[2];
					string strMaxCountStation="";
					int iMaxValue=-1;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0)
							{
								// Per-station maxima arrive highest first, so only stations tied
								// with the first value get appended.
								if(iMaxValue<=Convert.ToInt32(sdr[1]))
								{
									iAvailable[0]=iAvailable[0]+1;
									iMaxValue=Convert.ToInt32(sdr[1]);
									strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
								}
							}
						}				
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if (iAvailable[0]!=0)
					{
                        m_AllElement[12].ElementValue=RemovePoint((iMaxValue/10f).ToString());
						m_AllElement[13].ElementValue=strMaxCountStation.Substring(0,strMaxCountStation.Length-1);
					}
					else
					{
						m_AllElement[12].ElementValue="－";
						m_AllElement[13].ElementValue="－";
					}
				}
				catch{}
				finally
				{
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
			}
			return m_AllElement;
		}
		/// <summary>
		/// Same pattern as the maximum above, but sums hourly rain per station over the range and
		/// fills slots 14 and 15 with the largest total and the stations sharing it.
		/// </summary>
		public AllStationElement[] GetAllStationsSumRainMaxStatistic(string strStartDateTime,string strEndDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					cmd=new SqlCommand("select 区站号,sum(一小时雨量) as 累计雨量 from tabtimedata where 日期时间>=@start and 日期时间<=@end and (right(日期时间,5)=':00AM' OR right(日期时间,5)=':00pM') group by 区站号 order by 累计雨量 desc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@start",strStartDateTime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int[] iAvailable=new int[2];
					string strMaxCountStation="";
					int iMaxValue=-1;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0)
							{
								// Totals arrive highest first, so the list ends up with the
								// stations tied at the largest sum.
								if(iMaxValue<=Convert.ToInt32(sdr[1]))
								{
									iAvailable[0]=iAvailable[0]+1;
									iMaxValue=Convert.ToInt32(sdr[1]);
									strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
								}
							}
						}				
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if (iAvailable[0]!=0)
					{
                        m_AllElement[14].ElementValue=RemovePoint((iMaxValue/10f).ToString());
						m_AllElement[15].ElementValue=strMaxCountStation.Substring(0,strMaxCountStation.Length-1);
					}
					else
					{
						m_AllElement[14].ElementValue="－";
						m_AllElement[15].ElementValue="－";
					}
				}
				catch{}
				finally
				{
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
			}
			return m_AllElement;
		}
		/// <summary>
		/// Groups the listed stations by their 24-hour rain total ending at dt into six bands from
		/// iLevel. Each result reads "count/stations,percent%".
		/// </summary>
		public string[] GetAllStationsRainLevelStatistic(int[] iLevel,DateTime dt,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase,string strIDSum)
		{
			// Results stay empty strings if any exception occurs, since they are filled only after
			// the read loop.
			string[] strReturn=new string[6]{"","","","","",""};
			int[] iLevelCount=new int[6];
			int iCount=0;
			// The station count comes from the list itself, not from the rows found. strIDSum must
			// not be null because it is split before the try.
			int iStationCount=strIDSum.Split(',').Length;
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					// Local command and reader shadow the fields, so this method leaves cmd and
					// sdr untouched.
					SqlCommand cmd=new SqlCommand();
					cmd.Connection=XGlobal.sqlConn;
					cmd.CommandText="select 区站号,sum(一小时雨量) as 日累计雨量 from tabtimedata where 日期时间>=@start and 日期时间<=@end and (right(日期时间,5)=':00AM' OR right(日期时间,5)=':00pM') and 区站号 in ("+AddStationParameters(cmd,strIDSum)+")  group by 区站号 order by 日累计雨量 desc";
					// From dt−23h to dt inclusive gives 24 hourly readings per station.
					cmd.Parameters.AddWithValue("@start",dt.AddHours(-23));
					cmd.Parameters.AddWithValue("@end",dt);
					SqlDataReader sdr=cmd.ExecuteReader();
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0 && sdr[1].ToString().Length>0)
						{
							for(int j=0;j<=5;j++)
							{
								// Band j covers iLevel[j]+1 to iLevel[j+1], so iLevel needs at
								// least seven entries. A total at or below iLevel[0], or above
								// iLevel[6], lands in no band. GetInt32 requires the sum to be an
								// int column.
								if(sdr.GetInt32(1)>=iLevel[j]+1 && sdr.GetInt32(1)<=iLevel[j+1])
								{
									iLevelCount[j]=iLevelCount[j]+1;
									iCount+=1;
									break;
								}
							}
						}				
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if(iCount>0)
					{
						for(int k=0;k<=5;k++)
						{
							// Example: 3 of 8 listed stations in a band gives "3/8,37.5%"; 1 of 3
							// gives 33.33… and prints "1/3,33.3%".
							strReturn[k]=iLevelCount[k].ToString()+"/"+Convert.ToString(iStationCount)+","+RemovePoint(Convert.ToString(Convert.ToSingle(iLevelCount[k]*100)/iStationCount))+"%";
						}
					}
					else
					{
						for(int k=0;k<=5;k++)
						{
							// When no station fell in any band, every band reads "0/n,0%".
							strReturn[k]="0/"+Convert.ToString(iStationCount)+","+"0%";
						}
					}
				}
				catch{}
			}
			return strReturn;
		}
		/// <summary>
		/// Counts hourly 十分风速 readings across all stations into 13 bands from iLevel, each station
		/// at most once per band. Each result reads "count-percent%", with the percentage taken of
		/// all band counts.
		/// </summary>
		public string[] GetAllStationsWindLevelStatistic(int[] iLevel,string strStartDateTime,string strEndDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			string[] strReturn=new string[13]{"","","","","","","","","","","","","",};
			int[] iLevelCount=new int[13];
			int iCount=0;
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					SqlCommand cmd=new SqlCommand("select 区站号,十分风速 from tabtimedata where 日期时间>=@start and 日期时间<=@end and (right(日期时间,5)=':00AM' OR right(日期时间,5)=':00pM')  order by 区站号 desc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@start",strStartDateTime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndDateTime ?? "");
					// Local command and reader, so the shared fields are not touched.
					SqlDataReader sdr=cmd.ExecuteReader();
					// Last station counted in each band. Rows are ordered by station, so one
					// station's rows are consecutive and a repeat in the same band is skipped.
					string[] strLastStation = new string[13]{"","","","","","","","","","","","","",};
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0 && sdr[1].ToString().Length>0)
						{
							for(int k=0;k<=12;k++)
							{
								// Band k covers iLevel[k]+1 to iLevel[k+1], so iLevel needs at
								// least 14 entries. A row already counted for its station in that
								// band is skipped and the loop tries the next band.
								if(sdr.GetInt32(1)>=iLevel[k]+1 && sdr.GetInt32(1)<=iLevel[k+1] && strLastStation[k]!=sdr[0].ToString())
								{
									iLevelCount[k]+=1;
									iCount+=1;
									strLastStation[k]=sdr[0].ToString();
									break;
								}
							}
						}				
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if(iCount==0)
					{
						for(int k=0;k<=12;k++)
						{
							strReturn[k]="0-0%";
						}
					}
					else
					{
						for(int k=0;k<=12;k++)
						{
							// Integer percent of the total counted: band counts 2, 1 and 1 give
							// "2-50%", "1-25%", "1-25%".
							strReturn[k]=iLevelCount[k].ToString()+"-"+iLevelCount[k]*100/iCount+"%";
						}
					}
				}
				catch{}
			}
			return strReturn;
		}
		/// <summary>
		/// Finds the largest 最大风速 at one time across every station and fills slots 16 and 17 with
		/// the value and the tied stations.
		/// </summary>
		public AllStationElement[] GetAllStationsWindStatistic(string strDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					cmd=new SqlCommand("select 区站号,最大风速 from tabtimedata where 日期时间=@time order by 最大风速 desc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@time",strDateTime ?? "");
					sdr=cmd.ExecuteReader();
					int[] iAvailable=new int[2];
					string strMaxCountStation="";
					int iMaxValue=-10000;
					while(sdr.Read())
					{
						if(sdr[0].ToString().Length>0)
						{
							if(sdr[1].ToString().Length>0)
							{
								// Descending order on the same column means only stations equal to
								// the first value are appended.
								if(iMaxValue<=Convert.ToInt32(sdr[1]))
								{
									iAvailable[0]=iAvailable[0]+1;
									iMaxValue=Convert.ToInt32(sdr[1]);
									strMaxCountStation=strMaxCountStation+sdr[0].ToString()+",";
								}
							}
						}				
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
					if (iAvailable[0]!=0)
					{
						m_AllElement[16].ElementValue=RemovePoint((iMaxValue/10f).ToString());
						m_AllElement[17].ElementValue=strMaxCountStation.Substring(0,strMaxCountStation.Length-1);
					}
					else
					{
						m_AllElement[16].ElementValue="－";
						m_AllElement[17].ElementValue="－";
					}
				}
				catch{}
				finally
				{
					if (sdr!=null)
					{
						sdr.Close();
					}
				}
			}
			return m_AllElement;
		}

		/// <summary>
		/// Fills a ListView with per-station aggregates over an inclusive range of hourly rows,
		/// advancing the progress bar one step per row. The index picks the measure: 0 wind, 1
		/// rain, 2 temperature, 3 humidity, 4 pressure.
		/// </summary>
		public void GetAllQueryCustomStatistic(ListView lv,ProgressBar p,int index,string strStartDateTime,string strEndDateTime,string strServerName,string strPort,string strUserName,string strPassword,string strDatabase)
		{
			// Columns and rows are cleared first, and columns are added before connecting, so a
			// failed connection leaves headers with no rows.
			lv.Columns.Clear();
			lv.Items.Clear();
			string strItem="";
			// The select list and the column headers must stay in step: column k of the query
			// fills sub-item k of each row.
			if (index==0)
			{
				strItem="avg(十分风速) as 平均风速,Max(最大风速) as 最大风速";
				lv.Columns.Add("站号",60,HorizontalAlignment.Center);
				lv.Columns.Add("平均风速",90,HorizontalAlignment.Center);
				lv.Columns.Add("最大风速",90,HorizontalAlignment.Center);
			}
			else if(index==1)
			{
				strItem="max(一小时雨量) as 最多雨量,sum(一小时雨量) as 累计雨量";
				lv.Columns.Add("站号",60,HorizontalAlignment.Center);
				lv.Columns.Add("最大小时雨强",110,HorizontalAlignment.Center);
				lv.Columns.Add("累计雨量",90,HorizontalAlignment.Center);
			}
			else if(index==2)
			{
				strItem="avg(空气温度) as 平均温度,max(最高气温) as 最高气温,min(最低气温) as 最低气温";
				lv.Columns.Add("站号",50,HorizontalAlignment.Center);
				lv.Columns.Add("平均气温",70,HorizontalAlignment.Center);
				lv.Columns.Add("最高气温",70,HorizontalAlignment.Center);
				lv.Columns.Add("最低气温",70,HorizontalAlignment.Center);
			}
			else if(index==3)
			{
				strItem="min(最小湿度) as 最小湿度,avg(相对湿度) as 平均湿度";
				lv.Columns.Add("站号",60,HorizontalAlignment.Center);
				lv.Columns.Add("最小湿度",90,HorizontalAlignment.Center);
				lv.Columns.Add("平均湿度",90,HorizontalAlignment.Center);
			}
			else if(index==4)
			{
				strItem="avg(本站气压) as 本站平均气压,max(最高气压) as 最高气压,min(最低气压) as 最低气压";
				lv.Columns.Add("站号",50,HorizontalAlignment.Center);
				lv.Columns.Add("平均气压",70,HorizontalAlignment.Center);
				lv.Columns.Add("最高气压",70,HorizontalAlignment.Center);
				lv.Columns.Add("最低气压",70,HorizontalAlignment.Center);
			}
			if (Connect(strServerName,strPort,strUserName,strPassword,strDatabase))
			{
				try
				{
					// Groups the hourly rows by station and applies the chosen aggregates, newest
					// station ID first.
					SqlCommand cmd=new SqlCommand("select 区站号,"+strItem+" from tabtimedata where 日期时间>=@start and 日期时间<=@end and (right(日期时间,5)=':00AM' OR right(日期时间,5)=':00pM')  group by 区站号 order by 区站号 desc",XGlobal.sqlConn);
					cmd.Parameters.AddWithValue("@start",strStartDateTime ?? "");
					cmd.Parameters.AddWithValue("@end",strEndDateTime ?? "");
					SqlDataReader sdr=cmd.ExecuteReader();
					while(sdr.Read())
					{
						// Stops one short of Maximum while reading, so the bar is full only once
						// all rows are read.
						if(p.Value<p.Maximum-1)
							p.Value+=1;
						
						if(sdr[0].ToString().Length>0)
						{
							ListViewItem lvi = new ListViewItem(sdr[0].ToString());
							// An empty aggregate, such as a station with only null readings, shows
							// "－－－－" so every row keeps its column count.
							for(int k=1;k<sdr.FieldCount;k++)
							{
								if(sdr[k].ToString().Length>0)
								{
									lvi.SubItems.Add(sdr[k].ToString());
								}
								else
								{
									lvi.SubItems.Add("－－－－");
								}
							}
							lv.Items.Add(lvi);
						}
					}
					// Marks completion even when fewer rows than Maximum were read.
					p.Value=p.Maximum;
					if(sdr!=null)
					{
						sdr.Close();
					}
				}
				catch
				{
					if(sdr!=null)
					{
						sdr.Close();
					}
				}
				finally
				{
					try
					{
						sdr.Close();
					}
					catch{}
				}
			}
		}
	}
}
