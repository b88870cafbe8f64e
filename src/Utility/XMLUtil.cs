/*
 * File and XML helpers for save data under Application.persistentDataPath. IOUtil reads a whole
 * file as text, deletes a file, or serializes an object to a file with XmlSerializer. XMLUtil
 * keeps each value in a "value" attribute on an element one or two levels below the document root.
 * Its Load methods return the first match in document order, -1 for a missing int or null for a
 * missing string. Its Save methods update matching elements or append new ones through
 * SaveNewData.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System;

namespace Utility
{
	public class IOUtil
	{
		/// <summary>
		/// Returns an empty string when the file is missing, the same result as for an empty file.
		/// </summary>
		public static string ReadFile(string fileName)
		{
			string strReturn = string.Empty;
			string FilePath = Application.persistentDataPath + "/" + fileName;
			
			if (File.Exists(FilePath))
			{
				StreamReader stream = File.OpenText(FilePath);
				strReturn = stream.ReadToEnd();
				stream.Close();
			}
			else Debug.LogWarning("Files does not exist : " + FilePath);
			
			return strReturn;
		}
		public static void removeFile(string fileName)
		{
			string FilePath = Application.persistentDataPath + "/" + fileName;
			if (File.Exists(FilePath))
			{
				File.Delete(FilePath);
			}
			else Debug.LogWarning("Files does not exist : " + FilePath) ;
		}
		public static void SaveXml(object obj, System.Type type, string fileName)
		{
			string FilePath = Application.persistentDataPath + "/" + fileName;
			// The XML is written to memory first and the file replaced only when that succeeds, so a
			// failed save keeps the old file; the exception is logged and passed on to the caller.
			using (MemoryStream ms = new MemoryStream())
			{
				using (StreamWriter sw = new StreamWriter(ms, Encoding.UTF8))
				{
					try
					{
						XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
						// An empty prefix mapped to an empty namespace stops the serializer from
						// adding xmlns:xsi and xmlns:xsd to the root.
						ns.Add("", "");
						XmlSerializer serializer = new XmlSerializer(type);
						serializer.Serialize(sw, obj  ,ns);
						sw.Flush();
						// The bytes start with the UTF-8 byte order mark, because StreamWriter
						// writes the preamble for Encoding.UTF8.
						File.WriteAllBytes(FilePath, ms.ToArray());
					}
					catch (Exception e) { Debug.LogWarning(e.ToString()); throw; }
					finally
					{
						sw.Close();
						ms.Close();
					}
				}
			}
		}
	}
	
	public class XMLUtil
	{
		// int Type 관련 기능들
		public static int LoadIntData(XmlDocument doc, string type)
		{
			XmlReader r = new XmlNodeReader(doc);
			while(r.Read())
			{ 
				if (r.Name == type) return int.Parse(r.GetAttribute("value"));
			}
			return -1;
		}
		/// <summary>
		/// After the first element named type, looks for subType until it reaches a node named type
		/// again, normally that element's end tag, then moves on to later type elements.
		/// &lt;Stage&gt;&lt;Clear value="3"/&gt;&lt;/Stage&gt; with ("Stage","Clear") returns 3.
		/// </summary>
		public static int LoadIntData(XmlDocument doc, string type, string subType)
		{
			XmlReader r = new XmlNodeReader(doc);
			while(r.Read())
			{
				if (r.Name == type)  
				{
					while(r.Read())
					{
						if (r.Name == subType) return int.Parse(r.GetAttribute("value"));
						else if (r.Name == type) break;
					}
				}
			}
			return -1;
		}
		public static void SaveIntData(XmlDocument doc, string type, int data)
		{
			XmlElement element = doc.DocumentElement;
			SaveIntData(doc, element, type, data);
		}
		public static void SaveIntData(XmlDocument doc, XmlElement element, string type, int data)
		{
			XmlNodeList childList = element.ChildNodes;
			
			bool isExist = false;
			// The foreach casts every child node to XmlElement, so the children must all be
			// elements, not text or comments. Every direct child named type is updated, not just
			// the first.
			foreach(XmlElement child in childList)
			{
				if (child.Name == type) 
				{
					isExist = true;
					child.SetAttribute("value", "" + data);
				}
			}

			if (!isExist) SaveNewData(doc, element, type, data);
		}
		public static void SaveIntData(XmlDocument doc, string type, string subType, int data)
		{
			XmlElement element = doc.DocumentElement;
			SaveIntData(doc, element, type, subType, data);
		}
		/// <summary>
		/// Uses the first direct child named type and its first child named subType. If type is
		/// missing, the new type element also gets data as its own value before subType is added.
		/// Starting from an empty root, ("Stage","Clear",3) gives &lt;Stage value="3"&gt;&lt;Clear
		/// value="3"/&gt;&lt;/Stage&gt;. If type exists without subType, only subType is appended.
		/// </summary>
		public static void SaveIntData(XmlDocument doc, XmlElement element, string type, string subType, int data)
		{
			int nState = 0;
			XmlElement nextElement = element;
			XmlNodeList childList = element.ChildNodes;
			foreach(XmlElement child in childList)
			{
				if (child.Name == type) 
				{
					nState = 1;
					nextElement = child;
					XmlNodeList childList2 = child.ChildNodes;
					foreach(XmlElement child2 in childList2)
					{
						if (child2.Name == subType) 
						{
							nState = 2;
							child2.SetAttribute("value", "" + data);
							break;
						}
					}
					break;
				}
			}
			
			if (nState == 0) 
			{
				nextElement = SaveNewData(doc, element, type, data);
				nState = 1;
			}
			if (nState == 1) 
			{
				SaveNewData(doc, nextElement, subType, data);
			}
		}

		// string Type 관련 기능들
		public static string LoadStringData(XmlDocument doc, string type)
		{
			XmlReader r = new XmlNodeReader(doc);
			while(r.Read())
			{ 
				if (r.Name == type) return r.GetAttribute("value");
			}
			return null;
		}
		/// <summary>
		/// Same nested search as the two-level LoadIntData, with no parsing.
		/// </summary>
		public static string LoadStringData(XmlDocument doc, string type, string subType)
		{
			XmlReader r = new XmlNodeReader(doc);
			while(r.Read())
			{
				if (r.Name == type)  
				{
					while(r.Read())
					{
						if (r.Name == subType) return r.GetAttribute("value");
						else if (r.Name == type) break;
					}
				}
			}
			return null;
		}
		public static void SaveStringData(XmlDocument doc, string type, string data)
		{
			XmlElement element = doc.DocumentElement;
			SaveStringData(doc, element, type, data);
		}
		/// <summary>
		/// Mirrors the int version: every matching direct child is updated, and the method appends
		/// only when none matches.
		/// </summary>
		public static void SaveStringData(XmlDocument doc, XmlElement element, string type, string data)
		{
			XmlNodeList childList = element.ChildNodes;
			
			bool isExist = false;
			foreach(XmlElement child in childList)
			{
				if (child.Name == type) 
				{
					isExist = true;
					child.SetAttribute("value", data);
				}
			}
			
			if (!isExist) SaveNewData(doc, element, type, data);
		}
		public static void SaveStringData(XmlDocument doc, string type, string subType, string data)
		{
			XmlElement element = doc.DocumentElement;
			SaveStringData(doc, element, type, subType, data);
		}
		/// <summary>
		/// Mirrors the two-level int version, including giving a newly created type element the
		/// data value as well.
		/// </summary>
		public static void SaveStringData(XmlDocument doc, XmlElement element, string type, string subType, string data)
		{
			int nState = 0;
			XmlElement nextElement = element;
			XmlNodeList childList = element.ChildNodes;
			foreach(XmlElement child in childList)
			{
				if (child.Name == type) 
				{
					nState = 1;
					nextElement = child;
					XmlNodeList childList2 = child.ChildNodes;
					foreach(XmlElement child2 in childList2)
					{
						if (child2.Name == subType) 
						{
							nState = 2;
							child2.SetAttribute("value", data);
							break;
						}
					}
					break;
				}
			}
			
			if (nState == 0) 
			{
				nextElement = SaveNewData(doc, element, type, data);
				nState = 1;
			}
			if (nState == 1) 
			{
				SaveNewData(doc, nextElement, subType, data);
			}
		}

		// XML 문서 관련
		public static XmlElement GetElement(XmlDocument doc, string name)
		{
			XmlElement element = doc.DocumentElement;
			XmlNodeList list = element.ChildNodes;
			foreach(XmlElement child in list)
			{
				if (child.Name == name) 
				{
					return child;
				}
			}
			
			return null;
		}
		/// <summary>
		/// Ints are stored as decimal text.
		/// </summary>
		public static XmlElement SaveNewData(XmlDocument doc, string name, int val)
		{
			return SaveNewData(doc, name, "" + val);
		}
		public static XmlElement SaveNewData(XmlDocument doc, string name, string val)
		{
			XmlElement element = doc.DocumentElement;
			return SaveNewData(doc, element, name, val);
		}
		public static XmlElement SaveNewData(XmlDocument doc, XmlElement element, string name, int val)
		{
			return SaveNewData(doc, element, name, "" + val);
		}
		/// <summary>
		/// Appends unconditionally, even when a child of the same name exists; the Save methods
		/// call it only after their search finds none. It returns the new element so nested values
		/// can be added under it.
		/// </summary>
		public static XmlElement SaveNewData(XmlDocument doc, XmlElement element, string name, string val)
		{
			XmlElement child = doc.CreateElement(name);
			child.SetAttribute("value", val);
			element.AppendChild(child);
			return child;
		}
	}
}
