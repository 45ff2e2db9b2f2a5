/*
 * Keeps an XML file of addresses in step with the in-memory device list
 * DeviceCollection.devicelist. CreateXML writes a file with only an AddressInfo root. The other
 * methods load the file, edit the document in memory and save it back to the same path, so the
 * file must already exist and parse. CreateNode rebuilds the document from scratch with bare
 * address elements. AddAddress and changnode instead merge devices into the existing content,
 * adding Probe children, and UpdateAddress renames one address in place.
 */
using System;
using System.Xml;
using _1W485.Models;

namespace _1W485.ADL
{
	public class XMLOperating
	{      
		//在某路径下创建xml文件
		public static void CreateXML(string StrPath)
		{
			//创建类型声明节点   
			XmlDocument myDoc = new XmlDocument();   
			XmlProcessingInstruction myNewElem;
			XmlElement root=null;
            // The declaration is written as a processing instruction named xml. Save overwrites
            // any file already at StrPath.
            myNewElem = myDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\""); 
            
			myDoc.AppendChild(myNewElem);      
			root=myDoc.CreateElement("AddressInfo");
			root.SetAttribute("Name","PC");
			myDoc.AppendChild(root);
			myDoc.Save(StrPath);
		}
		//添加顶级报警器节点address,一次性替换原有数据
		public static bool CreateNode(string xmlUrl)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();  
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(xmlUrl);
				// RemoveAll drops the old declaration and root as well, so both are rebuilt below.
				// Because the file is loaded first, a missing or malformed file makes the method
				// return false without writing anything.
				xmlDoc.RemoveAll();
				XmlProcessingInstruction myNewElem=xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
				xmlDoc.AppendChild(myNewElem);     
				XmlElement root=xmlDoc.CreateElement("AddressInfo");
				root.SetAttribute("Name","PC");
				xmlDoc.AppendChild(root);
				XmlElement newElem=null;
				// Only each device's address is written, so any Probe children held in the old
				// file are lost by this rewrite.
				foreach (Device item in DeviceCollection.devicelist)
				{
					newElem=xmlDoc.CreateElement("address");
					newElem.SetAttribute("value",item.Address);
					root.AppendChild(newElem);
				}
				xmlDoc.Save(xmlUrl);
				return true;
			}
			catch (Exception)
			{return false;}
		} 
		//修改address节点的值
		public static bool UpdateAddress(string xml,string address,string newaddress)
		{
			bool result=false;
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver = null;
			// The load sits outside the try, so a missing or malformed file throws to the caller
			// rather than returning false.
			xmlDoc.Load(xml);
			XmlNodeList nodeAddress=xmlDoc.GetElementsByTagName("address");
			try
			{			
				foreach (XmlNode addressNode in nodeAddress)					{
					// Only the first matching address is renamed. With no match the file is still
					// saved and true is returned. An address element without a value attribute
					// throws inside the try, which gives false.
					if(addressNode.Attributes["value"].Value==address)						{
				    addressNode.Attributes["value"].Value=newaddress;
					break;
					}
                }
				xmlDoc.Save(xml);
				result=true;
		    }
		    catch (System.Exception)
		    {
		   		
		    }
			return result;
		}
		//增加address节点
		public static bool AddAddress(string xml)
		{ 
			//添加
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xml);
			XmlElement newElem=null;
			XmlElement newnElem=null;
			XmlElement root=xmlDoc.DocumentElement;
			// GetElementsByTagName returns a live list, so an address appended for one device is
			// matched when later devices are checked. An address repeated in the device list is
			// therefore added only once.
			XmlNodeList nodeAddress=xmlDoc.GetElementsByTagName("address");
			try
			{			
                bool isNew;
			foreach (Device item in DeviceCollection.devicelist)				{
                    isNew = true;
                    foreach (XmlNode addressNode in nodeAddress)
                    {
                        if (item.Address == addressNode.Attributes["value"].Value)
						{			
							isNew=false;
							break;
						}
					}
					// Addresses already in the file are left untouched here, including their
					// probes; only changnode updates those.
					if(isNew)						{
					newElem=xmlDoc.CreateElement("address");
					newElem.SetAttribute("value",item.Address);
					foreach (Probe probe in item.Probelist)	
					{
						if(probe != null)
					{		
						// Only these two probe types are stored. A missing temperature becomes an
						// empty attribute: AlarmTemp 50 with no SluggishTemp gives AlarmTemp="50"
						// SluggishTemp="".
						if(probe.Probetype == "DS18b20" || probe.Probetype == "FM75")
						{							
							    newnElem = xmlDoc.CreateElement("Probe");
							    newnElem.SetAttribute("ID", probe.ProbeId);
							    if (probe.AlarmTemp.HasValue)
							        newnElem.SetAttribute("AlarmTemp", probe.AlarmTemp.Value.ToString());
							    else
							        newnElem.SetAttribute("AlarmTemp", "");
							    if (probe.SluggishTemp.HasValue)
							    {
							        newnElem.SetAttribute("SluggishTemp", probe.SluggishTemp.Value.ToString());						
							    }
							    else
							    {
							        newnElem.SetAttribute("SluggishTemp", "");
							    }
							    newElem.AppendChild(newnElem);
						}
					}					
					}		
					root.AppendChild(newElem);}
                }
					xmlDoc.Save(xml);				
			}
			catch (Exception)
			{           		
			return false;
		    }
			return true;
		}
		//对xml原有address及节点改变
		public static bool changnode(string xmlUrl)
		{		
			//根据文档的实际地址创建XmlDocument类的实例
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xmlUrl);
			XmlElement newElem=null;
			XmlElement newnElem=null;
			XmlElement root=xmlDoc.DocumentElement;
			// This list is live too, so an address appended below for one device is found again
			// for a later device with the same address, which then takes the update path.
			XmlNodeList nodeAddress=xmlDoc.GetElementsByTagName("address");
			// No try block here: a malformed node throws to the caller instead of returning false.
			foreach (Device item in DeviceCollection.devicelist)				{
                XmlNode addressNode = null;
                foreach (XmlNode xn in nodeAddress)
                {
					if(item.Address==xn.Attributes["value"].Value)						{			
					    addressNode = xn;                       
						break;
					}
				}
				if (addressNode != null)				{
					foreach (Probe probe in item.Probelist)					{
						// A null probe is skipped, as in the other loops.
if(probe != null && (probe.Probetype == "DS18b20" || probe.Probetype == "FM75"))						
						  {               
							bool found = false;
							foreach (XmlNode xps in addressNode.ChildNodes)							{							
								// Every child with a matching ID is updated, not just the first.
								// Nullable ToString yields an empty string when there is no value,
								// which matches the empty attributes written for new probes.
								if (xps.Attributes["ID"].Value == probe.ProbeId)								{								
									xps.Attributes["AlarmTemp"].Value = probe.AlarmTemp.ToString();								
									xps.Attributes["SluggishTemp"].Value = probe.SluggishTemp.ToString();
                                    found = true;							
								}						
							}						
							// A stored probe type whose ID is not yet under this address is
							// appended with the same attributes as a new probe.
							if (!found)
							{								
							    newnElem = xmlDoc.CreateElement("Probe");
							    newnElem.SetAttribute("ID", probe.ProbeId);
							    if (probe.AlarmTemp.HasValue)
							        newnElem.SetAttribute("AlarmTemp", probe.AlarmTemp.Value.ToString());
							    else
							        newnElem.SetAttribute("AlarmTemp", "");
							    if (probe.SluggishTemp.HasValue)
							    {
							        newnElem.SetAttribute("SluggishTemp", probe.SluggishTemp.Value.ToString());						
							    }
							    else
							    {
							        newnElem.SetAttribute("SluggishTemp", "");
							    }
							    addressNode.AppendChild(newnElem);							
							}
						}
					}               
				}
				else				{
                	// An address not yet in the file gets the same element AddAddress builds for
                	// it.
                	newElem=xmlDoc.CreateElement("address");
					newElem.SetAttribute("value",item.Address);
					foreach (Probe probe in item.Probelist)					{
						if(probe != null)					{					
						if(probe.Probetype == "DS18b20" || probe.Probetype == "FM75")
						{              
							    newnElem = xmlDoc.CreateElement("Probe");
							    newnElem.SetAttribute("ID", probe.ProbeId);
							    if (probe.AlarmTemp.HasValue)
							        newnElem.SetAttribute("AlarmTemp", probe.AlarmTemp.Value.ToString());
							    else
							        newnElem.SetAttribute("AlarmTemp", "");
							    if (probe.SluggishTemp.HasValue)
							    {
							        newnElem.SetAttribute("SluggishTemp", probe.SluggishTemp.Value.ToString());						
							    }
							    else
							    {
							        newnElem.SetAttribute("SluggishTemp", "");
							    }
							    newElem.AppendChild(newnElem);
						}
					}					
					}		
					root.AppendChild(newElem);
				}
            }
				// Addresses and probes in the file that no longer appear in the device list are
				// kept, since nothing here removes nodes.
				xmlDoc.Save(xmlUrl);
				return true;
		}
	}
}
