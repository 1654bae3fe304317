/*
 * Wraps the generated report web-service client so each call fills a shared request header from
 * the global login state, sends the request, and stores the token the server returns. Each public
 * call runs a retry loop: result code 0 or 1 returns at once, and any other code shows an error
 * box and asks the main form's authentication routine whether to try again. Exceptions are shown
 * to the user and logged, and the method returns the last known result with a null output.
 * Alongside the calls, it checks whether a cached report is CSV and saves binary report data to
 * disk with CRLF line endings. A request hook adds proxy credentials.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using CIP.CIPRpts;

namespace CIP
{
    /// <summary>
    /// Inherits the generated service methods that take a header as their first argument; the
    /// overloads here without a header build one and call those.
    /// </summary>
    public class RptsWrapper : CIP.CIPRpts.CIPRpts
    {
        /// <summary>
        /// One header instance is reused for every call and overwritten by GetHeader each time.
        /// </summary>
        internal CIP.CIPRpts.THeader rptsHeader = new CIP.CIPRpts.THeader();

        /// <summary>
        /// Copies the current globals into the shared header and returns that same object, so
        /// calling it again within one pass refreshes the values rather than creating a new header.
        /// </summary>
        private THeader GetHeader()
        {
            rptsHeader.ProductVersion = Globals.gProductVersion;
            rptsHeader.Region = Globals.gLoginInfo.liRegion;
            rptsHeader.CompanyCode = Globals.gLoginInfo.liCmf;
            rptsHeader.Sentinel = Globals.gLoginInfo.liSentinel;
            rptsHeader.Token = Globals.gLoginInfo.liToken;
            rptsHeader.UserID = Globals.gLoginInfo.liUserID;
            rptsHeader.Version = Globals.gCommVer;
            rptsHeader.ClientVersion = Globals.gCIPVer;
            return rptsHeader;
        }

        /// <summary>
        /// Logs show only whether a token is empty, never its value.
        /// </summary>
        private static string MaskToken(string token)
        {
            return string.IsNullOrEmpty(token) ? "(empty)" : "(hidden)";
        }

        /// <summary>
        /// Builds the request from the logged-in user's code, role and state, then runs the shared
        /// call-and-retry loop described for this class.
        /// </summary>
        public TResult CIPRptsGetNewReportsList(out TReport[] CRPLResponse)
        {
            TCRPLRequest newInvRepList = new TCRPLRequest();
            TResult gwResult = new TResult();

            newInvRepList.CMF = Globals.gLoginInfo.liCmf;
            newInvRepList.Role = Globals.gLoginInfo.liRole;
            newInvRepList.State = Globals.gStateCode;
            newInvRepList.UserID = Globals.gLoginInfo.liUserID;

            // Code 1 is also the value returned if an exception is thrown before any service call
            // finishes.
            gwResult.Code = "1";
            gwResult.Message = "Exception in CIPRptsGetNewReportsList";
            gwResult.Token = Globals.gLoginInfo.liToken;

            try
            {
                do
                {
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetNewReportsList Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetNewReportsList HeaderToken: " + MaskToken(GetHeader().Token));

                    // The header is rebuilt from the globals on every pass, so any change to them
                    // before a retry goes out with the next request.
                    gwResult = CIPRptsGetNewReportsList(GetHeader(), newInvRepList, out CRPLResponse);

                    // The token the server returns replaces the global one, so later calls send
                    // it.
                    Globals.gLoginInfo.liToken = gwResult.Token;

                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetNewReportsList After - Token: " + MaskToken(Globals.gLoginInfo.liToken));

                    // Any code other than 0, including 1, is shown to the user and logged before
                    // the checks below.
                    if (gwResult.Code != "0") // Report Error
                    {
                        System.Windows.Forms.MessageBox.Show("Result code: " + gwResult.Code + "\n Message: " + gwResult.Message, "CIM WebServices Error in CIPRptsGetNewReportsList()");

                        Logger.ErrorLog.ErrorRoutine("Error in CIPRptsGetNewReportsList \nResult code: " + gwResult.Code + "\nMessage: " + gwResult.Message);
                    }

                    // Codes 0 and 1 end the loop. For any other code, such as 5, the loop calls
                    // Authenticate with that code and retries only while it returns true;
                    // otherwise it falls through and returns the failed result.
                    if (gwResult.Code == "0" || gwResult.Code == "1") // NO Maintainace
                        return gwResult;
                } while (MainForm.cipT49WebServices.Authenticate(null, gwResult.Code));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, ex.Message, "CIM Exception - CIPRptsGetNewReportsList()", System.Windows.Forms.MessageBoxButtons.OK);
                Logger.ErrorLog.ErrorRoutine("Exception in CIPRptsGetNewReportsList()\nMessage:\n" + ex.Message);
                // On an exception the output is set to null, and the caller gets either the
                // initial code 1 result or the result of the last completed pass.
                CRPLResponse = null;
            }
            return gwResult;
        }

        /// <summary>
        /// Searches the cached report list for a name match that ignores case, and also requires
        /// the output type to be exactly "CSV" with case kept. For example, "daily" matches "DAILY"
        /// only if that report's type is "CSV". An empty list returns false.
        /// </summary>
        public bool isCSVReport(String reportName)
        {
            TReport[] reports = CIP.Globals.gInvReportList;
            for (int i = 0; i < reports.Length; i++)
            {
                if (reports[i].ReportName.ToUpper().Equals(reportName.ToUpper()) && reports[i].OutputType.Equals("CSV"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same call-and-retry loop, but the caller supplies the request.
        /// </summary>
        public TResult CIPRptsGetReportsList(TCRPLRequest CRPLRequest, out string[] CRPLResponse)
        {
            // Initialize return code to Exception. This value should get replaced.
            TResult gwResult = new TResult();
            gwResult.Code = "1";
            gwResult.Message = "Exception in CIPRptsGetReportsList";
            gwResult.Token = Globals.gLoginInfo.liToken;
            
            try
            {
                do
                {
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportsList Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportsList HeaderToken: " + MaskToken(GetHeader().Token));

                    // The out array comes from the service call on every pass, so it is assigned
                    // whenever the loop ends normally.
                    gwResult = CIPRptsGetReportsList(GetHeader(), CRPLRequest, out CRPLResponse);

                    Globals.gLoginInfo.liToken = gwResult.Token;

                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportsList After - Token: " + MaskToken(Globals.gLoginInfo.liToken));

                    if (gwResult.Code != "0") // Report Error
                    {
                        System.Windows.Forms.MessageBox.Show("Result code: " + gwResult.Code + "\n Message: " + gwResult.Message, "CIM WebServices Error in CIPRptsGetReportsList()");
                        Logger.ErrorLog.ErrorRoutine("Error in CIPRptsGetReportsList \nResult code: " + gwResult.Code + "\nMessage: " + gwResult.Message);
                    }

                    // Codes 0 and 1 return here; any other code goes to Authenticate, which
                    // decides whether to retry.
                    if (gwResult.Code == "0" || gwResult.Code == "1") // NO Maintainace
                        return gwResult;
                } while (MainForm.cipT49WebServices.Authenticate(null, gwResult.Code));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, ex.Message, "CIM Exception - CIPRptsGetReportsList()", System.Windows.Forms.MessageBoxButtons.OK);
                Logger.ErrorLog.ErrorRoutine("Exception in CIPRptsGetReportsList()\nMessage:\n" + ex.Message);
                CRPLResponse = null;
            }

            return gwResult;
        }

        /// <summary>
        /// Fetches report text with the same retry loop, using the report-specific timeout.
        /// </summary>
        public TResult CIPRptsGetReportText(TCRPTRequest Request, out string ReportText)
        {
            // Initialize return code to Exception. This value should get replaced.
            TResult gwResult = new TResult();
            gwResult.Code = "1";
            gwResult.Message = "Exception in CIPRptsGetReportText";
            gwResult.Token = Globals.gLoginInfo.liToken;

            try
            {
                do
                {
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportText Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportText HeaderToken: " + MaskToken(GetHeader().Token));

                    // Timeout is an instance property, so this value stays in force for any later
                    // call made on this object, including list calls.
                    Timeout = Globals.gReportTimeout;

                    gwResult = CIPRptsGetReportText(GetHeader(), Request, out ReportText);

                    Globals.gLoginInfo.liToken = gwResult.Token;

                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportText After - Token: " + MaskToken(Globals.gLoginInfo.liToken));

                    if (gwResult.Code != "0") // Report Error
                    {
                        System.Windows.Forms.MessageBox.Show("Result code: " + gwResult.Code + "\nMessage: " + gwResult.Message, "CIM WebServices Error in CIPRptsGetReportText(()");
                        Logger.ErrorLog.ErrorRoutine("Error in CIPRptsGetReportText \nResult code: " + gwResult.Code + "\nMessage: " + gwResult.Message);
                    }

                    if (gwResult.Code == "0" || gwResult.Code == "1") // NO Maintainace
                        return gwResult;
                } while (MainForm.cipT49WebServices.Authenticate(null, gwResult.Code));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, ex.Message, "CIM Exception - CIPRptsGetReportText()", System.Windows.Forms.MessageBoxButtons.OK);
                Logger.ErrorLog.ErrorRoutine("Exception in CIPRptsGetReportText()\nMessage:\n" + ex.Message);
                ReportText = null;
            }

            return gwResult;
        }

        /// <summary>
        /// Binary version of the report fetch; the same loop, timeout and null-on-exception rules
        /// apply.
        /// </summary>
        public TResult CIPRptsGetReportBinary(TCRPTRequest Request, out byte[] ReportText)
        {
            // Initialize return code to Exception. This value should get replaced.
            TResult gwResult = new TResult();
            gwResult.Code = "1";
            gwResult.Message = "Exception in CIPRptsGetReportBinary";
            gwResult.Token = Globals.gLoginInfo.liToken;

            try
            {
                do
                {
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportBinary Before - Token: " + MaskToken(Globals.gLoginInfo.liToken));
                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportBinary HeaderToken: " + MaskToken(GetHeader().Token));

                    // Set on every pass so a retry also uses the report timeout.
                    Timeout = Globals.gReportTimeout;

                    gwResult = CIPRptsGetReportBinary(GetHeader(), Request, out ReportText);

                    Globals.gLoginInfo.liToken = gwResult.Token;

                    Logger.ErrorLog.ErrorRoutine("CIPRptsGetReportBinary After - Token: " + MaskToken(Globals.gLoginInfo.liToken));

                    if (gwResult.Code != "0") // Report Error
                    {
                        System.Windows.Forms.MessageBox.Show("Result code: " + gwResult.Code + "\nMessage: " + gwResult.Message, "CIM WebServices Error in CIPRptsGetReportBinary(()");
                        Logger.ErrorLog.ErrorRoutine("Error in CIPRptsGetReportBinary \nResult code: " + gwResult.Code + "\nMessage: " + gwResult.Message);
                    }

                    if (gwResult.Code == "0" || gwResult.Code == "1") // NO Maintainace
                        return gwResult;
                } while (MainForm.cipT49WebServices.Authenticate(null, gwResult.Code));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Form.ActiveForm, ex.Message, "CIM Exception - CIPRptsGetReportBinary()", System.Windows.Forms.MessageBoxButtons.OK);
                Logger.ErrorLog.ErrorRoutine("Exception in CIPRptsGetReportBinary()\nMessage:\n" + ex.Message);
                ReportText = null;
            }

            return gwResult;
        }


        /// <summary>
        /// Lets the user pick a CSV path, then writes the bytes with every '\n' and '\f' replaced
        /// by "\r\n". Nothing is written if the dialog is cancelled.
        /// </summary>
        public void saveAsFile(byte[] reportText)
        {
            System.Windows.Forms.SaveFileDialog savefile = new System.Windows.Forms.SaveFileDialog();
            savefile.FileName = "output.csv";
            savefile.Filter = "CSV files (*.csv)|*.csv";
            savefile.FilterIndex = 2;
            savefile.RestoreDirectory = true;

            if (savefile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stream fs;
                if ((fs = savefile.OpenFile()) != null)
                {
                    //Write out Binary as a \r\n text file
                    // Latin-1 maps each byte to one char and back, so every byte is kept.
                    Encoding latin1 = Encoding.GetEncoding(28591);
                    StreamWriter sw = new StreamWriter(fs, latin1);

                    // With Latin-1 the char count equals the byte count, so the array has one char
                    // per byte.
                    char[] data = new char[latin1.GetCharCount(reportText, 0, reportText.Length)];

                    //Convert Binary Byte[] to Char[]
                    latin1.GetChars(reportText, 0, reportText.Length, data, 0);

                    //Determine number of carriage returns to be inserted
                    int countCR = 0;
                    // Each '\n' or '\f' needs one extra slot, because it becomes two chars.
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] == '\n' || data[i] == '\f')
                            countCR++;
                    }

                    //Resize Char[]
                    char[] newData = new char[latin1.GetCharCount(reportText, 0, reportText.Length) + countCR];

                    //Replace each '\n' and '\f' with "\r\n"
                    for (int i = 0, j = 0; i < newData.Length; i++, j++)
                    {
                        // i walks the larger array and j walks the source. For bytes "a\nb\f",
                        // four chars and two matches give six slots: a, \r, \n, b, \r, \n. j
                        // reaches the last source char just as i reaches the end.
                        newData[i] = data[j];
                        if (data[j] == '\n' || data[j] == '\f')
                        {
                            // A form feed is also turned into "\r\n", so page breaks become plain
                            // line breaks in the file.
                            newData[i] = '\r';

                            newData[i + 1] = '\n';
                            i++;
                        }
                    }

                    //Convert Char[] back to String
                    string bText = new string(newData);

                    //Write report as a text file
                    sw.Write(bText);
                    sw.Flush();
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Called by the base client for each outgoing request; adds proxy login data when a
        /// default proxy applies to the address.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
            IWebProxy proxy = WebRequest.DefaultWebProxy;

            // Credentials are set on the process-wide default proxy object, so they also apply to
            // other requests that use it.
            if (proxy != null && !proxy.IsBypassed(uri))
            {
                proxy.Credentials = new NetworkCredential(Globals.gProxyUserName, Globals.gProxyPassword, Globals.gProxyDomain);
                request.Proxy = proxy;
            }

            // Asks the request to send authentication details up front instead of waiting for a
            // server challenge.
            request.PreAuthenticate = true;
            return request;
        }
    }
}
