using System;
using System.Collections;

namespace CIP
{
	/// <summary>
	/// The signed-in user and the company and session they work in.
	/// </summary>
	public class LoginInfo
	{
		// from the sign-in (CIPT49)
		public string liToken = "";
		public string liUserID = "";
		public string liRole = "";
		public string liInventoryRole = "";
		public string liLocation = "";
		// from the local settings
		public string liCmf = "";
		public string liSentinel = "";
		public string liRegion = "";
		// from the company (CMPM)
		public string liCompName = "";
		public string liAddress1 = "";
		public string liAddress2 = "";
		public string liCity = "";
		public string liState = "";
		public string liZip = "";
		public string liPhone = "";
		public bool liDebug = false;
	}

	/// <summary>
	/// The program's settings and session, shared by every screen and service wrapper. MainForm.glob
	/// holds the one instance, with the program configuration.
	/// </summary>
	public class Globals
	{
		public ConfigFile.ConfigFile configFile;

		public static LoginInfo gLoginInfo = new LoginInfo();
		public static string gStateCode = "";
		public static string gStateName = "";
		public static string gProductVersion = "";
		public static string gCommVer = "";
		public static string gCIPVer = "";
		public static string gProxyUserName = "";
		public static string gProxyPassword = "";
		public static string gProxyDomain = "";
		public static int gPOSortColumn = 0;
		public static int gPOSortSecondaryColumn = 0;
		public static string gPOSortOrder = "";
		public static string gPOSortSecondaryOrder = "";
		public static bool gLoggingEnabled = false;
		// milliseconds, as SoapHttpClientProtocol.Timeout takes it
		public static int gReportTimeout = 300000;
		public static CIP.CIPRpts.TReport[] gInvReportList = new CIP.CIPRpts.TReport[0];
		public static bool gPrintLandscape = false;
		// inventory types whose lines were cancelled on the PO being fulfilled
		public static ArrayList CanceledTypes;
	}
}
