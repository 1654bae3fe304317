/*
 * Reads settings from an XML file by XPath and rebuilds a settings file from global application
 * state. Each read opens and parses the file again through OpenDocument, so no document is cached
 * between calls. RewriteFile overwrites the file with sort, logging, header and proxy values. The
 * proxy fields pass through the XOR transform keyed by the sentinel value and then through Base64.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using CIP;

namespace ConfigFileHelper
{

	public class ConfigFile
	{
		#region Fields
		internal string FFileName;
		private System.Text.Encoding m_encoding = Encoding.UTF8;
		#endregion

		#region Constructors
		public ConfigFile(string fFileName)
		{
			FFileName = fFileName;
		}

		#endregion

		#region Methods
		internal static XPathDocument OpenDocument(string fileName)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are parsed, and the null resolver keeps external entities and DTDs from being
			// fetched.
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = null;
			// The reader can be disposed on return because XPathDocument loads the whole tree
			// while it is constructed.
			using (XmlReader reader = XmlReader.Create(fileName, settings))
			{
				return new XPathDocument(reader);
			}
		}

		private XmlDocument GetXmlDocument()
		{
			// Returns null instead of throwing when the file does not exist.
			if (!File.Exists(FFileName))
				return null;

			XmlDocument objXmlDocument = new XmlDocument();
			objXmlDocument.XmlResolver = null;
			objXmlDocument.Load(FFileName);
			return objXmlDocument;
		}

		public bool RewriteFile()
		{
			StringBuilder sXML = new StringBuilder();
			//header
			sXML.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?> \n");
			sXML.Append("<zennetoConfig>\n");
			sXML.Append("\t<general>\n");
			sXML.Append("<POSortColumn>");
			sXML.Append(Globals.gPOSortColumn.ToString());
			sXML.Append("</POSortColumn>");
			sXML.Append("<POSortSecondaryColumn>");
			sXML.Append(Globals.gPOSortSecondaryColumn.ToString());
			sXML.Append("</POSortSecondaryColumn>");
			sXML.Append("<POSortOrder>");
			sXML.Append(Globals.gPOSortOrder);
			sXML.Append("</POSortOrder>");
			sXML.Append("<POSortSecondaryOrder>");
			sXML.Append(Globals.gPOSortSecondaryOrder);
			sXML.Append("</POSortSecondaryOrder>");
			
			//logging
			sXML.Append("\t\t<logging>");
			sXML.Append(Globals.gLoggingEnabled.ToString());
			sXML.Append("</logging>\n");

			//header
			sXML.Append("\t\t<header>\n");
			sXML.Append("\t\t\t<stateCode>");
			sXML.Append(Globals.gStateCode);
			sXML.Append("</stateCode>\n");
			sXML.Append("\t\t\t<cmf>");
			sXML.Append(Globals.gLoginInfo.liCmf);
			sXML.Append("</cmf>\n");
			sXML.Append("\t\t\t<sentinel>");
			sXML.Append(Globals.gLoginInfo.liSentinel);
			sXML.Append("</sentinel>\n");
			sXML.Append("\t\t\t<region>");
			sXML.Append(Globals.gLoginInfo.liRegion);
			sXML.Append("</region>\n");
			sXML.Append("\t\t</header>\n");

			//proxyServer
			sXML.Append("\t\t<proxyServer>\n");
			sXML.Append("\t\t\t<userName>");
			// The sentinel value is the XOR key, so the same sentinel is needed to restore these
			// three fields.
			sXML.Append(StrUtils.Base64Encode(CIP.Security.EZEncryptString(Globals.gProxyUserName, Globals.gLoginInfo.liSentinel)));
			sXML.Append("</userName>\n");
			sXML.Append("\t\t\t<password>");
			sXML.Append(StrUtils.Base64Encode(CIP.Security.EZEncryptString(Globals.gProxyPassword, Globals.gLoginInfo.liSentinel)));
			sXML.Append("</password>\n");
			sXML.Append("\t\t\t<domain>");
			sXML.Append(StrUtils.Base64Encode(CIP.Security.EZEncryptString(Globals.gProxyDomain, Globals.gLoginInfo.liSentinel)));
			sXML.Append("</domain>\n");
			sXML.Append("\t\t</proxyServer>\n");
			sXML.Append("\t</general>\n");

			sXML.Append("</zennetoConfig>");

			//write to file
			FileStream fSettingsFile = File.Create(FFileName);
			try
			{
				// UTF8Encoding(true) only affects GetPreamble; GetBytes adds no byte order mark,
				// so the file starts with the XML declaration.
				byte[] oContent = new UTF8Encoding(true).GetBytes(sXML.ToString());
				fSettingsFile.Write(oContent, 0, oContent.Length);
				fSettingsFile.Close();
			}
			finally
			{
				if (fSettingsFile!=null)
					fSettingsFile.Dispose();
			}

			return true;
		}

		public string ReadSingleItem(string path)
		{
			string sValue = "";

			try
			{
				XPathDocument nav = OpenDocument(FFileName);
				XPathNavigator iNav = nav.CreateNavigator();
				XPathNodeIterator it = iNav.Select(path);
				// When the path matches several nodes, the loop keeps the last value; no match
				// keeps the empty string.
				while(it.MoveNext())
				{
					sValue = it.Current.Value;
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return sValue;
		}
		
		public System.Collections.ArrayList ReadMultipleItems(string path)
		{
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			try
			{
				XPathDocument nav = OpenDocument(FFileName);
				XPathNavigator iNav = nav.CreateNavigator();
				XPathNodeIterator it = iNav.Select(path);
				while(it.MoveNext())
				{
					al.Add(it.Current.Value);
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return al;
		}
		#endregion
	}
}
