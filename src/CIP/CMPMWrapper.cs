/*
 * Wraps the CMPM web-service calls so callers pass only business arguments, and keeps the global
 * login token in step with the server. Each public method builds a request header from the global
 * login state, calls the matching header-taking overload, and writes the token the server returns
 * back into the global login info. It logs each step and, in all methods except the silent one,
 * shows a message box when the result code is not "0". Except for the status list, a failure code
 * other than "0" or "1" goes to Authenticate on a separate service, and the call repeats while
 * that returns true. GetWebRequest adds proxy credentials to every outgoing request.
 */
using System;
using System.Web.Services;

using CIP.CIPCMPM;
using System.Windows.Forms;
using System.Net;

namespace CIP
{
    public class CMPMWrapper : CIP.CIPCMPM.CMPM
    {
        /// <summary>
        /// A single header instance is shared by every call on this wrapper, so each header it
        /// hands out is the same object.
        /// </summary>
        internal CIP.CIPCMPM.THeader cmpmHeader = new CIP.CIPCMPM.THeader();
        
        /// <summary>
        /// Reloads every header field from the globals on each call, so a token stored by the
        /// previous response is sent on the next loop pass.
        /// </summary>
        CIP.CIPCMPM.THeader GetHeader() {
            cmpmHeader.ProductVersion = Globals.gProductVersion;
            cmpmHeader.Region = Globals.gLoginInfo.liRegion;
            cmpmHeader.CompanyCode = Globals.gLoginInfo.liCmf; 
            cmpmHeader.Sentinel = Globals.gLoginInfo.liSentinel;
            cmpmHeader.Token = Globals.gLoginInfo.liToken;
            cmpmHeader.UserID = Globals.gLoginInfo.liUserID;
            cmpmHeader.Version = Globals.gCommVer;
            cmpmHeader.ClientVersion = Globals.gCIPVer;
            
            return cmpmHeader;
        }

        /// <summary>
        /// Shows only whether a token exists and never its value: null and "" both give "(empty)",
        /// and any other value gives "****".
        /// </summary>
        private static string MaskToken(string token)
        {
            return string.IsNullOrEmpty(token) ? "(empty)" : "****";
        }
        
        /// <summary>
        /// Sets Timeout to 300000, which is five minutes when read as milliseconds.
        /// </summary>
        public CMPMWrapper() { this.Timeout = 300000; }
        
