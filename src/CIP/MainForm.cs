using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataDynamics.SharpUI.Panels;

namespace CIP
{
	/// <summary>
	/// The program's start and main window: a menu of the screens the user's role may open, the
	/// screens in tabs, and a status bar.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>The screen's working area, within which reports are previewed.</summary>
		public struct TaskBarBounds
		{
			public int top;
			public int left;
			public int right;
			public int bottom;
		}

		#region Static Members
		/// <summary>True once the program has begun to close.</summary>
		public static bool appShutdown = false;
		public static Globals glob = new Globals();
		public static POSWrapper cipPOSWebServices;
		public static INVWrapper cipINVWebServices;
		public static CMPMWrapper cipCMPMWebServices;
		public static RptsWrapper cipRptsWebServices;
		public static T49Wrapper cipT49WebServices;
		public static TaskBarBounds taskBarBounds;

		/// <summary>The program configuration, shipped beside the program.</summary>
		public static string ConfigFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CIPConfig.xml");
		/// <summary>The local settings, read at the start and written on closing.</summary>
		public static string LocalSettingsFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zennetoConfig.xml");
		#endregion

		private StatusBar sbMain;
		private TabControl tcScreens;
		private MainMenu mmMain;

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			LoadSettings();
			if (!cipT49WebServices.SignIn(null))
				return;
			LoadCompany();
			Application.Run(new MainForm());
		}

		public static void LogError(string message)
		{
			Logger.ErrorLog.ErrorRoutine(message);
		}

		/// <summary>
		/// Reads the program configuration and the local settings into Globals and creates the
		/// service wrappers.
		/// </summary>
		public static void LoadSettings()
		{
			glob.configFile = new ConfigFile.ConfigFile(ConfigFileName);
			ConfigFileHelper.ConfigFile local = new ConfigFileHelper.ConfigFile(LocalSettingsFileName);
			const string general = "/zennetoConfig/general/";

			Globals.gStateCode				= local.ReadSingleItem(general + "header/stateCode/text()");
			Globals.gLoginInfo.liCmf		= local.ReadSingleItem(general + "header/cmf/text()");
			Globals.gLoginInfo.liSentinel	= local.ReadSingleItem(general + "header/sentinel/text()");
			Globals.gLoginInfo.liRegion		= local.ReadSingleItem(general + "header/region/text()");
			if (Globals.gLoginInfo.liRegion == "")
				Globals.gLoginInfo.liRegion = glob.configFile.GetRegion();
			Globals.gPOSortColumn			= ZennetoCnv.StrToIntDef(local.ReadSingleItem(general + "POSortColumn/text()"), 0);
			Globals.gPOSortSecondaryColumn	= ZennetoCnv.StrToIntDef(local.ReadSingleItem(general + "POSortSecondaryColumn/text()"), 0);
			Globals.gPOSortOrder			= local.ReadSingleItem(general + "POSortOrder/text()");
			Globals.gPOSortSecondaryOrder	= local.ReadSingleItem(general + "POSortSecondaryOrder/text()");
			string logging = local.ReadSingleItem(general + "logging/text()");
			if (logging == "")
				logging = glob.configFile.GetLoggingEnabled();
			Globals.gLoggingEnabled			= ZennetoCnv.ToBool(logging);
			// the proxy credentials are stored encrypted with the sentinel, then Base64 encoded
			Globals.gProxyUserName = Security.EZDecryptString(StrUtils.Base64Decode(local.ReadSingleItem(general + "proxyServer/userName/text()")), Globals.gLoginInfo.liSentinel);
			Globals.gProxyPassword = Security.EZDecryptString(StrUtils.Base64Decode(local.ReadSingleItem(general + "proxyServer/password/text()")), Globals.gLoginInfo.liSentinel);
			Globals.gProxyDomain   = Security.EZDecryptString(StrUtils.Base64Decode(local.ReadSingleItem(general + "proxyServer/domain/text()")), Globals.gLoginInfo.liSentinel);

			Globals.gProductVersion	= glob.configFile.GetProductVersion(Globals.gStateCode);
			Globals.gCommVer		= glob.configFile.GetCommVer();
			Globals.gCIPVer			= glob.configFile.GetCIPVer(Globals.gStateCode);
			Globals.gStateName		= glob.configFile.GetState(Globals.gStateCode);
			Globals.gReportTimeout	= ZennetoCnv.StrToIntDef(glob.configFile.GetReportTimeout(), Globals.gReportTimeout);
			Globals.gPrintLandscape	= glob.configFile.PrintPOLandscape();

			cipPOSWebServices = new POSWrapper();
			cipPOSWebServices.Url = glob.configFile.GetCIPPOSUrl();
			cipINVWebServices = new INVWrapper();
			cipINVWebServices.Url = glob.configFile.GetCIPINVUrl();
			cipCMPMWebServices = new CMPMWrapper();
			cipCMPMWebServices.Url = glob.configFile.GetCMPMUrl();
			cipRptsWebServices = new RptsWrapper();
			cipRptsWebServices.Url = glob.configFile.GetRptsUrl();
			cipT49WebServices = new T49Wrapper();
			cipT49WebServices.Url = glob.configFile.GetCIPT49Url();
		}

		/// <summary>
		/// After the sign-in: the user's company into gLoginInfo and the user's reports into
		/// gInvReportList.
		/// </summary>
		public static void LoadCompany()
		{
			CIP.CIPCMPM.TCompany company;
			if (cipCMPMWebServices.CMPMGetCompany(Globals.gLoginInfo.liCmf, out company).Code == "0")
			{
				Globals.gLoginInfo.liCompName	= company.Name;
				Globals.gLoginInfo.liAddress1	= company.Address1;
				Globals.gLoginInfo.liAddress2	= company.Address2;
				Globals.gLoginInfo.liCity		= company.City;
				Globals.gLoginInfo.liState		= company.State;
				Globals.gLoginInfo.liZip		= company.Zip;
				Globals.gLoginInfo.liPhone		= company.Phone;
			}
			CIP.CIPRpts.TReport[] reports;
			if (cipRptsWebServices.CIPRptsGetNewReportsList(out reports).Code == "0" && reports != null)
				Globals.gInvReportList = reports;
		}

		public MainForm()
		{
			InitializeComponent();
			BuildMenu();
		}

		private void InitializeComponent()
		{
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			taskBarBounds.top = workingArea.Top;
			taskBarBounds.left = workingArea.Left;
			taskBarBounds.right = workingArea.Right;
			taskBarBounds.bottom = workingArea.Bottom;

			this.mmMain = new MainMenu();
			this.sbMain = new StatusBar();
			this.tcScreens = new TabControl();
			this.SuspendLayout();
			// 
			// sbMain: the screens write the time of their service calls in panel 3
			// 
			this.sbMain.Name = "sbMain";
			this.sbMain.ShowPanels = true;
			this.sbMain.Panels.Add(new StatusBarPanel());
			this.sbMain.Panels.Add(new StatusBarPanel());
			this.sbMain.Panels.Add(new StatusBarPanel());
			this.sbMain.Panels.Add(new StatusBarPanel());
			this.sbMain.Panels[0].Text = Globals.gLoginInfo.liUserID + " - " + Globals.gLoginInfo.liCompName + " (" + Globals.gLoginInfo.liCmf + ")";
			this.sbMain.Panels[0].AutoSize = StatusBarPanelAutoSize.Spring;
			this.sbMain.Panels[1].Text = Globals.gStateName;
			this.sbMain.Panels[2].Text = Globals.gCIPVer;
			this.sbMain.Panels[3].Width = 120;
			// 
			// tcScreens: each screen opens in a tab page of its own
			// 
			this.tcScreens.Name = "tcScreens";
			this.tcScreens.Location = new Point(0, 0);
			this.tcScreens.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// 
			// MainForm: the status bar must stay Controls[0], where the screens look for it
			// 
			this.ClientSize = new Size(720, 600);
			this.Controls.Add(this.sbMain);
			this.Controls.Add(this.tcScreens);
			this.tcScreens.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - this.sbMain.Height);
			this.Menu = this.mmMain;
			this.Name = "MainForm";
			this.Text = glob.configFile.GetProductNameLong();
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The menu from the configuration's userInterface section: functions, their subfunctions
		/// and the items of those, each item shown only when its allowed roles hold the user's role.
		/// </summary>
		private void BuildMenu()
		{
			ConfigFile.ConfigFile config = glob.configFile;
			string[] functions = config.GetFunctions();
			for (int f = 1; f <= functions.Length; f++)
			{
				MenuItem functionMenu = new MenuItem(functions[f - 1].Trim());
				string[] subFunctions = config.GetSubFunctions(f);
				for (int s = 1; s <= subFunctions.Length; s++)
				{
					MenuItem subFunctionMenu = new MenuItem(subFunctions[s - 1].Trim());
					string[] items = config.GetItems(f, s);
					for (int i = 1; i <= items.Length; i++)
					{
						if (Array.IndexOf(config.GetAllowedRoles(f, s, i), Globals.gLoginInfo.liRole) >= 0)
							subFunctionMenu.MenuItems.Add(new MenuItem(items[i - 1].Trim(), new EventHandler(this.menuItem_Click)));
					}
					if (subFunctionMenu.MenuItems.Count > 0)
						functionMenu.MenuItems.Add(subFunctionMenu);
				}
				if (functionMenu.MenuItems.Count > 0)
					mmMain.MenuItems.Add(functionMenu);
			}
		}

		private void menuItem_Click(object sender, EventArgs e)
		{
			OpenScreen(((MenuItem)sender).Text);
		}

		/// <summary>
		/// Opens the screen of a menu item in a new tab page.
		/// </summary>
		public ucZENNETOBaseControl OpenScreen(string item)
		{
			ucZENNETOBaseControl screen;
			switch (item)
			{
				case "Search PO":
					screen = new ucSearchPO();
					break;
				case "Receive PO":
					screen = new ucReceiveSearchPO();
					break;
				case "View Inventory":
					screen = new ucViewInventory();
					break;
				default:
					MessageBox.Show("There is no screen for " + item + ".");
					return null;
			}
			UiTabPage page = new UiTabPage();
			tcScreens.TabPages.Add(page);
			ShowScreen(page, screen, item);
			tcScreens.SelectedTab = page;
			return screen;
		}

		/// <summary>
		/// Puts a ucShipPO for the PO in the page, in place of the screen there.
		/// </summary>
		public void ShowPOView(string poNumber, UiTabPage page)
		{
			ShowScreen(page, new ucShipPO(poNumber), "PO " + poNumber);
		}

		/// <summary>
		/// Puts a ucReceivePO for the PO in the page. An empty number with receiveOnly opens the
		/// receive view with no order chosen.
		/// </summary>
		public void ShowPOReceive(string poNumber, UiTabPage page, bool receiveOnly)
		{
			if (receiveOnly && poNumber == "")
				ShowScreen(page, new ucReceivePO(), "Receive Only PO");
			else
				ShowScreen(page, new ucReceivePO(poNumber), "Receive PO " + poNumber);
		}

		private void ShowScreen(UiTabPage page, ucZENNETOBaseControl screen, string title)
		{
			page.Controls.Clear();
			page.Text = title;
			screen.Dock = DockStyle.Fill;
			page.Controls.Add(screen);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			appShutdown = true;
			new ConfigFileHelper.ConfigFile(LocalSettingsFileName).RewriteFile();
			base.OnClosing(e);
		}
	}
}
