// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: CMPM, the companies, their locations and the inventory status codes.
using System.Linq;
using CIP.CIPCMPM;

namespace CIPServices
{
	public class CmpmService
	{
		readonly Store db;

		public CmpmService(Store db) { this.db = db; }

		static TResult Answer(THeader header, string code, string message)
		{
			return new TResult { Code = code, Message = message, Token = header == null ? "" : header.Token };
		}

		Session SignedIn(THeader header) { return db.Session(header == null ? null : header.Token); }

		public TResult CMPMGetCompany(THeader Header, string CMF, out TCompany Company)
		{
			Company = null;
			if (SignedIn(Header) == null)
				return Answer(Header, "10", Store.SessionEnded);
			Company c = db.Company(CMF);
			if (c == null)
				return Answer(Header, "2", "CMF " + (CMF ?? "").Trim() + " NOT FOUND");
			Company = new TCompany
			{
				CMF = c.CMF, Name = c.Name, DealerNumber = c.DealerNumber, Status = c.Status, Address1 = c.Address1,
				Address2 = c.Address2, City = c.City, State = c.State, Zip = c.Zip, Phone = c.Phone,
			};
			return Answer(Header, "0", "");
		}

		public TResult CMPMGetLocations(THeader Header, string CMF, out TLocations[] Locations)
		{
			Locations = new TLocations[0];
			if (SignedIn(Header) == null)
				return Answer(Header, "10", Store.SessionEnded);
			Company c = db.Company(CMF);
			if (c == null)
				return Answer(Header, "2", "CMF " + (CMF ?? "").Trim() + " NOT FOUND");
			Locations = c.Locations.Select(l => new TLocations { Location = l }).ToArray();
			return Answer(Header, "0", "");
		}

		/// <summary>The companies matching every filter given: state, exact CMF, part of the name.</summary>
		public TResult CMPMGetCMFList(THeader Header, string State, string CMF, string Name, out TCMF[] Companies)
		{
			Companies = new TCMF[0];
			if (SignedIn(Header) == null)
				return Answer(Header, "10", Store.SessionEnded);
			string state = Store.Upper(State), cmf = Store.Or(CMF, ""), name = Store.Upper(Name);
			Companies = db.Companies
				.Where(c => (state == "" || Store.Upper(c.State) == state) && (cmf == "" || c.CMF == cmf) && (name == "" || Store.Upper(c.Name).Contains(name)))
				.Select(c => new TCMF { CMF = c.CMF, Name = c.Name, DealerNumber = c.DealerNumber, Status = c.Status }).ToArray();
			return Companies.Length == 0 ? Answer(Header, "1", Store.NoInformation) : Answer(Header, "0", "");
		}

		public TResult GetCIPInventoryStatusList(THeader Header, string CMF, out TStatusList[] InvStatusList)
		{
			InvStatusList = new TStatusList[0];
			if (SignedIn(Header) == null)
				return Answer(Header, "10", Store.SessionEnded);
			InvStatusList = db.Statuses.Select(s => new TStatusList { Status = s.Key, Description = s.Value }).ToArray();
			return Answer(Header, "0", "");
		}
	}
}
