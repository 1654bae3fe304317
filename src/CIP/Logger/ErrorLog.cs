using System;
using System.IO;
using CIP;

namespace Logger
{
	/// <summary>
	/// The program's log: a time-stamped line for each entry, appended to CIP.log beside the program
	/// while logging is enabled (Globals.gLoggingEnabled).
	/// </summary>
	public class ErrorLog
	{
		public static string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CIP.log");

		public static void ErrorRoutine(string message)
		{
			if (!Globals.gLoggingEnabled)
				return;
			File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
		}
	}
}
