/*
 * Wraps a helper config reader with one method per setting; each builds an XPath into the file
 * given to the constructor and returns the text it finds. List getters turn the helper's ArrayList
 * into a string array, and version and state getters splice the state code into the path or the
 * result. Every call reopens and parses the file, so changes on disk show on the next call. Read
 * errors appear as a message box and give empty results.
 */
using System;
using System.Windows;
using System.Collections;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Web.Services;
using ConfigFileHelper;

namespace ConfigFile
{
	public class ConfigFile
	{
		#region Fields
		private string FFileName;
		/// <summary>
		/// Performs the XPath reads; FFileName is kept as well because ReadMultipleItems below
		/// opens the file itself.
		/// </summary>
		private ConfigFileHelper.ConfigFile FConfigFile;
		#endregion

		#region Properties
		#endregion

		#region Constructors
		public ConfigFile(string fFileName)
		{
			FFileName = fFileName;
			FConfigFile = new ConfigFileHelper.ConfigFile(fFileName);
		}
		#endregion
		#region Methods
		public string[] GetFunctions()
		{
			ArrayList al = FConfigFile.ReadMultipleItems("/configuration/userInterface/function/text()");
			
			// The list holds navigator string values, so the cast to string[] holds; no match
			// gives an empty array.
			return (string[]) al.ToArray(typeof(string));
		}
		///<summary>
		///Returns an array of subfunctions for a function
		///</summary>
		///<param name="functionIndex">a function ***NEEDS*** to be provided</param>
		public string[] GetSubFunctions(int functionIndex)
		{
			// XPath positions start at 1, so functionIndex 1 selects the first function element,
			// and 0 matches nothing and gives an empty array.
			string tmp = "/configuration/userInterface/function[" + functionIndex + "]/subFunction/text()";
			ArrayList al = FConfigFile.ReadMultipleItems(tmp);

			return (string[]) al.ToArray(typeof(string));
		}

		public string[] GetAllowedRoles(int functionIndex, int subFunctionIndex, int itemIndex)
		{
			// Three 1-based positions pick a single item; e.g. (2,1,3) reads the roles under the
			// third item of the first subFunction of the second function.
			string tmp = "/configuration/userInterface/function[" + functionIndex;
			tmp += "]/subFunction[" + subFunctionIndex;
			tmp += "]/item[" + itemIndex + "]/allowedRoles/role/text()";
			ArrayList al = FConfigFile.ReadMultipleItems(tmp);

			return (string[]) al.ToArray(typeof(string));
		}

		public string[] GetItems(int functionIndex, int subFunctionIndex)
		{
			string tmp = "/configuration/userInterface/function[" + functionIndex;
			tmp += "]/subFunction[" + subFunctionIndex + "]/item/text()";
			ArrayList al = FConfigFile.ReadMultipleItems(tmp);

			return (string[]) al.ToArray(typeof(string));
		}

		public string GetProductVersion(string StateCode)
		{
			// E.g. state code TX with productVersion 5.1 gives CTX5.1; a missing node gives just C
			// plus the code.
			return "C" + StateCode + FConfigFile.ReadSingleItem("/configuration/general/header/productVersion/text()");
		}
		
		public bool ValidatePackageSize(string StateCode)
		{
			// The state code is used as an element name under general, so it must be a valid XML
			// name for the path to select anything.
			string sValidate = FConfigFile.ReadSingleItem("/configuration/general/" + StateCode + "/validatePackageSize/text()");
			// A missing or empty setting, and any value not starting with N or n, leave validation
			// on.
			if(sValidate == "")
				return true;
			if (sValidate.Substring(0,1).ToUpper() == "N")
				return false;
			return true;
		}

		public string GetReportTimeout()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/timeouts/getReportTimeout/text()");
		}

		public bool PrintPOLandscape()
		{
			string sLandscape = FConfigFile.ReadSingleItem("/configuration/general/ReportOptions/PrintPOLandscape/text()");

			// Only the exact text Yes turns landscape on; yes or YES do not.
			if(sLandscape == "Yes")
				return true;
			
			return false;
		}
		
		public string GetCommVer()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/header/version/text()");
		}

		public string GetCIPVer(string StateCode)
		{
			return "CIP" + StateCode + FConfigFile.ReadSingleItem("/configuration/general/header/cipVersion/text()");
		}

		public string GetRegion()
		{
			string strRegion = FConfigFile.ReadSingleItem("/configuration/general/header/region/text()");
			return strRegion;
		}

		public ArrayList ReadMultipleItems(string path)
		{
			ArrayList al = new ArrayList();
			try
			{
				XPathDocument nav = ConfigFileHelper.ConfigFile.OpenDocument(FFileName);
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

		public string ReadSingleItem(string item)
		{
			string str = FConfigFile.ReadSingleItem(item);
			return str;
		}

		public string GetState(string StateCode)
		{
			string str = FConfigFile.ReadSingleItem("/configuration/general/" + StateCode + "/state/text()");
			return str;
		}

		public string GetStateSmall()
		{
			string str = FConfigFile.ReadSingleItem("/configuration/general/stateSmall/text()");
			return str;
		}
		
		public string GetProductNameShort()
		{
			string str = FConfigFile.ReadSingleItem("/configuration/general/productNameShort/text()");
			return str;
		}

		public string GetProductNameLong()
		{
			string str = FConfigFile.ReadSingleItem("/configuration/general/productNameLong/text()");
			return str;
		}

		public string GetLoggingEnabled()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/logging/text()");
		}
		
		public string GetCIPPOSUrl()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/CIPPOSUri/text()");
		}
		public string GetCIPT49Url()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/CIPT49Uri/text()");
		}
		public string GetCIPINVUrl()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/CIPINVUri/text()");
		}
		public string GetCMPMUrl()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/CMPMUri/text()");
		}
		public string GetRptsUrl()
		{
			return FConfigFile.ReadSingleItem("/configuration/general/CIPRptsUri/text()");
		}
		#endregion
	}
}
