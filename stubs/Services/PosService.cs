// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: CIPPOS, the purchase orders, with the inventory moves that shipping, receiving and
// returning make.
using System.Collections.Generic;
using System.Linq;
using CIP.CIPPOS;

namespace CIPServices
{
	public class PosService
	{
		readonly Store db;

		public PosService(Store db) { this.db = db; }

		static TResult Answer(THeader header, string code, string message)
		{
			return new TResult { Code = code, Message = message, Token = header == null ? "" : header.Token };
		}

		static TResult Ok(THeader header) { return Answer(header, "0", ""); }

		static string Action(TActionGlobal action) { return Store.Upper(action == null ? null : action.Action); }

		Session SignedIn(THeader header) { return db.Session(header == null ? null : header.Token); }

		public TResult GetCIPPOPending(THeader Header, string CMF, out TPOPending CIPPOPending)
		{
			CIPPOPending = null;
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			string cmf = Store.Or(CMF, s.CMF);
			TPOPending pending;
			CIPPOPending = db.Pending.TryGetValue(cmf, out pending) ? Store.Clone(pending)
				: new TPOPending { CMF = cmf, CIPPOPendingItems = new TCIPPOPendingItem[0] };
			return Ok(Header);
		}

		public TResult InsertCIPPOPending(THeader Header, TPOPending CIPPOPending)
		{
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			if (CIPPOPending == null)
				return Answer(Header, "2", "NO PENDING ORDER IN THE REQUEST");
			TPOPending pending = Store.Clone(CIPPOPending);
			pending.CMF = Store.Or(pending.CMF, Store.Or(Header.CompanyCode, s.CMF));
			pending.OrderDate = Store.Or(pending.OrderDate, Store.Today());
			pending.UserID = Store.Or(pending.UserID, s.UserID);
			pending.CIPPOPendingItems = pending.CIPPOPendingItems ?? new TCIPPOPendingItem[0];
			db.Pending[pending.CMF] = pending;
			return Ok(Header);
		}

		public TResult GetCIPPOS(THeader Header, string PONumber, out TPurchaseOrder PurchaseOrder)
		{
			PurchaseOrder = null;
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			if (string.IsNullOrWhiteSpace(PONumber))
			{
				// A new order for the company signed in (the "Receive Only PO" view): a line for each
				// type it orders, with nothing ordered, revised or received yet.
				Company c = db.Company(Store.Or(Header.CompanyCode, s.CMF));
				if (c == null)
					return Answer(Header, "2", "UNKNOWN CMF " + Header.CompanyCode);
				PurchaseOrder = new TPurchaseOrder
				{
					CMF = c.CMF, Name = c.Name, Address1 = c.Address1, Address2 = c.Address2, City = c.City, State = c.State,
					Zip = c.Zip, Phone = c.Phone, Location = s.Location, POStatus = "OPEN", OrderDate = Store.Today(),
					ChangeDate = Store.Today(), UserID = s.UserID,
					CIPPOSItems = db.Types.Select(t => new TCIPPOSItem
					{
						PONumber = "", Type = t.Type, Ordered = "0", RevisedOrdered = "0", Received = "0", ItemsStatus = "OPEN",
						ChangeDate = Store.Today(), UserID = s.UserID,
					}).ToArray(),
				};
				return Ok(Header);
			}
			TPurchaseOrder po = db.FindPO(PONumber);
			if (po == null)
				return Answer(Header, "2", "PO " + PONumber.Trim() + " NOT FOUND");
			PurchaseOrder = Store.Clone(po);
			return Ok(Header);
		}