        public TResult CMPMGetCompany(string CMF, out TCompany Company) {
            // Result starts as code "1" so the catch block can return a failure if the very first
            // call throws; after a call has returned, the catch returns that last server result
            // instead.
            TResult Result = new TResult();
            Result.Code = "1";
            Result.Message = "Exception in CMPMGetCompany";
            Result.Token = Globals.gLoginInfo.liToken;

            try
            {
                // Repeats the call after re-authentication. For example, code "0" or "1" leaves
                // the loop at once, while code "5" is passed to Authenticate; if that returns
                // true, the call is made again with a refreshed header, and if it returns false
                // the failing result is returned.
                do
                {
                    MainForm.LogError("CMPMGetCompany Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    MainForm.LogError("CMPMGetCompany HeaderToken: " + MaskToken(GetHeader().Token));
                    Result = CMPMGetCompany(GetHeader(), CMF, out Company);
                    // The returned token replaces the global one even when the call failed, and
                    // GetHeader then sends this token on any retry.
                    Globals.gLoginInfo.liToken = Result.Token;
                    MainForm.LogError("CMPMGetCompany After - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    if (Result.Code != "0")
                    {
                        // Runs on every non-zero code, so a call retried after re-authentication
                        // can show more than one box.
                        MessageBox.Show("Result code: " + Result.Code + "\n Message: " + Result.Message, "CIM WebServices Error in CMPMGetCompany()");
                        MainForm.LogError("Error in CMPMGetCompany \nResult code: " + Result.Code + "\nMessage: " + Result.Message);
                    }

                    // Code "1" ends the loop like success, without trying to re-authenticate.
                    if (Result.Code == "0" || Result.Code == "1") break;

                } while (MainForm.cipT49WebServices.Authenticate(null, Result.Code));

                return Result;
            }
            catch (Exception ex)
            {
                MainForm.LogError("Exception in CMPMGetCompany()\nMessage:\n" + ex.Message);
                // An out parameter must be assigned before returning, so Company is set to null
                // when an exception escapes the call.
                Company = null;
                return Result;
            }

        }

        /// <summary>
        /// Behaves the same as CMPMGetCompany, except that errors and exceptions are only logged
        /// and never shown to the user. Its log lines use the CMPMGetCompany name, so the log does
        /// not show which of the two methods ran.
        /// </summary>
        public TResult CMPMGetCompanySilent(string CMF, out TCompany Company)
        {
            TResult Result = new TResult();
            Result.Code = "1";
            Result.Message = "Exception in CMPMGetCompany";
            Result.Token = Globals.gLoginInfo.liToken;

            try
            {
                do
                {
                    MainForm.LogError("CMPMGetCompany Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    MainForm.LogError("CMPMGetCompany HeaderToken: " + MaskToken(GetHeader().Token));
                    Result = CMPMGetCompany(GetHeader(), CMF, out Company);
                    Globals.gLoginInfo.liToken = Result.Token;
                    MainForm.LogError("CMPMGetCompany After - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    if (Result.Code != "0")
                    {
                        MainForm.LogError("Error in CMPMGetCompany \nResult code: " + Result.Code + "\nMessage: " + Result.Message);
                    }

                    if (Result.Code == "0" || Result.Code == "1") break;

                } while (MainForm.cipT49WebServices.Authenticate(null, Result.Code));

                return Result;
            }
            catch (Exception ex)
            {
                MainForm.LogError("Exception in CMPMGetCompany()\nMessage:\n" + ex.Message);
                Company = null;
                return Result;
            }

        }
        
        /// <summary>
        /// Follows the same retry and token pattern as CMPMGetCompany. In the catch, a message box
        /// is also shown with the active form as its owner.
        /// </summary>
        public TResult CMPMGetLocations(string CMF, out TLocations[] Locations) {
            TResult Result = new TResult();
            Result.Code = "1";
            Result.Message = "Exception in CMPMGetLocations";
            Result.Token = Globals.gLoginInfo.liToken;

            try
            {
                do
                {
                    MainForm.LogError("CMPMGetLocations Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    MainForm.LogError("CMPMGetLocations HeaderToken: " + MaskToken(GetHeader().Token));
                    Result = CMPMGetLocations(GetHeader(), CMF, out Locations);
                    Globals.gLoginInfo.liToken = Result.Token;
                    MainForm.LogError("CMPMGetLocations After - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    if (Result.Code != "0")
                    {
                        MessageBox.Show("Result code: " + Result.Code + "\nMessage: " + Result.Message, "CIM WebServices Error in CMPMGetLocations(()");
                        MainForm.LogError("Error in CMPMGetLocations \nResult code: " + Result.Code + "\nMessage: " + Result.Message);
                    }

                    if (Result.Code == "0" || Result.Code == "1") break;

                } while (MainForm.cipT49WebServices.Authenticate(null, Result.Code));
                return Result;
            }
            catch (Exception ex)
            {
                // Form.ActiveForm may be null when no form of the application has focus, and the
                // box is then shown without an owner.
                MessageBox.Show(Form.ActiveForm, ex.Message, "CIM Exception - CMPMGetLocations()", MessageBoxButtons.OK);
                MainForm.LogError("Exception in CMPMGetLocations()\nMessage:\n" + ex.Message);
                Locations = null;
                return Result;
            }

        }

        /// <summary>
        /// Passes the state, CMF and name filters straight to the base overload, using the same
        /// retry, token and error-display pattern as the other methods.
        /// </summary>
        public TResult CMPMGetCMFList(string State, string CMF, string Name,
                    [System.Xml.Serialization.XmlArrayItemAttribute("Companies", IsNullable = false)] out TCMF[] Companies)
        {
            TResult Result = new TResult();
            Result.Code = "1";
            Result.Message = "Exception in CMPMGetCMFList";
            Result.Token = Globals.gLoginInfo.liToken;

            try
            {
                do
                {
                    MainForm.LogError("CMPMGetCMFList Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    MainForm.LogError("CMPMGetCMFList HeaderToken: " + MaskToken(GetHeader().Token));
                    Result = CMPMGetCMFList(GetHeader(), State, CMF, Name, out Companies);
                    Globals.gLoginInfo.liToken = Result.Token;
                    MainForm.LogError("CMPMGetCMFList After - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    if (Result.Code != "0")
                    {
                        MessageBox.Show("Result code: " + Result.Code + "\n Message: " + Result.Message, "CIM WebServices Error in CMPMGetCMFList()");
                        MainForm.LogError("Error in CMPMGetCMFList \nResult code: " + Result.Code + "\nMessage: " + Result.Message);
                    }

                    if (Result.Code == "0" || Result.Code == "1") break;

                } while (MainForm.cipT49WebServices.Authenticate(null, Result.Code));

                return Result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Form.ActiveForm, ex.Message, "CIM Exception - CMPMGetCMFList()", MessageBoxButtons.OK);
                MainForm.LogError("Exception in CMPMGetCMFList()\nMessage:\n" + ex.Message);
                Companies = null;
                return Result;
            }
        }

        /// <summary>
        /// Calls GetCIPInventoryStatusList exactly once, with no Authenticate retry. Any non-zero
        /// code is shown and logged, and that result is returned as it is.
        /// </summary>
        public TResult CMPMGetStatusList(string CMF, out TStatusList[] Statuses)
        {
            TResult Result = new TResult();
            Result.Code = "1";
            Result.Message = "Exception in CMPMGetStatusList";
            Result.Token = Globals.gLoginInfo.liToken;

            try
            {
                    MainForm.LogError("CMPMGetStatusList Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    MainForm.LogError("CMPMGetStatusList HeaderToken: " + MaskToken(GetHeader().Token));

                    Result = GetCIPInventoryStatusList(GetHeader(), CMF, out Statuses);

                    // The token is still written back here, so later calls use whatever token this
                    // response carried.
                    Globals.gLoginInfo.liToken = Result.Token;
                    MainForm.LogError("CMPMGetStatusList After - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    if (Result.Code != "0")
                    {
                        MessageBox.Show("Result code: " + Result.Code + "\n Message: " + Result.Message, "CIM WebServices Error in CMPMGetStatusList()");
                        MainForm.LogError("Error in CMPMGetStatusList \nResult code: " + Result.Code + "\nMessage: " + Result.Message);
                    }

                return Result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Form.ActiveForm, ex.Message, "CIM Exception - CMPMGetStatusList()", MessageBoxButtons.OK);
                MainForm.LogError("Exception in CMPMGetStatusList()\nMessage:\n" + ex.Message);
                Statuses = null;
                return Result;
            }
        }

        /// <summary>
        /// Called by the base proxy for each request. The cast assumes the base returns an
        /// HttpWebRequest and throws for any other request type.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
            IWebProxy authProxy = WebRequest.DefaultWebProxy;
            // Credentials are set only when a default proxy exists and the URI is not bypassed.
            // They are written onto the shared default proxy object, so other requests using that
            // proxy also get them.
            if (authProxy != null && !authProxy.IsBypassed(uri))
            {
                authProxy.Credentials = new NetworkCredential(Globals.gProxyUserName, Globals.gProxyPassword, Globals.gProxyDomain);
                request.Proxy = authProxy;
            }
            // With PreAuthenticate set, later requests to the same resource send the authorization
            // header without first waiting for a challenge.
            request.PreAuthenticate = true;
            return request;
        }
    }
}
