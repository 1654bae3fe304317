using System;
using System.Net;
using System.Windows.Forms;
using CIP.CIPINV;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		INVWrapper exposes methods for interfacing with the CIM CIPINV (inventory) Web Service.
	----------------------------------------------------------------------------------------------	*/

	public class INVWrapper : CIP.CIPINV.CIPINV
	{
		/// <summary>
		/// One header object is shared by every call on this wrapper. GetHeader overwrites all its
		/// fields each time rather than building a new one.
		/// </summary>
		internal CIP.CIPINV.THeader invHeader = new THeader();

		/// <summary>
		/// A parameterless delegate lets Call repeat the same request. Each repeat builds its
		/// header again through GetHeader.
		/// </summary>
		private delegate TResult ServiceCall();

		public INVWrapper()
		{
			// five minutes for each attempt
			this.Timeout = 300000;
		}

		/// <summary>
		/// Every field is read from Globals on each call. A token stored by Call, or by signing in
		/// again, is therefore in the next attempt's header. The same object is returned every
		/// time, so two calls running at once share one header.
		/// </summary>
		private THeader GetHeader()
		{
			invHeader.ProductVersion	= Globals.gProductVersion;
			invHeader.Region			= Globals.gLoginInfo.liRegion;
			invHeader.CompanyCode		= Globals.gLoginInfo.liCmf;
			invHeader.Sentinel			= Globals.gLoginInfo.liSentinel;
			invHeader.Token				= Globals.gLoginInfo.liToken;
			invHeader.UserID			= Globals.gLoginInfo.liUserID;
			invHeader.Version			= Globals.gCommVer;
			invHeader.ClientVersion		= Globals.gCIPVer;
			return invHeader;
		}

		/*---------------------------------------------------------------
		Function:		Call

		Description:	Makes one service call the way every call of the
						wrappers is made: the token that comes back is
						stored, an error is shown and logged, and while
						Authenticate signs the user in again the call is
						repeated with a fresh header. Codes "0" and "1"
						end it at once.
		---------------------------------------------------------------*/
		private TResult Call(string name, ServiceCall call)
		{
			// What the caller gets when the first attempt throws.
			TResult response	= new TResult();
			// This fallback reaches the caller only when the first attempt throws. Code "1" makes
			// the failure look like any other ended call, and the token is left as it was.
			response.Code		= "1";
			response.Message	= "Exception in " + name;
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{
					response = call();

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					// Every code but "0" is shown and logged, including "1", which also ends the
					// call.
					if (response.Code != "0")
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " +
							response.Message, "CIM WebServices Error in " + name + "()");
						Logger.ErrorLog.ErrorRoutine("Error in " + name + " \nResult code: " +
							response.Code + "\nMessage: " + response.Message);
					}

					// "0" and "1" end the call at once. Any other code goes to Authenticate, which
					// decides whether to try again.
					if (response.Code == "0" || response.Code == "1")
						return response;
				} while (MainForm.cipT49WebServices.Authenticate(null, response.Code));
				// Authenticate returned false, so the last error response goes back unchanged.
				return response;
			}
			catch (Exception error)
			{
				// When a retry throws, response still holds the previous attempt's error, not the
				// fallback built above.
				MessageBox.Show(Form.ActiveForm, error.Message, "CIM Exception - " + name + "()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in " + name + "()\nMessage:\n" + error.Message);
				return response;
			}
		}

		/// <summary>The inventory types the company orders, with on hand, on order and levels.</summary>
		public TResult GetCIPOrderTypes(TOrderTypeRequest OrderTypeRequest, out TOrderType[] OrderTypes)
		{
			TOrderType[] answer = null;
			// Out parameters cannot be used inside an anonymous method, so the local collects the
			// answer. It holds the last attempt's value, or null if the call threw.
			TResult response = Call("GetCIPOrderTypes", delegate { return GetCIPOrderTypes(GetHeader(), OrderTypeRequest, out answer); });
			OrderTypes = answer;
			return response;
		}

		/// <summary>Available serials of a type for an order quantity, as ranges. ElapsedTime is the
		/// time the call took, with every retry.</summary>
		public TResult GetCIPInventoryBatch(TGetInventoryBatchRequest InventoryBatchRequest, out TRange[] InventoryBatch, out string ElapsedTime)
		{
			// The time covers every retry and the time error boxes stay open. It is a TimeSpan
			// string, for example "00:00:02.5000000".
			DateTime startTime = DateTime.Now;
			TRange[] answer = null;
			TResult response = Call("GetCIPInventoryBatch", delegate { return GetCIPInventoryBatch(GetHeader(), InventoryBatchRequest, out answer); });
			InventoryBatch = answer;
			ElapsedTime = DateTime.Now.Subtract(startTime).ToString();
			return response;
		}

		/// <summary>The serials of a range with their status.</summary>
		public TResult GetCIPInventoryList(TGetInventoryListRequest InventoryListRequest, out TStatus2[] InventoryList, out string ElapsedTime)
		{
			DateTime startTime = DateTime.Now;
			TStatus2[] answer = null;
			TResult response = Call("GetCIPInventoryList", delegate { return GetCIPInventoryList(GetHeader(), InventoryListRequest, out answer); });
			InventoryList = answer;
			ElapsedTime = DateTime.Now.Subtract(startTime).ToString();
			return response;
		}

		/// <summary>Counts by type and status, or the items of one type and status.</summary>
		public TResult GetCIPInventoryStatus(TGetInventoryStatusRequest InventoryStatusRequest, out TStatusCount[] StatusCounts, out TStatusItem[] StatusItems, out string ElapsedTime)
		{
			DateTime startTime = DateTime.Now;
			TStatusCount[] counts = null;
			TStatusItem[] items = null;
			TResult response = Call("GetCIPInventoryStatus", delegate { return GetCIPInventoryStatus(GetHeader(), InventoryStatusRequest, out counts, out items); });
			StatusCounts = counts;
			StatusItems = items;
			ElapsedTime = DateTime.Now.Subtract(startTime).ToString();
			return response;
		}

		public TResult UpdateCIPInventory(TUpdateInventory[] UpdateInventory)
		{
			return Call("UpdateCIPInventory", delegate { return UpdateCIPInventory(GetHeader(), UpdateInventory); });
		}

		public TResult UpdateCIPInventoryLevels(TUpdateInventoryLevelsRequest InventoryLevelsRequest)
		{
			return Call("UpdateCIPInventoryLevels", delegate { return UpdateCIPInventoryLevels(GetHeader(), InventoryLevelsRequest); });
		}

		public TResult UpdateCIPNonserializedInventory(TUpdateNonserializedRequest NonserializedRequest)
		{
			return Call("UpdateCIPNonserializedInventory", delegate { return UpdateCIPNonserializedInventory(GetHeader(), NonserializedRequest); });
		}

		public TResult GetCIPHistory(THistoryRequest HistoryRequest, out TInventoryHistory[] InventoryHistory)
		{
			TInventoryHistory[] answer = null;
			TResult response = Call("GetCIPHistory", delegate { return GetCIPHistory(GetHeader(), HistoryRequest, out answer); });
			InventoryHistory = answer;
			return response;
		}

		protected override System.Net.WebRequest GetWebRequest(Uri uri)
		{
			// The cast assumes an HTTP or HTTPS service URL.
			HttpWebRequest webRequest = (HttpWebRequest)base.GetWebRequest(uri);
			// Proxy credentials go on the process-wide default proxy, for URIs it does not bypass.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			if (proxy != null && !proxy.IsBypassed(uri))
			{
				// The credentials are set on the shared default proxy, so other requests in the
				// process use them too.
				proxy.Credentials = new NetworkCredential(Globals.gProxyUserName, Globals.gProxyPassword, Globals.gProxyDomain);
				webRequest.Proxy = proxy;
			}
			// Once the first request has authenticated, later requests to the URI send credentials
			// without waiting for a challenge.
			webRequest.PreAuthenticate = true;
			return webRequest;
		}
	} // End INVWrapper
} //End CIP
