/*
 * Reads hardware identifiers through WMI and offers a reversible XOR transform keyed by a string.
 * The identifiers are volume serials, the first IP-enabled adapter's MAC address and the first
 * processor ID. GetHashedDriveSerial finds the drive that holds the system directory, parses its
 * serial as hex and chains its bytes into an eight-character hex ID. EZDecryptString calls
 * EZEncryptString, so applying it twice with one key restores the text.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Globalization;
using System.Drawing.Imaging;
using System.Text;
using System.Management;

namespace CIP
{
	public class Security 
	{
		public Security()
		{
			
		}
		public static string GetVolumeSerial(string strDriveLetter)
		{
			// A null or empty letter falls back to drive C; the colon is appended here, so callers
			// pass only the letter.
			if(strDriveLetter == "" || strDriveLetter == null)
				strDriveLetter = "C";
			ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
			disk.Get();
			return disk["VolumeSerialNumber"].ToString();

		}
		public static string GetDriveSerial(string targetVolume)
		{
			string driveQuery = String.Format("Win32_LogicalDisk.DeviceID=\"{0}\"",targetVolume);
			try
			{
				ManagementObject drive = new ManagementObject(driveQuery);
				PropertyData serialNumber = drive.Properties["VolumeSerialNumber"];
				return serialNumber.Value.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}
		private static string GetSecurityID(uint DriveSerial)
		{
			byte[] ser = new byte[4];

			string Key = string.Empty;
			ser = BitConverter.GetBytes(DriveSerial);
			byte xorKey = Convert.ToByte(0xdb);

			// Each byte is XORed with the previous output byte, the first with the fixed seed, so
			// every hex pair depends on all earlier bytes; four bytes give eight hex characters.
			for(int j=0;j<4;j++)
			{
				ser[j] ^= xorKey;
				xorKey =  ser[j];
				Key = Key + xorKey.ToString("X2");   
			}
			return Key;
		}
		public static string GetHashedDriveSerial()
		{
			
			DriveInfo[] drives = DriveInfo.GetDrives();
			string drive = string.Empty;
			foreach (DriveInfo d in drives)
			{
				// Strips the trailing backslash so C:\ becomes C:, which matches both the WMI
				// DeviceID form and the start of the system directory path.
				drive = d.RootDirectory.ToString().Substring(0,(d.RootDirectory.ToString().Length)-1);
				if(drive == Environment.SystemDirectory.Substring(0,drive.Length))
				{
					string serial = GetDriveSerial(drive);
					if(serial == string.Empty)
						return string.Empty;
					uint serialNumber = uint.Parse(serial,NumberStyles.HexNumber);
					return GetSecurityID(serialNumber);
				}
			}
			return string.Empty;
		}
		public static string GetMACAddress()
		{
			ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection moc = mc.GetInstances();
			string MacAddress = string.Empty;
			foreach(ManagementObject mo in moc)
			{
				// Only the first IP-enabled adapter is kept, but the loop runs on so that every
				// object is disposed.
				if(MacAddress == string.Empty) 
				{
					if((bool)mo["IPEnabled"] == true)
						MacAddress = mo["MacAddress"].ToString();
				}
				mo.Dispose();
			}
			MacAddress = MacAddress.Replace(":","");
			return MacAddress;
		}

		public static string GetCPUId()
		{
			string cpuInfo = string.Empty;
			string temp = string.Empty;
			ManagementClass mc = new ManagementClass("Win32_Processor");
			ManagementObjectCollection moc = mc.GetInstances();
			foreach(ManagementObject mo in moc)
			{
				if (cpuInfo == "")
				{
					//Get only the first CPU's ID
					cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
				}
			}
			return cpuInfo;
		}
		public static string EncryptString (string s, string EncryptKey)
		{
			return "";
		}
		public static string DecryptString (string s, string EncryptKey)
		{
			return "";
		}
		public static string EZEncryptString (string s, string EncryptKey)
		{
			string cypher= "";
			byte [] cipherChars;
			byte [] keyChars = System.Text.ASCIIEncoding.ASCII.GetBytes(EncryptKey);
			byte [] streamChars;
			int keyLength = EncryptKey.Length;
			string tmpString;
			int idx;
			// Number of key-length blocks, rounded up; e.g. 10 characters with a 4-character key
			// give 3.
			if(s.Length % keyLength ==0)
				idx = s.Length /keyLength;
			else
				idx = (s.Length /keyLength)+1;
			for (int j=0;j<= idx; j++)
			{
				tmpString = StrUtils.Substring(s,(j *keyLength ),keyLength);
				
				streamChars = System.Text.ASCIIEncoding.ASCII.GetBytes(tmpString);
				cipherChars = new byte[streamChars.Length];

				// Each byte is XORed with the key byte at the same position, so a short final
				// block uses only the key's leading bytes.
				for(int i=streamChars.Length - 1;i>=0;i--)
				{
					cipherChars[i] = (byte)( keyChars[i] ^ streamChars[i] );
				}
				cypher += System.Text.ASCIIEncoding.ASCII.GetString(cipherChars);
			}
			return cypher;
		}
		public static string EZDecryptString (string s, string EncryptKey)
		{
			return EZEncryptString(s,EncryptKey);
		}

	}
}
