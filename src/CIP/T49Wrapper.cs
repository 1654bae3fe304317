using System;
using System.Net;
using System.Windows.Forms;
using CIP.CIPT49;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		T49Wrapper signs the user in through the CIM CIPT49 Web Service, at the start and again
		when a service answers that the session has ended.
	----------------------------------------------------------------------------------------------	*/

	public class T49Wrapper : CIP.CIPT49.CIPT49
	{
		/// <summary>
		/// The result code with which every service answers a request whose session has ended.
		/// </summary>
		public const string cSessionEnded = "10";

		internal CIP.CIPT49.THeader t49Header = new THeader();

		public T49Wrapper()
		{
			this.Timeout = 300000;
		}

		private THeader GetHeader(string UserID)
		{
			t49Header.ProductVersion	= Globals.gProductVersion;
			t49Header.Region			= Globals.gLoginInfo.liRegion;
			t49Header.CompanyCode		= Globals.gLoginInfo.liCmf;
			t49Header.Sentinel			= Globals.gLoginInfo.liSentinel;
			t49Header.UserID			= UserID;
			t49Header.Version			= Globals.gCommVer;
			t49Header.ClientVersion		= Globals.gCIPVer;
			return t49Header;
		}

		/// <summary>
		/// Signs the user in. On success the session token, the user, the role, the inventory role
		/// and the location go into Globals.gLoginInfo.
		/// </summary>
		public TResult SignIn(string UserID, string Password)
		{
			TSignIn signIn;
			TResult response = CIPT49SignIn(GetHeader(UserID), Password, out signIn);
			if (response.Code == "0")
			{
				Globals.gLoginInfo.liToken			= response.Token;
				Globals.gLoginInfo.liUserID			= signIn.UserID;
				Globals.gLoginInfo.liRole			= signIn.Role;
				Globals.gLoginInfo.liInventoryRole	= signIn.InventoryRole;
				Globals.gLoginInfo.liLocation		= signIn.Location;
				Logger.ErrorLog.ErrorRoutine("Signed in: " + signIn.UserID);
			}
			return response;
		}

		/// <summary>
		/// Shows the sign-in dialog until the user is signed in (true) or cancels (false). A refused
		/// sign-in is said and the dialog shown again.
		/// </summary>
		public bool SignIn(IWin32Window owner)
		{
			using (CIP.Dialogs.dlgSignIn dlg = new CIP.Dialogs.dlgSignIn())
			{
				dlg.UserID = Globals.gLoginInfo.liUserID;
				while (dlg.ShowDialog(owner) == DialogResult.OK)
				{
					try
					{
						TResult response = SignIn(dlg.UserID, dlg.Password);
						if (response.Code == "0")
							return true;
						MessageBox.Show(owner, response.Message, "CIP - Sign In", MessageBoxButtons.OK);
					}
					catch (Exception error)
					{
						MessageBox.Show(owner, error.Message, "CIM Exception - Sign In", MessageBoxButtons.OK);
						Logger.ErrorLog.ErrorRoutine("Exception in SignIn()\nMessage:\n" + error.Message);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Called by every wrapper with the result code of a failed call: when the code says the
		/// session has ended, the user signs in again and true tells the wrapper to repeat the call.
		/// Any other code, or a cancelled sign-in, gives false.
		/// </summary>
		public bool Authenticate(IWin32Window owner, string resultCode)
		{
			if (resultCode != cSessionEnded)
				return false;
			return SignIn(owner);
		}

		protected override System.Net.WebRequest GetWebRequest(Uri uri)
		{
			HttpWebRequest webRequest = (HttpWebRequest)base.GetWebRequest(uri);
			// Proxy credentials go on the process-wide default proxy, for URIs it does not bypass.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			if (proxy != null && !proxy.IsBypassed(uri))
			{
				proxy.Credentials = new NetworkCredential(Globals.gProxyUserName, Globals.gProxyPassword, Globals.gProxyDomain);
				webRequest.Proxy = proxy;
			}
			webRequest.PreAuthenticate = true;
			return webRequest;
		}
	} // End T49Wrapper
} //End CIP