		public TResult UpdatePOCIPPOS(THeader Header, TPurchaseOrder PurchaseOrder, out TCIPResult CIPPOSResult)
		{
			CIPPOSResult = null;
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TPurchaseOrder rq = PurchaseOrder;
			if (rq == null)
				return Answer(Header, "2", "NO PURCHASE ORDER IN THE REQUEST");
			string action = Action(rq.ActionGlobal), today = Store.Today();
			TPurchaseOrder stored = null, po;
			// UPDATE with no PO number receives a new order in one step (Receive Only PO).
			bool oneStep = action == "UPDATE" && string.IsNullOrWhiteSpace(rq.PONumber);
			if (action == "INSERT" || oneStep)
			{
				Company c = db.Company(Store.Or(rq.CMF, s.CMF));
				if (c == null)
					return Answer(Header, "2", "UNKNOWN CMF " + rq.CMF);
				po = new TPurchaseOrder
				{
					PONumber = db.NextPONumber(), OriginalPONumber = Store.Or(rq.OriginalPONumber, ""), CMF = c.CMF,
					Name = Store.Or(rq.Name, c.Name), Address1 = Store.Or(rq.Address1, c.Address1), Address2 = Store.Or(rq.Address2, c.Address2),
					City = Store.Or(rq.City, c.City), State = Store.Or(rq.State, c.State), Zip = Store.Or(rq.Zip, c.Zip),
					Phone = Store.Or(rq.Phone, c.Phone), ContactName = Store.Or(rq.ContactName, ""),
					TransportMode = Store.Or(rq.TransportMode, ""), Location = Store.Or(rq.Location, ""), Comments = Store.Or(rq.Comments, ""),
					POStatus = Store.Upper(Store.Or(rq.POStatus, "OPEN")), OrderDate = Store.Or(rq.OrderDate, today),
					ChangeDate = today, CloseDate = oneStep ? today : "", UserID = s.UserID,
				};
			}
			else if (action == "UPDATE")
			{
				stored = db.FindPO(rq.PONumber);
				if (stored == null)
					return Answer(Header, "2", string.IsNullOrWhiteSpace(rq.PONumber) ? "NO PO NUMBER TO UPDATE" : "PO " + rq.PONumber.Trim() + " NOT FOUND");
				po = Store.Clone(stored);
				string oldStatus = po.POStatus;
				po.POStatus = Store.Upper(Store.Or(rq.POStatus, po.POStatus));
				po.Name = Store.Or(rq.Name, po.Name);
				po.Address1 = Store.Or(rq.Address1, po.Address1);
				po.Address2 = Store.Or(rq.Address2, po.Address2);
				po.City = Store.Or(rq.City, po.City);
				po.State = Store.Or(rq.State, po.State);
				po.Zip = Store.Or(rq.Zip, po.Zip);
				po.Phone = Store.Or(rq.Phone, po.Phone);
				po.ContactName = Store.Or(rq.ContactName, po.ContactName);
				po.TransportMode = Store.Or(rq.TransportMode, po.TransportMode);
				po.Location = Store.Or(rq.Location, po.Location);
				po.Comments = Store.Or(rq.Comments, po.Comments);
				po.ChangeDate = today;
				if (po.POStatus != oldStatus && (po.POStatus == "RECEIVED" || po.POStatus == "CLOSED"))
					po.CloseDate = today;
			}
			else
				return Answer(Header, "2", "UNKNOWN PO ACTION '" + action + "': INSERT OR UPDATE");
			if (!new[] { "OPEN", "SHIPPED", "RECEIVED", "CLOSED", "RETURNED" }.Contains(po.POStatus))
				return Answer(Header, "2", "UNKNOWN PO STATUS " + po.POStatus);

			List<Move> moves = new List<Move>();
			string error = ApplyItems(po, rq.CIPPOSItems, action == "INSERT", s, moves) ?? db.CheckCounts(moves);
			if (error != null)
				return Answer(Header, "2", error);
			if (oneStep)
			{
				// Only the lines that received something are kept.
				po.CIPPOSItems = (po.CIPPOSItems ?? new TCIPPOSItem[0]).Where(i => i.ItemsDetail != null).ToArray();
				if (po.CIPPOSItems.Length == 0)
					return Answer(Header, "2", "NOTHING RECEIVED: NO PO CREATED");
			}
			if (stored == null)
				db.POs.Add(po);
			else
				db.POs[db.POs.IndexOf(stored)] = po;
			foreach (Move m in moves)
				db.Apply(m, s);
			CIPPOSResult = new TCIPResult { PONumber = po.PONumber };
			return Ok(Header);
		}

