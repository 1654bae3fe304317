/*
 * Provides static helpers that format ZIP and phone strings, check that a string has only letters,
 * and map a status code's first character to a label; none of them uses shared state, and the
 * constructor only reads the global debug flag.
 */
using System;
using System.Security.Cryptography;
using System.Management;

namespace CIP
{
	public class Common
	{
		#region Fields

		#endregion
		
		#region Properties

		#endregion

		#region Constructors
		public Common()
		{
			if(Globals.gLoginInfo.liDebug == true)
                System.Windows.Forms.MessageBox.Show("Common Created");

		}
		#endregion

		#region Methods
				
		public static string FormatZip(string input)
		{
			// Only exactly nine characters are split, e.g. 123456789 becomes 12345-6789; any other
			// length comes back unchanged.
			if(input.Length == 9)
				return string.Format("{0}-{1}", input.Substring(0,5), input.Substring(5,4));
			else
				return input;
				
		}
		public static string FormatPhone(string input)
		{
			if(input.Length == 10)
				return string.Format("({0}) {1}-{2}", input.Substring(0,3), input.Substring(3,3), input.Substring(6,4));
			else
				return input;

		}
		public static bool IsOnlyAlpha(string input)
		{
			// An empty string never enters the loop and so counts as all letters.
			foreach(char c in input)
			{
				if(!Char.IsLetter(c))
					return false;
			}
			return true;
		}
		public static string GetCompanyStatus(string StatusCode)
		{
			//check for a null or empty statuscode
			if(StatusCode == null || StatusCode == "")
				StatusCode = " ";
			// Only the first character decides the label; the space from the empty case falls to
			// the default.
			switch(StatusCode[0])
			{
				case 'A':
					return "Active";
				case 'B':
					return "Billing Restricted";
				case 'D':
					return "Deleted";
				case 'M':
					return "Migration";
				case 'N':
					return "Not Started";
				case 'P':
					return "Pending";
				default:
					return "Status Unknown";
			}
		}

		#endregion
	}
}
