using System;
using System.Text;

namespace CIP
{
    public class ZennetoCnv
    {
        public ZennetoCnv()
        {
        }

        /// <summary>
        /// Negative values show their 32-bit two's complement, e.g. -1 gives FFFFFFFF.
        /// </summary>
        public static string Int32ToHexStr(Int32 wInt)
        {
            return String.Format("{0:X}", wInt);
        }

        public static string Yr2ToYr4(string Year)
        {
            // Values below 30 go to the 2000s, others to the 1900s: "29" gives 2029, "30" gives
            // 1930. Non-numeric input counts as 0, giving 2000.
            int intYear = StrToIntDef(Year, 0);
            if (intYear < 30)
                intYear = intYear + 2000;
            else
                intYear = intYear + 1900;
            return intYear.ToString();
        }

        public static string Year4Digit(string Year)
        {
            // Any other length goes through Yr2ToYr4, so "5" becomes 2005.
            if (Year.Length == 0 || Year.Length == 4)
                return Year;
            else
                return Yr2ToYr4(Year);
        }

        // takes MMDDYYYY or MM/DD/YYYY or MMDDYY or MM/DD/YY
        public static string StrToDate(string InStr)
        {
            if (InStr == string.Empty)
            {
                return "";
            }
            bool bNewFormat = false;
            string sMonth, sDay, sYear = "2000";
            string sInStr = InStr;
            // Month is always the first two characters. Day is the two after the first slash, or
            // characters 2-3 without slashes, so single-digit parts need a leading zero.
            sMonth = sInStr.Substring(0, 2);
            if (sInStr.IndexOf("/") > -1)
            {
                bNewFormat = true;
                sDay = sInStr.Substring(sInStr.IndexOf("/") + 1, 2);
            }
            else
            {
                sDay = sInStr.Substring(2, 2);
            }
            // get year
            if (bNewFormat)
            {
                if (sInStr.Length == 10)
                {
                    sYear = sInStr.Substring(sInStr.LastIndexOf("/") + 1, 4);
                }
                else if (sInStr.Length == 8)
                {
                    // This two-digit year is not widened by Year4Digit, so Convert.ToDateTime
                    // picks its century.
                    sYear = sInStr.Substring(sInStr.LastIndexOf("/") + 1, 2);
                }
            }
            else if (!bNewFormat)
            {
                if (sInStr.Length == 8)
                {
                    sYear = sInStr.Substring(4, 4);
                }
                else if (sInStr.Length == 6)
                {
                    sYear = Year4Digit(sInStr.Substring(4, 2));
                }
            }
            // Lengths matching no branch keep year 2000. The output uses the current culture's
            // short date pattern, e.g. 6/26/2009 under en-US.
            DateTime DateResult = Convert.ToDateTime(sMonth + "/" + sDay + "/" + sYear);
            return String.Format("{0:d}", DateResult);
        }

        /// <summary>
        /// Bad format or a value outside Int32 returns intOnErr; a null string converts to 0.
        /// </summary>
        public static int StrToIntDef(string InStr, int intOnErr)
        {
            int intResult = intOnErr;
            try
            {
                intResult = Convert.ToInt32(InStr);
            }
            catch
            {
                intResult = intOnErr;
            }
            return intResult;
        }

        /// <summary>
        /// Failures give 0, indistinguishable from a real zero; the numeric converters below work
        /// alike.
        /// </summary>
        public static Int16 ToInt16(string sNum)
        {
            try
            {
                return Convert.ToInt16(sNum);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static Int64 ToInt32(string sNum)
        {
            try
            {
                return Convert.ToInt32(sNum);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static decimal ToDecimal(string sNum)
        {
            try
            {
                return Convert.ToDecimal(sNum);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static double ToDouble(string sNum)
        {
            try
            {
                return Convert.ToDouble(sNum);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Unparseable dates give DateTime.MinValue.
        /// </summary>
        public static DateTime ToDateTime(string date)
        {
            try
            {
                DateTime dt = DateTime.Parse(date);
                return dt;
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        public static string ToString(long lNum)
        {
            try
            {
                return Convert.ToString(lNum);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string ToString(double dNum)
        {
            try
            {
                return Convert.ToString(dNum);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string ToString(string wStr)
        {
            try
            {
                return wStr;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string ToString(object wStr)
        {
            try
            {
                return wStr.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only "true" in any letter case gives true; "1" or "yes" give false.
        /// </summary>
        public static bool ToBool(string wStr)
        {
            return wStr.ToUpper() == "TRUE";
        }

        public static string ToDollar(string dollar)
        {
            try
            {
                string sCent;
                // decimal.Round defaults to banker's rounding: 2.345 becomes 2.34, 2.355 becomes
                // 2.36.
                decimal dAmount = decimal.Round(Convert.ToDecimal(dollar), 2);
                int iDollar = (int)dAmount;
                // Cents are kept positive: for -12.34, iDollar is -12 and iCent 34.
                int iCent = Math.Abs((int)((dAmount - iDollar) * 100));
                if (iCent == 0)
                {
                    sCent = "00";
                }
                else
                {
                    sCent = iCent.ToString("00");
                }
                // The sign is written once, before the dollars, so "-0.50" keeps it too.
                decimal dDollar = Convert.ToDecimal((dAmount < 0 ? "-" : "") + Math.Abs(iDollar).ToString() + "." + sCent);
                // "N" adds culture group separators and two decimals: 1234.5 gives 1,234.50 under
                // en-US.
                return dDollar.ToString("N");
            }
            catch (Exception)
            {
                return "0.00";
            }
        }
        /// <summary>
        /// Reorders yyyyMMdd text without checking it is a date; any other length gives "".
        /// </summary>
        public static string ZENNETODateToDateStr(string cipDate)
        {
            StringBuilder sb = new StringBuilder();

            if (cipDate.Length == 8)
            {
                // for 20090626 convert to 06/26/2009
                sb.Append(cipDate.Substring(4, 2)).Append("/");
                sb.Append(cipDate.Substring(6, 2)).Append("/");
                sb.Append(cipDate.Substring(0, 4));
            }

            return sb.ToString();
        }
    }
}
