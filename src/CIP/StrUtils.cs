/*
 * Static string helpers: Base64 through UTF-8, character search, substrings that clamp their
 * length, stripping unwanted characters, pulling one field from a delimited line that may hold
 * quoted fields, and capitalising words. DictionaryCase relies on the clamping Substring. The
 * five-argument ExtractStr wraps the four-argument one to put quotes back. No state is shared.
 */
using System;
using System.Text;

namespace CIP
{
    public class StrUtils
    {
        public StrUtils()
        {
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of data. Any failure, such as a null string, is rethrown as a
        /// plain Exception that carries the original message.
        /// </summary>
        public static string Base64Encode(string data)
        {
            try
            {
                byte[] encData_byte = new byte[data.Length];
                encData_byte = System.Text.Encoding.UTF8.GetBytes(data);
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Encode" + e.Message);
            }
        }

        /// <summary>
        /// Input that is not valid Base64 makes FromBase64String throw, which surfaces as an
        /// Exception prefixed "Error in base64Decode".
        /// </summary>
        public static string Base64Decode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();

                byte[] todecode_byte = Convert.FromBase64String(data);
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Decode: " + e.Message);
            }
        }

        /// <summary>
        /// Returns the index of the first chr at or after indx, or -1; e.g. Pos(2, "a,b,c", ',')
        /// gives 3.
        /// </summary>
        public static int Pos(int indx, string str, char chr)
        {
            for (int i = indx; i < str.Length; i++)
            {
                if (str[i].Equals(chr))
                    return i;
            }
            return -1;
        }

        public static string Substring(string wStr, int idx, int len)
        {
            try
            {
                // Shortens len so the slice stops at the end, e.g. ("hello", 3, 10) gives "lo". A
                // negative or too-large idx still throws and falls to the catch, which gives "".
                if ((len + idx) > wStr.Length)
                {
                    len = wStr.Length - idx;
                }
                return wStr.Substring(idx, len);
            }
            catch
            {
                return string.Empty;
            }
        }
        public static string ExtractStr(string S, int Index, char Delim, char chQuoteChar, bool IncQuote)
        {
            string Result = string.Empty;
            if (IncQuote)
                Result = chQuoteChar.ToString();
            else
                Result = string.Empty;
            Result = Result + ExtractStr(S, Index, Delim, chQuoteChar);
            if (IncQuote)
                Result = Result + chQuoteChar;
            return Result;

        }

        /// <summary>
        /// Deletes the first match and searches again until none is left, so ("a-b-c", {'-'}) gives
        /// "abc".
        /// </summary>
        public static string CleanStr(string S, char[] CleanStr)
        {
            int found;
            while (true)
            {

                found = S.IndexOfAny(CleanStr);
                if (found == -1)
                    break;
                S = S.Remove(found, 1);
            }
            return S;
        }

        /// <summary>
        /// Returns the 1-based Index-th field of S split on Delim, ignoring delimiters between
        /// quote characters. Index 0 or below, or past the last field, gives "".
        /// </summary>
        public static string ExtractStr(string S, int Index, char Delim, char chQuoteChar)
        {
            int i, idx2;
            string Result = "";

            if (Index > 0)
            {
                i = 0;
                idx2 = 0;
                bool bQuote = false;
                // Stops just after the delimiter that ends the wanted field, with idx2 at the
                // field's start. For "a,b,c" and Index 2, i is 4, idx2 is 2 and Index is 0.
                for (; i < S.Length && Index > 0; i++)
                {

                    // A NUL quote character turns quoting off.
                    if (S[i] == chQuoteChar && Convert.ToString(chQuoteChar) != "\0")
                        bQuote = !bQuote;


                    if (S[i].Equals(Delim) && !bQuote)
                    {
                        Index--;
                        if (Index > 0)
                            idx2 = i + 1;
                    }
                }
                // Index is 1 when the field runs to the end of S and 0 when a delimiter ended it;
                // the (1 - Index) term drops that delimiter.
                if (Index <= 1)
                {
                    // A leading quote is skipped and i moved back so the closing quote is dropped
                    // too: "\"x,y\",z" with Index 1 gives x,y.
                    if (idx2 < S.Length && S[idx2].Equals(chQuoteChar))
                    {
                        idx2 = idx2 + 1;
                        i = i - 1;
                    }
                    if (i - idx2 - (1 - Index) < 1)
                        Result = "";
                    else
                        Result = S.Substring(idx2, i - idx2 - (1 - Index));
                }
            }
            return Result;
        }

        public static string Left(string Str, int Len)
        {
            return Str.Substring(0, Len);
        }

        public static string Right(string Str, int Len)
        {
            if (Len > Str.Length)
                Len = Str.Length;
            return Str.Substring(Str.Length - Len, Len);
        }

        /// <summary>
        /// Upper-cases each word's first letter and lower-cases the rest, e.g. "hELLO wORLD" gives
        /// "Hello World". For one-letter and empty words the clamping Substring returns "" instead
        /// of throwing.
        /// </summary>
        public static string DictionaryCase(string wStr)
        {
            string[] sArray = null;
            string sResult = null;
            string sAdd = null;

            sArray = wStr.Split(' ');
            foreach (string s in sArray)
            {
                sAdd = Substring(s, 0, 1).ToUpper();
                sAdd = sAdd + Substring(s, 1, s.Length).ToLower();
                // Empty words from doubled spaces still add a space, so inner spacing is kept and
                // only the trailing space is trimmed.
                sResult = sResult + sAdd + " ";
            }
            return sResult.Trim();
        }
    }
}