		/// <summary>Merges the request's items into the order (matched by type) and their details into
		/// the items, collecting the inventory moves; null, or why the request is refused.</summary>
		string ApplyItems(TPurchaseOrder po, TCIPPOSItem[] requestItems, bool newOrder, Session s, List<Move> moves)
		{
			if (requestItems == null)
				return null;
			string today = Store.Today();
			List<TCIPPOSItem> items = (po.CIPPOSItems ?? new TCIPPOSItem[0]).ToList();
			foreach (TCIPPOSItem ri in requestItems.Where(i => i != null))
			{
				InvType type = db.Type(ri.Type);
				if (type == null)
					return "UNKNOWN INVENTORY TYPE '" + ri.Type + "' ON PO " + po.PONumber;
				string action = Action(ri.ActionGlobal);
				TCIPPOSItem si = items.FirstOrDefault(i => i.Type == type.Type);
				if (si == null)
				{
					si = new TCIPPOSItem
					{
						PONumber = po.PONumber, Type = type.Type, Ordered = Store.Or(ri.Ordered, "0"),
						RevisedOrdered = Store.Or(ri.RevisedOrdered, "0"), Received = Store.Or(ri.Received, "0"),
						ItemsStatus = Store.Upper(Store.Or(ri.ItemsStatus, po.POStatus)), ChangeDate = today, UserID = s.UserID,
					};
					items.Add(si);
				}
				else if (action == "INSERT" || action == "UPDATE")
				{
					// Only the values the request carries: the client sends "" for those it does not know.
					si.Ordered = Store.Or(ri.Ordered, si.Ordered);
					si.RevisedOrdered = Store.Or(ri.RevisedOrdered, si.RevisedOrdered);
					si.Received = Store.Or(ri.Received, si.Received);
					si.ItemsStatus = Store.Upper(Store.Or(ri.ItemsStatus, si.ItemsStatus));
					si.ChangeDate = today;
				}
				if (Store.Or(ri.RevisedOrdered, "") == "-1")
				{
					// A cancelled line (Cancel Line sends -1 shipped): closed, nothing ordered or shipped.
					si.Ordered = si.RevisedOrdered = "0";
					si.ItemsStatus = "CLOSED";
					continue;
				}
				if (ri.ItemsDetail == null)
					continue;
				List<TItemDetail> details = (si.ItemsDetail ?? new TItemDetail[0]).ToList();
				for (int k = 0; k < ri.ItemsDetail.Length; k++)
				{
					TItemDetail rd = ri.ItemsDetail[k];
					string detailAction = newOrder ? "INSERT" : Action(rd == null ? null : rd.ActionGlobal);
					if (rd == null || (detailAction != "INSERT" && detailAction != "UPDATE"))
						continue;
					string begin = Store.Or(rd.BeginningSerial, "");
					// An insert of a detail the item already has is taken as its update.
					TItemDetail sd = begin == "" ? null : details.FirstOrDefault(d => SameSerial(d.BeginningSerial, begin));
					if (sd == null && detailAction == "UPDATE" && k < details.Count)
						sd = details[k];
					string oldStatus = sd == null ? "" : sd.DetailStatus;
					if (sd == null)
					{
						sd = new TItemDetail
						{
							PONumber = po.PONumber, Type = type.Type, BeginningSerial = begin, EndingSerial = Store.Or(rd.EndingSerial, begin),
							ShippedQuantity = Store.Or(rd.ShippedQuantity, ""), DetailStatus = Store.Upper(Store.Or(rd.DetailStatus, "OPEN")),
							ChangeDate = today, UserID = s.UserID,
						};
						details.Add(sd);
					}
					else
					{
						sd.BeginningSerial = Store.Or(begin, sd.BeginningSerial);
						sd.EndingSerial = Store.Or(rd.EndingSerial, sd.EndingSerial);
						sd.ShippedQuantity = Store.Or(rd.ShippedQuantity, sd.ShippedQuantity);
						sd.DetailStatus = Store.Upper(Store.Or(rd.DetailStatus, sd.DetailStatus));
						sd.ChangeDate = today;
					}
					if (sd.DetailStatus != oldStatus && (sd.DetailStatus == "SHIPPED" || sd.DetailStatus == "RECEIVED"))
					{
						string error = AddMove(po, type, sd, sd.DetailStatus == "SHIPPED" ? "SHIP" : "RECEIVE", moves);
						if (error != null)
							return error;
					}
				}
				si.ItemsDetail = details.Count == 0 ? null : details.ToArray();
			}
			po.CIPPOSItems = items.Count == 0 ? null : items.ToArray();
			return null;
		}

