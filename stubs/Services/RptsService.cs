// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: CIPRpts, the reports a role may see, built from the current data when asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CIP.CIPRpts;

namespace CIPServices
{
	public class RptsService
	{
		readonly Store db;

		public RptsService(Store db) { this.db = db; }

		static TResult Answer(THeader header, string code, string message)
		{
			return new TResult { Code = code, Message = message, Token = header == null ? "" : header.Token };
		}

		Session SignedIn(THeader header) { return db.Session(header == null ? null : header.Token); }

		IEnumerable<Report> Visible(string cmf, string role)
		{
			return db.Reports.Where(r => r.Roles.Contains(role) && (r.CMFs.Count == 0 || r.CMFs.Contains(cmf)));
		}

		public TResult CIPRptsGetReportsList(THeader Header, TCRPLRequest CRPLRequest, out string[] CRPLResponse)
		{
			CRPLResponse = new string[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TCRPLRequest rq = CRPLRequest ?? new TCRPLRequest();
			CRPLResponse = Visible(Store.Or(rq.CMF, s.CMF), Store.Upper(Store.Or(rq.Role, s.Role))).Select(r => r.Name).ToArray();
			return Answer(Header, "0", "");
		}

		public TResult CIPRptsGetNewReportsList(THeader Header, TCRPLRequest CRPLRequest, out TReport[] CRPLResponse)
		{
			CRPLResponse = new TReport[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TCRPLRequest rq = CRPLRequest ?? new TCRPLRequest();
			CRPLResponse = Visible(Store.Or(rq.CMF, s.CMF), Store.Upper(Store.Or(rq.Role, s.Role)))
				.Select(r => new TReport { ReportName = r.Name, OutputType = r.OutputType }).ToArray();
			return Answer(Header, "0", "");
		}

		public TResult CIPRptsGetReportText(THeader Header, TCRPTRequest Request, out string ReportText)
		{
			return Build(Header, Request, out ReportText);
		}

		public TResult CIPRptsGetReportBinary(THeader Header, TCRPTRequest Request, out byte[] ReportText)
		{
			string text;
			TResult result = Build(Header, Request, out text);
			ReportText = Encoding.ASCII.GetBytes(text);
			return result;
		}

		TResult Build(THeader header, TCRPTRequest request, out string text)
		{
			text = "";
			Session s = SignedIn(header);
			if (s == null)
				return Answer(header, "10", Store.SessionEnded);
			TCRPTRequest rq = request ?? new TCRPTRequest();
			string cmf = Store.Or(rq.CMF, s.CMF), name = Store.Upper(rq.ReportName);
			Company company = db.Company(cmf);
			if (company == null)
				return Answer(header, "2", "UNKNOWN CMF " + rq.CMF);
			Report report = db.Reports.FirstOrDefault(r => Store.Upper(r.Name) == name);
			if (report == null || !Visible(cmf, Store.Upper(s.Role)).Contains(report))
				return Answer(header, "2", "REPORT '" + rq.ReportName + "' IS NOT AVAILABLE" + (report == null ? "" : " TO ROLE " + s.Role));
			if (name == "INVENTORY SUMMARY")
				text = Summary(company);
			else if (name == "INVENTORY DETAIL")
				text = Detail(company);
			else
				return Answer(header, "2", "REPORT '" + rq.ReportName + "' CANNOT BE BUILT");
			return Answer(header, "0", "");
		}

		/// <summary>The company's counts by type and status, in fixed-width lines.</summary>
		string Summary(Company company)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("INVENTORY SUMMARY".PadRight(60) + "RUN DATE: " + DateTime.Now.ToString("MM/dd/yyyy") + "\n");
			sb.Append("CMF: " + company.CMF + "  " + company.Name + "\n\n");
			sb.Append("TYPE  " + "DESCRIPTION".PadRight(22) + "STATUS  " + "DESCRIPTION".PadRight(16) + "COUNT".PadLeft(8) + "\n");
			sb.Append("----  " + new string('-', 20) + "  ------  " + new string('-', 14) + "  " + new string('-', 8) + "\n");
			var rows = db.ItemsOf(company.CMF).GroupBy(i => new { i.Type, i.Status })
				.Select(g => new { g.Key.Type, g.Key.Status, Count = g.Count() }).ToList();
			foreach (InvType t in db.Types.Where(t => !t.Serialized && db.Counts.ContainsKey(company.CMF + "|" + t.Type)))
				rows.Add(new { t.Type, Status = "V", Count = db.Count(company.CMF, t.Type) });
			int total = 0;
			foreach (var r in rows.OrderBy(r => r.Type, StringComparer.Ordinal).ThenBy(r => r.Status, StringComparer.Ordinal))
			{
				sb.Append(r.Type.PadRight(6) + db.Type(r.Type).Description.PadRight(22) + r.Status.PadRight(8)
					+ db.StatusDescription(r.Status).PadRight(16) + r.Count.ToString().PadLeft(8) + "\n");
				total += r.Count;
			}
			sb.Append(new string(' ', 52) + new string('-', 8) + "\n");
			sb.Append("TOTAL".PadRight(52) + total.ToString().PadLeft(8) + "\n");
			return sb.ToString();
		}

		/// <summary>CSV: a header line, then one line per serial of the company.</summary>
		string Detail(Company company)
		{
			StringBuilder sb = new StringBuilder("Type,Serial,Status,Location,ReceiveDate\n");
			foreach (Item i in db.ItemsOf(company.CMF))
				sb.Append(i.Type + "," + i.Serial + "," + i.Status + "," + i.Location + "," + i.ReceiveDate + "\n");
			return sb.ToString();
		}
	}
}
