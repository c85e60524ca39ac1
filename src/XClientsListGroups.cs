/*
 * Builds an in-memory list of station groups from tabstation. Each row becomes an XClient placed
 * in the group named by its trimmed group column, and XClientsGroup.Add links the client back to
 * its group. Groups keep the order in which their names first appear, and stations keep reading
 * order. If the connection fails, the list is empty.
 */
using System.Collections;
using System.Data.SqlClient;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 测站属性:区站号与站名。
	/// </summary>
	public class XClientProperty
	{
		public string ID="";
		public string Name="";
	}

	/// <summary>
	/// 一个测站。
	/// </summary>
	public class XClient
	{
		public XClientProperty ccpProperty=new XClientProperty();
		public XClientsGroup Group;
	}

	/// <summary>
	/// 一个测站分组。
	/// </summary>
	public class XClientsGroup
	{
		public string Name="";
		private ArrayList m_Clients=new ArrayList();

		public int Count
		{
			get { return m_Clients.Count; }
		}

		public XClient this[int index]
		{
			get { return (XClient)m_Clients[index]; }
		}

		public void Add(XClient client)
		{
			// Sets the back-reference before storing, so any client reached through a group knows
			// that group.
			client.Group=this;
			m_Clients.Add(client);
		}
	}

	/// <summary>
	/// 全部测站分组,取自表 tabstation,每个分组一组,按表中的次序。
	/// </summary>
	public class XClientsListGroups
	{
		private ArrayList m_Groups=new ArrayList();

		public int Count
		{
			get { return m_Groups.Count; }
		}

		public XClientsGroup this[int index]
		{
			get { return (XClientsGroup)m_Groups[index]; }
		}

		public static XClientsListGroups LoadFromDatabase()
		{
			XClientsListGroups clg=new XClientsListGroups();
			if (!ElementStatistic.Connect(XServerParam.DBServer.Trim(),XServerParam.DBPort.Trim(),XServerParam.DBUserName.Trim(),XServerParam.DBPassword.Trim(),XServerParam.DBName.Trim()))
				return clg;
			SqlCommand cmd=new SqlCommand("select 区站号,站名,分组 from tabstation",XGlobal.sqlConn);
			SqlDataReader sdr=cmd.ExecuteReader();
			try
			{
				while (sdr.Read())
				{
					string strGroup=sdr[2].ToString().Trim();
					XClientsGroup group=null;
					// Linear search by name; a blank group column makes a group named "" like any
					// other name.
					for (int i=0;i<clg.Count;i++)
					{
						if (clg[i].Name==strGroup)
							group=clg[i];
					}
					if (group==null)
					{
						group=new XClientsGroup();
						group.Name=strGroup;
						clg.m_Groups.Add(group);
					}
					XClient client=new XClient();
					client.ccpProperty.ID=sdr[0].ToString().Trim();
					client.ccpProperty.Name=sdr[1].ToString().Trim();
					group.Add(client);
				}
			}
			finally
			{
				sdr.Close();
			}
			return clg;
		}
	}
}