		static bool SameSerial(string a, string b)
		{
			long x, y;
			return Store.TryParseSerial(a, out x) && Store.TryParseSerial(b, out y) ? x == y : Store.Upper(a) == Store.Upper(b);
		}

		/// <summary>SHIP: the serials go to the order's company in transit (a count leaves the
		/// warehouse). RECEIVE: on hand at the order's company ("A" at the warehouse itself).</summary>
		string AddMove(TPurchaseOrder po, InvType type, TItemDetail detail, string tranType, List<Move> moves)
		{
			string what = type.Type + " " + detail.BeginningSerial + "-" + detail.EndingSerial + " ON PO " + po.PONumber;
			if (!type.Serialized)
			{
				int quantity = Store.Int(detail.ShippedQuantity, -1);
				if (quantity <= 0)
					return "INVALID QUANTITY '" + detail.ShippedQuantity + "' FOR " + type.Type + " ON PO " + po.PONumber;
				moves.Add(tranType == "SHIP"
					? new Move { Type = type.Type, TranType = "SHIP", Control = po.PONumber, CountCMF = db.WarehouseCMF, Delta = -quantity }
					: new Move { Type = type.Type, TranType = "RECEIVE", Control = po.PONumber, CountCMF = po.CMF, Delta = quantity });
				return null;
			}
			long b, e;
			string error = Store.Range(detail.BeginningSerial, detail.EndingSerial, out b, out e);
			if (error != null)
				return error + " FOR " + what;
			if (detail.ShippedQuantity == "")
				detail.ShippedQuantity = (e - b + 1).ToString();
			else if (Store.Int(detail.ShippedQuantity, -1) != e - b + 1)
				return "QUANTITY " + detail.ShippedQuantity + " DOES NOT MATCH " + what;
			moves.Add(new Move
			{
				Type = type.Type, TranType = tranType, Control = po.PONumber, Begin = b, End = e, Width = detail.BeginningSerial.Trim().Length,
				ToCMF = po.CMF, Status = tranType == "SHIP" ? "T" : (po.CMF == db.WarehouseCMF ? "A" : "V"),
				Location = db.LocationFor(po.CMF, po.Location), SetReceiveDate = tranType == "RECEIVE",
			});
			return null;
		}

