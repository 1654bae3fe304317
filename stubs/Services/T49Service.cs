// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: CIPT49, the sign-in, which opens a session and gives its token.
using System;
using System.Linq;
using CIP.CIPT49;

namespace CIPServices
{
	public class T49Service
	{
		readonly Store db;

		public T49Service(Store db) { this.db = db; }

		static TResult Answer(THeader header, string code, string message)
		{
			return new TResult { Code = code, Message = message, Token = header == null ? "" : header.Token };
		}

		/// <summary>The user (Header.UserID) with the password, at the company the client machine is
		/// set up for (Header.CompanyCode), gets a new session token.</summary>
		public TResult CIPT49SignIn(THeader Header, string Password, out TSignIn SignIn)
		{
			SignIn = null;
			string userID = Store.Or(Header == null ? null : Header.UserID, "");
			string password = Password ?? (Header == null ? null : Header.Password) ?? "";
			User user = db.Users.FirstOrDefault(u => string.Equals(u.UserID, userID, StringComparison.OrdinalIgnoreCase));
			if (user == null || user.Password != password)
				return Answer(Header, "2", "INVALID USER ID OR PASSWORD");
			string cmf = Store.Or(Header.CompanyCode, "");
			if (user.CMF != cmf)
				return Answer(Header, "2", "USER " + user.UserID + " IS NOT SET UP FOR CMF " + (cmf == "" ? "(none)" : cmf));
			Session session = new Session
			{
				Token = Guid.NewGuid().ToString("N"), UserID = user.UserID, CMF = user.CMF, Role = user.Role,
				InventoryRole = user.InventoryRole, Location = user.Location,
			};
			db.Sessions[session.Token] = session;
			SignIn = new TSignIn { UserID = user.UserID, Role = user.Role, InventoryRole = user.InventoryRole, Location = user.Location };
			return new TResult { Code = "0", Message = "", Token = session.Token };
		}
	}
}
