/*
 * Holds the grid spacings, in km, used when station values are gridded. They live in one shared
 * DZXParam, built on first use of ElementsField and filled from DZXParams.xml in the program
 * directory. If that file is absent, every spacing stays 10.
 */
using System;
using System.IO;
using System.Xml;

namespace CAWSAnyWhereServer
{
	/// <summary>
	/// 要素分析参数。
	/// </summary>
	public class ElementsField
	{
		public static DZXParam DZXParams=new DZXParam();
	}

	/// <summary>
	/// 同化数据参数:nResolution 为各要素的格距(km),[0]温度,[2]湿度,[3]雨量。
	/// </summary>
	public class DZXParam
	{
		public int[] nResolution=new int[]{10,10,10,10};

		public DZXParam()
		{
			LoadFromFile(GetXMLFileName());
		}

		public string GetXMLFileName()
		{
			return XGlobal.GetAppPath()+"DZXParams.xml";
		}

		private void LoadFromFile(string strFile)
		{
			if (!File.Exists(strFile))
				return;
			XmlDocument doc=new XmlDocument();
			doc.Load(strFile);
			XmlNodeList nodes=doc.SelectNodes("/DZXParams/nResolution");
			// Reads the nResolution elements in document order. Elements beyond the fourth are
			// ignored, and missing ones keep their defaults; non-numeric text makes
			// Convert.ToInt32 throw out of the constructor.
			for (int i=0;i<nodes.Count && i<nResolution.Length;i++)
			{
				nResolution[i]=Convert.ToInt32(nodes[i].InnerText);
			}
		}

		public void SaveToFile(string strFile)
		{
			XmlDocument doc=new XmlDocument();
			XmlElement root=doc.CreateElement("DZXParams");
			doc.AppendChild(root);
			for (int i=0;i<nResolution.Length;i++)
			{
				XmlElement node=doc.CreateElement("nResolution");
				node.InnerText=nResolution[i].ToString();
				root.AppendChild(node);
			}
			doc.Save(strFile);
		}
	}
}