		public TResult ReturnCIPPOS(THeader Header, string PONumber)
		{
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TPurchaseOrder po = db.FindPO(PONumber);
			if (po == null)
				return Answer(Header, "2", "PO " + (PONumber ?? "").Trim() + " NOT FOUND");
			if (po.POStatus == "RETURNED")
				return Answer(Header, "2", "PO " + po.PONumber + " IS ALREADY RETURNED");
			List<Move> moves = new List<Move>();
			List<TItemDetail> returned = new List<TItemDetail>();
			foreach (TCIPPOSItem item in po.CIPPOSItems ?? new TCIPPOSItem[0])
				foreach (TItemDetail d in item.ItemsDetail ?? new TItemDetail[0])
				{
					if (d.DetailStatus != "SHIPPED" && d.DetailStatus != "RECEIVED")
						continue;
					InvType type = db.Type(item.Type);
					if (type == null)
						continue;
					returned.Add(d);
					if (!type.Serialized)
					{
						int quantity = Store.Int(d.ShippedQuantity, 0);
						if (d.DetailStatus == "RECEIVED")
							moves.Add(new Move { Type = type.Type, TranType = "RETURN", Control = po.PONumber, CountCMF = po.CMF, Delta = -quantity });
						moves.Add(new Move { Type = type.Type, TranType = "RETURN", Control = po.PONumber, CountCMF = db.WarehouseCMF, Delta = quantity });
						continue;
					}
					long b, e;
					string error = Store.Range(d.BeginningSerial, d.EndingSerial, out b, out e);
					if (error != null)
						return Answer(Header, "2", error + " ON PO " + po.PONumber);
					moves.Add(new Move
					{
						Type = type.Type, TranType = "RETURN", Control = po.PONumber, Begin = b, End = e, Width = d.BeginningSerial.Trim().Length,
						ToCMF = db.WarehouseCMF, Status = "A", Location = db.LocationFor(db.WarehouseCMF, ""),
					});
				}
			foreach (TItemDetail d in returned)
			{
				d.DetailStatus = "RETURNED";
				d.ChangeDate = Store.Today();
			}
			po.POStatus = "RETURNED";
			po.ChangeDate = Store.Today();
			foreach (Move m in moves)
				db.Apply(m, s);
			return Ok(Header);
		}

		public TResult GetCIPPOSList(THeader Header, TPOListRequest POListRequest, out TPOItem[] POListResponse)
		{
			POListResponse = new TPOItem[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TPOListRequest rq = POListRequest ?? new TPOListRequest();
			string cmf = Store.Or(rq.CMF, s.CMF), status = Store.Upper(rq.SearchStatus);
			bool ship = Store.Upper(rq.Institution) == "SHIP";
			POListResponse = db.POs
				.Where(p => (ship ? p.CMF != cmf : p.CMF == cmf) && (status == "" || p.POStatus == status))
				.OrderBy(p => p.PONumber.Length).ThenBy(p => p.PONumber)
				.Select(p =>
				{
					Company c = db.Company(p.CMF);
					return new TPOItem { PONumber = p.PONumber, CMF = p.CMF, Name = c == null ? p.Name : c.Name, POStatus = p.POStatus, ChangeDate = p.ChangeDate };
				}).ToArray();
			return Ok(Header);
		}

		public TResult ListPOTemplates(THeader Header, out TArrayOfTemplates Templates)
		{
			// No list with an error answer.
			Templates = null;
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			Templates = new TArrayOfTemplates { Template = db.TemplatesOf(Store.Or(Header.CompanyCode, s.CMF)).Keys.ToArray() };
			return Ok(Header);
		}

		public TResult GetPOTemplate(THeader Header, string TemplateName, out TCIPPOPendingItem[] POItems)
		{
			POItems = new TCIPPOPendingItem[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TCIPPOPendingItem[] items;
			if (!db.TemplatesOf(Store.Or(Header.CompanyCode, s.CMF)).TryGetValue(Store.Or(TemplateName, ""), out items))
				return Answer(Header, "1", Store.NoInformation);
			POItems = Store.Clone(items);
			return Ok(Header);
		}

		public TResult SavePOTemplate(THeader Header, string TemplateName, TCIPPOPendingItem[] POItems)
		{
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			if (string.IsNullOrWhiteSpace(TemplateName))
				return Answer(Header, "2", "A TEMPLATE NEEDS A NAME");
			foreach (TCIPPOPendingItem item in POItems ?? new TCIPPOPendingItem[0])
				if (item == null || db.Type(item.Type) == null)
					return Answer(Header, "2", "UNKNOWN INVENTORY TYPE '" + (item == null ? "" : item.Type) + "' IN TEMPLATE");
			db.TemplatesOf(Store.Or(Header.CompanyCode, s.CMF))[TemplateName.Trim()] = Store.Clone(POItems ?? new TCIPPOPendingItem[0]);
			return Ok(Header);
		}
	}
}
