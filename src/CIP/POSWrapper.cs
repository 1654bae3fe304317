/*
 * Wraps each purchase-order and template operation of the generated web-service client in a
 * retrying call that shares session state held in Globals and reports to the user. Every public
 * method presets a fallback result and then loops. On each pass, GetHeader refreshes the shared
 * posHeader from Globals, the base-class overload of the same name is called, and the returned
 * token is written back to Globals. The result code then decides whether to show messages and
 * return, or to ask MainForm.cipT49WebServices.Authenticate whether to try again. Exceptions are
 * shown, logged, and turned into a returned result with object out arguments set to null.
 */
using System;
using System.Net;
using System.Windows.Forms;
using CIP.CIPPOS;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		POSWrapper exposes methods for interfacing with the CIM POS Web Service.
	----------------------------------------------------------------------------------------------	*/

	public class POSWrapper : CIP.CIPPOS.CIPPOS
	{
		/// <summary>
		/// A single header instance is reused by every call; GetHeader overwrites its fields in
		/// place rather than building a new one, so anything holding a reference to it sees the
		/// latest values.
		/// </summary>
		internal CIP.CIPPOS.THeader posHeader = new THeader();
		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public POSWrapper()
		{
			// The base client's Timeout is in milliseconds, so each service call may run up to
			// five minutes before failing with an exception, which the wrapper methods below
			// catch.
			this.Timeout = 300000;
		}

		//---------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		GetHeader

		Description:	Get the Header
		---------------------------------------------------------------*/
		private THeader GetHeader()
		{
			//HEADER (posHeader) INFORMATION
			posHeader.ProductVersion		= Globals.gProductVersion;
			// Session values are read from Globals on every call rather than cached, so a token
			// replaced after the previous reply, or by a re-authentication, is what the next
			// request carries.
			posHeader.Region				= Globals.gLoginInfo.liRegion;
			posHeader.CompanyCode			= Globals.gLoginInfo.liCmf;
			posHeader.Sentinel				= Globals.gLoginInfo.liSentinel;
			// The token is the field that changes between calls, because every wrapper stores
			// response.Token back into Globals.gLoginInfo.liToken after each reply.
			posHeader.Token					= Globals.gLoginInfo.liToken;
			posHeader.UserID				= Globals.gLoginInfo.liUserID;
			posHeader.Version				= Globals.gCommVer;	
			posHeader.ClientVersion			= Globals.gCIPVer;
			// Returns the shared posHeader itself, so the service receives the same object on
			// every call.
			return posHeader;
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		GetCIPPOPending

		Description:	Calls the CIM GetCIPPOPending method which
						gets all of pending stock purchase orders.
		---------------------------------------------------------------*/
		public TResult GetCIPPOPending(string CMF, out TPOPending CIPPOPending)
		{
			// This preset result is returned if the service call throws before any reply arrives:
			// Code "1", a message naming this method, and the token currently held in Globals.
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in GetCIPPOPending";
			response.Token		= Globals.gLoginInfo.liToken;

			// Catches anything thrown inside the loop, such as network failures and timeouts from
			// the base call, as well as errors raised while handling the reply.
			try
			{
				// The body runs at least once, which also assigns the out parameter. It repeats
				// only when the reply code is neither "0" nor "1" and Authenticate, given that
				// code, returns true.
				do
				{  
					// GetHeader is evaluated again on each pass, so a retry after
					// re-authentication carries the refreshed token.
					response = GetCIPPOPending(GetHeader(), CMF, out CIPPOPending);

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						// Any code other than "0" raises this box, warnings included, so a code
						// "1" reply shows two boxes: this one and the plain message below.
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in GetCIPPOPending(()");
						Logger.ErrorLog.ErrorRoutine("Error in GetCIPPOPending \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						// Both "0" (success) and "1" (warning) end the loop. A reply of Code "0"
						// with an empty Message returns silently, while Code "1" with Message "Low
						// stock" shows the error box above, then "Low stock" on its own, and
						// returns.
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				// Reached when Authenticate returns false. For example, a Code "2" reply is shown
				// and logged, Authenticate(null, "2") returns false, and that Code "2" result goes
				// back to the caller unchanged.
				return response;
			}
			catch(Exception error)
			{
				// Form.ActiveForm is null when no form of this application is active; the box then
				// shows without an owner window.
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - GetCIPPOPending()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in GetCIPPOPending()\nMessage:\n" + error.Message);
				// An out parameter must be assigned before the method returns, so the catch sets
				// it to null; callers must check it before use.
				CIPPOPending = null;
				// Returns whatever response holds at this point: the preset Code "1" result if the
				// first service call threw, or the last reply received if the failure came later
				// in the loop.
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		InsertCIPPOPending

		Description:	Calls the CIM InsertCIPPOPending method which
						inserts a pending stock purchase order.
		---------------------------------------------------------------*/
		public TResult InsertCIPPOPending(TPOPending CIPPOPending)
		{
			// Follows the same retry pattern as GetCIPPOPending; with no out parameter, its catch
			// only reports the failure.
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in InsertCIPPOPending";
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{  
					// The caller's pending order is passed to the base call as given; no copy or
					// check is made here.
					response = InsertCIPPOPending(GetHeader(),CIPPOPending);

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in InsertCIPPOPending(()");
						Logger.ErrorLog.ErrorRoutine("Error in InsertCIPPOPending \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - InsertCIPPOPending()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in InsertCIPPOPending()\nMessage:\n" + error.Message);
				// Both this path and a server warning return Code "1"; only the message text, here
				// "Exception in InsertCIPPOPending", tells them apart.
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		GetCIPPOS

		Description:	Calls the CIM GetCIPPOS method which gets a 
						specified stock purchase order.
		---------------------------------------------------------------*/
		public TResult GetCIPPOS(string PONumber, out TPurchaseOrder PurchaseOrder)
		{
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in GetCIPPOS";
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{  
					// The base call fills PurchaseOrder on every pass, so after a retry the caller
					// gets the order from the final reply.
					response = GetCIPPOS(GetHeader(), PONumber, out PurchaseOrder);


					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in GetCIPPOS(()");
						Logger.ErrorLog.ErrorRoutine("Error in GetCIPPOS \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - GetCIPPOS()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in GetCIPPOS()\nMessage:\n" + error.Message);
				// Nulls the order so a failed lookup is never mistaken for a loaded one.
				PurchaseOrder = null;
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		UpdatePOCIPPOS

		Description:	Calls the CIM UpdatePOCIPPOS method which
						updates and inserts a stock purchase order.
		---------------------------------------------------------------*/
		public TResult UpdatePOCIPPOS(TPurchaseOrder PurchaseOrder, out TCIPResult CIPPOSResult, out string ElapsedTime)
		{
			// The start time is taken once, before the loop, so the elapsed time covers every
			// retry and any re-authentication prompt between them, not just the last service call.
			DateTime startTime  = DateTime.Now;
			// This preset ensures ElapsedTime is assigned even when the first service call throws;
			// in that case the caller receives "0.0".
			ElapsedTime = "0.0";
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in UpdatePOCIPPOS";
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{  
					response = UpdatePOCIPPOS(GetHeader(), PurchaseOrder, out CIPPOSResult);

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;
					// TimeSpan.ToString gives hours, minutes, seconds and a fraction. A 2.5-second
					// round trip becomes "00:00:02.5000000", a different format from the preset
					// "0.0".
					ElapsedTime = DateTime.Now.Subtract(startTime).ToString(); 
					
					// Writes a marker through MainForm.LogError after every reply, whatever its
					// code, before the code is examined.
					MainForm.LogError("UpdatePOCIPPOS After");

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in UpdatePOCIPPOS(()");
						Logger.ErrorLog.ErrorRoutine("Error in UpdatePOCIPPOS \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - UpdatePOCIPPOS()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in UpdatePOCIPPOS()\nMessage:\n" + error.Message);
				// Only CIPPOSResult is set here; ElapsedTime keeps whatever was last measured,
				// because it was assigned before the try.
				CIPPOSResult = null;
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		ReturnCIPPOS

		Description:	Calls the CIM ReturnCIPPOS method which
						returns a stock purchase order.
		---------------------------------------------------------------*/
		public TResult ReturnCIPPOS(string PONumber)
		{
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in ReturnCIPPOS";
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{  
					// The order number is passed straight through; this wrapper adds only the
					// header.
					response = ReturnCIPPOS(GetHeader(), PONumber);

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in ReturnCIPPOS()");
						Logger.ErrorLog.ErrorRoutine("Error in ReturnCIPPOS \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				// A code other than "0" or "1" that Authenticate declines ends here, with the
				// reply returned as received.
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - ReturnCIPPOS()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in ReturnCIPPOS()\nMessage:\n" + error.Message);
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		GetCIPPOSList

		Description:	Calls the CIM GetCIPPOSList method which gets 
						all stock purchase orders (as specified in 
						POListRequest)
		---------------------------------------------------------------*/
		public TResult GetCIPPOSList(TPOListRequest POListRequest, out TPOItem[] POListResponse)
		{
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in GetCIPPOSList";
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{  
					// POListResponse holds the array from the last pass; it is returned as the
					// service gave it, whether null, empty or filled.
					response = GetCIPPOSList(GetHeader(), POListRequest, out POListResponse);

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\n Message: " + 
							response.Message,"CIM WebServices Error in GetCIPPOSList()");
						Logger.ErrorLog.ErrorRoutine("Error in GetCIPPOSList \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}
					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - GetCIPPOSList()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in GetCIPPOSList()\nMessage:\n" + error.Message);
				// Nulling the list on failure means callers must test for null before counting
				// items.
				POListResponse = null;
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		ListPOTemplates

		Description:	Calls the CIM ListPOTemplates which returns a list
						of Templates.
		---------------------------------------------------------------*/
		public TResult ListPOTemplates(string CMF, out string[] Templates)
		{
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in ListPOTemplates";
			response.Token		= Globals.gLoginInfo.liToken;
			// Receives the service's wrapper object; only its Template array is handed to the
			// caller.
			TArrayOfTemplates templateList;

			try
			{
				do
				{  
					// This base overload takes only the header and the list wrapper.
					response = ListPOTemplates(GetHeader(), out templateList);
					// Templates is copied before the result code is checked, so even an error
					// result passes on whatever array came back; an answer with no list gives null.
					Templates = templateList == null ? null : templateList.Template;

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\n Message: " + 
							response.Message,"CIM WebServices Error in ListPOTemplates()");
						Logger.ErrorLog.ErrorRoutine("Error in ListPOTemplates \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}
					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - ListPOTemplates()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in ListPOTemplates()\nMessage:\n" + error.Message);
				// Assignment is required here as well, since the failure may occur before
				// Templates was set inside the loop.
				Templates = null;
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		GetPOTemplate

		Description:	Calls the CIM GetPOTemplate to get a Template
		---------------------------------------------------------------*/
		public TResult GetPOTemplate(string TemplateName, out TCIPPOPendingItem[] POItems)
		{
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in GetPOTemplate";
			response.Token		= Globals.gLoginInfo.liToken;
			
			try
			{
				do
				{  
					// TemplateName is passed as given; POItems is whatever item array the last
					// pass returned.
					response = GetPOTemplate(GetHeader(), TemplateName, out POItems);

					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;

					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in GetPOTemplate(()");
						Logger.ErrorLog.ErrorRoutine("Error in GetPOTemplate \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - GetPOTemplate()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in GetPOTemplate()\nMessage:\n" + error.Message);
				// Nulls the items so a failed load is distinguishable from a template with an
				// empty array.
				POItems = null;
				return response;
			}
		}

		//-------------------------------------------------------------------------------------------
		/*---------------------------------------------------------------
		Function:		SavePOTemplate

		Description:	Calls the CIM SavePOTemplate to save a Template
		---------------------------------------------------------------*/
		public TResult SavePOTemplate(string TemplateName, TCIPPOPendingItem[] POItems)
		{
			TResult response	= new TResult();
			response.Code		=  "1";
			response.Message	= "Exception in SavePOTemplate";
			response.Token		= Globals.gLoginInfo.liToken;

			try
			{
				do
				{  
					// The items array is sent as supplied; this wrapper does not copy or check it.
					response = SavePOTemplate(GetHeader(), TemplateName, POItems);
					//UPDATE TOKEN
					Globals.gLoginInfo.liToken = response.Token;
					
					//IF RESULT CODE IS GREATER THAN SUCCESS THEN DISPLAY ERROR MESSAGE
					if (response.Code != "0") 
					{
						MessageBox.Show("Result code: " + response.Code + "\nMessage: " + 
							response.Message,"CIM WebServices Error in SavePOTemplate(()");
						Logger.ErrorLog.ErrorRoutine("Error in SavePOTemplate \nResult code: " + 
							response.Code + "\nMessage: " + response.Message);
					}

					//SUCCESSFUL OR WARNING
					if (response.Code == "0" || response.Code == "1") 
					{
						if (response.Message.Trim() != "") 
						{
							MessageBox.Show(response.Message);
						}
						return response;
					}
				}while(MainForm.cipT49WebServices.Authenticate(null, response.Code));
				return response;
			}
			catch(Exception error)
			{
				MessageBox.Show(Form.ActiveForm,error.Message,"CIM Exception - SavePOTemplate()", MessageBoxButtons.OK);
				Logger.ErrorLog.ErrorRoutine("Exception in SavePOTemplate()\nMessage:\n" + error.Message);
				// Returns without any out value, leaving the caller to judge success from Code and
				// Message.
				return response;
			}
		}
		
		//-------------------------------------------------------------------------------------------
		protected override System.Net.WebRequest GetWebRequest(Uri uri)
		{
			// The base class builds the request for this service's address, including its Timeout.
			// The cast to HttpWebRequest assumes an http or https address and throws for any other
			// scheme.
			HttpWebRequest webRequest = (HttpWebRequest)base.GetWebRequest(uri);
			// Uses the process-wide default proxy rather than one set on this client.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			if (proxy != null)
			{
				// Credentials are attached only when the target address goes through the proxy.
				// For bypassed addresses, the request keeps the proxy setting given by the base
				// class.
				if (!proxy.IsBypassed(uri))
				{
					// Builds proxy credentials from the user name, password and domain held in
					// Globals and sets them on the default proxy object on each request, so later
					// changes to those globals take effect on the next call.
					proxy.Credentials = new NetworkCredential(Globals.gProxyUserName, Globals.gProxyPassword, Globals.gProxyDomain);
					webRequest.Proxy = proxy;
				}
			}

			// After the first successful authentication, later requests to the same address send
			// the Authorization header up front instead of waiting for a 401 challenge.
			webRequest.PreAuthenticate = true;
			return webRequest;
		}
	} // End POSWrapper
} //End CIP
