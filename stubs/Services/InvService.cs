// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: CIPINV, the inventory: order types, available ranges, status counts and items,
// status, location, level and count changes, and the history of a serial.
using System;
using System.Collections.Generic;
using System.Linq;
using CIP.CIPINV;

namespace CIPServices
{
	public class InvService
	{
		readonly Store db;

		public InvService(Store db) { this.db = db; }

		static TResult Answer(THeader header, string code, string message)
		{
			return new TResult { Code = code, Message = message, Token = header == null ? "" : header.Token };
		}

		static TResult Ok(THeader header) { return Answer(header, "0", ""); }

		Session SignedIn(THeader header) { return db.Session(header == null ? null : header.Token); }

		int OnHand(string cmf, InvType type)
		{
			return type.Serialized
				? db.Items.Values.Count(i => i.CMF == cmf && i.Type == type.Type && (i.Status == "A" || i.Status == "V"))
				: db.Count(cmf, type.Type);
		}

		public TResult GetCIPOrderTypes(THeader Header, TOrderTypeRequest OrderTypeRequest, out TOrderType[] OrderTypes)
		{
			OrderTypes = new TOrderType[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			string cmf = Store.Or(OrderTypeRequest == null ? null : OrderTypeRequest.CMF, s.CMF);
			List<CIP.CIPPOS.TPurchaseOrder> open = db.POs.Where(p => p.CMF == cmf && p.POStatus == "OPEN").ToList();
			OrderTypes = db.Types.Select(t =>
			{
				int[] level = db.Level(cmf, t.Type);
				int onOrder = open.SelectMany(p => p.CIPPOSItems ?? new CIP.CIPPOS.TCIPPOSItem[0])
					.Where(i => i.Type == t.Type).Sum(i => Math.Max(0, Store.Int(i.Ordered, 0)));
				return new TOrderType
				{
					Type = t.Type, Description = t.Description, Location = s.Location, StandardPackage = t.StandardPackage.ToString(),
					OnHand = OnHand(cmf, t).ToString(), OnOrder = onOrder.ToString(), Minimum = level[0].ToString(), Maximum = level[1].ToString(),
				};
			}).ToArray();
			return Ok(Header);
		}

		public TResult GetCIPInventoryBatch(THeader Header, TGetInventoryBatchRequest InventoryBatchRequest, out TRange[] InventoryBatch)
		{
			InventoryBatch = new TRange[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TGetInventoryBatchRequest rq = InventoryBatchRequest ?? new TGetInventoryBatchRequest();
			string cmf = Store.Or(rq.CMF, s.CMF), status = Store.Upper(Store.Or(rq.Status, "A")), location = Store.Upper(rq.Location);
			InvType type = db.Type(rq.Type);
			if (type == null)
				return Answer(Header, "2", "UNKNOWN INVENTORY TYPE '" + rq.Type + "'");
			int wanted = Store.Int(rq.OrderQuantity, 0);
			if (wanted <= 0)
				return Answer(Header, "2", "INVALID ORDER QUANTITY '" + rq.OrderQuantity + "'");
			if (!type.Serialized)
			{
				// A nonserialised type has no serials: one range "N/A" of what the count allows.
				int have = db.Count(cmf, type.Type);
				if (have <= 0)
					return Answer(Header, "1", "NO " + type.Type + " AVAILABLE AT " + cmf);
				InventoryBatch = new[] { new TRange { Type = type.Type, Location = db.LocationFor(cmf, location), Status = status,
					RangeQty = Math.Min(have, wanted).ToString(), SerialBeginning = "N/A", SerialEnding = "N/A" } };
				return Ok(Header);
			}
			// Lowest serials first, in runs of consecutive serials at one location.
			List<TRange> ranges = new List<TRange>();
			List<int> sizes = new List<int>();
			long previous = 0;
			foreach (Item item in db.Items.Values
				.Where(i => i.CMF == cmf && i.Type == type.Type && i.Status == status && (location == "" || i.Location == location))
				.OrderBy(i => i.Number).Take(wanted))
			{
				if (ranges.Count == 0 || item.Number != previous + 1 || item.Location != ranges[ranges.Count - 1].Location)
				{
					ranges.Add(new TRange { Type = type.Type, Location = item.Location, Status = status, SerialBeginning = item.Serial });
					sizes.Add(0);
				}
				ranges[ranges.Count - 1].SerialEnding = item.Serial;
				sizes[sizes.Count - 1]++;
				previous = item.Number;
			}
			if (ranges.Count == 0)
				return Answer(Header, "1", "NO " + type.Type + " AVAILABLE AT " + cmf);
			for (int i = 0; i < ranges.Count; i++)
				ranges[i].RangeQty = sizes[i].ToString();
			InventoryBatch = ranges.ToArray();
			return Ok(Header);
		}

		public TResult GetCIPInventoryList(THeader Header, TGetInventoryListRequest InventoryListRequest, out TStatus2[] InventoryList)
		{
			InventoryList = new TStatus2[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TGetInventoryListRequest rq = InventoryListRequest ?? new TGetInventoryListRequest();
			InvType type = db.Type(rq.Type);
			if (type == null)
				return Answer(Header, "2", "UNKNOWN INVENTORY TYPE '" + rq.Type + "'");
			string end = rq.SerialEnding;
			long b, e;
			int quantity = Store.Int(rq.RangeQty, 0);
			if (string.IsNullOrWhiteSpace(end) && quantity > 0 && Store.TryParseSerial(rq.SerialBeginning, out b))
				end = (b + quantity - 1).ToString();
			string error = Store.Range(rq.SerialBeginning, end, out b, out e);
			if (error != null)
				return Answer(Header, "2", error);
			Item[] found = db.Items.Values.Where(i => i.Type == type.Type && i.Number >= b && i.Number <= e).OrderBy(i => i.Number).ToArray();
			if (found.Length == 0)
				return Answer(Header, "1", Store.NoInformation);
			InventoryList = found.Select((i, k) => new TStatus2
			{
				Type = i.Type, Index = (k + 1).ToString(), Serial = i.Serial, Status = i.Status,
				StatusDescription = db.StatusDescription(i.Status), Location = i.Location,
			}).ToArray();
			return Ok(Header);
		}

		public TResult GetCIPInventoryStatus(THeader Header, TGetInventoryStatusRequest InventoryStatusRequest, out TStatusCount[] StatusCounts, out TStatusItem[] StatusItems)
		{
			StatusCounts = new TStatusCount[0];
			StatusItems = new TStatusItem[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TGetInventoryStatusRequest rq = InventoryStatusRequest ?? new TGetInventoryStatusRequest();
			string cmf = Store.Or(rq.CMF, s.CMF), location = Store.Upper(rq.Location), status = Store.Upper(rq.Status), type = Store.Upper(rq.Type);
			if (type != "" && db.Type(type) == null)
				return Answer(Header, "2", "UNKNOWN INVENTORY TYPE '" + rq.Type + "'");
			IEnumerable<Item> items = db.ItemsOf(cmf).Where(i => (location == "" || i.Location == location) && (type == "" || i.Type == type));
			if (status != "")
			{
				StatusItems = items.Where(i => i.Status == status).Select((i, k) => new TStatusItem
				{
					Type = i.Type, Location = i.Location, Status = i.Status, Index = (k + 1).ToString(), Serial = i.Serial, ReceiveDate = i.ReceiveDate,
				}).ToArray();
				return Ok(Header);
			}
			List<TStatusCount> rows = items.GroupBy(i => i.Type + "|" + i.Status)
				.Select(g => Row(cmf, g.First().Type, g.First().Status, location, g.Count())).ToList();
			// A nonserialised type is one "On Hand" row with the company's count.
			foreach (InvType t in db.Types.Where(t => !t.Serialized && (type == "" || t.Type == type) && db.Counts.ContainsKey(cmf + "|" + t.Type)))
				rows.Add(Row(cmf, t.Type, "V", location, db.Count(cmf, t.Type)));
			StatusCounts = rows.OrderBy(r => r.Type, StringComparer.Ordinal).ThenBy(r => r.Status, StringComparer.Ordinal).ToArray();
			return Ok(Header);
		}

		TStatusCount Row(string cmf, string type, string status, string location, int count)
		{
			int[] level = db.Level(cmf, type);
			return new TStatusCount
			{
				Type = type, TypeDescription = db.Type(type).Description, Location = location, Status = status,
				StatusDescription = db.StatusDescription(status), Counts = count.ToString(), Min = level[0].ToString(), Max = level[1].ToString(),
			};
		}

		public TResult UpdateCIPInventory(THeader Header, TUpdateInventory[] UpdateInventory)
		{
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			if (UpdateInventory == null || UpdateInventory.Length == 0)
				return Answer(Header, "2", "NO INVENTORY TO UPDATE");
			// Everything is checked before anything changes.
			List<Item> found = new List<Item>();
			foreach (TUpdateInventory u in UpdateInventory)
			{
				Item item = u == null ? null : db.FindItem(u.Type, u.Serial);
				if (item == null || (!string.IsNullOrWhiteSpace(u.CMF) && item.CMF != u.CMF.Trim()))
					return Answer(Header, "2", "SERIAL " + (u == null ? "" : u.Type + " " + u.Serial) + " NOT FOUND" + (u == null || string.IsNullOrWhiteSpace(u.CMF) ? "" : " AT CMF " + u.CMF));
				if (!string.IsNullOrWhiteSpace(u.NewStatus) && !db.IsStatus(Store.Upper(u.NewStatus)))
					return Answer(Header, "2", "UNKNOWN STATUS " + u.NewStatus + " FOR SERIAL " + item.Serial);
				Company c = db.Company(item.CMF);
				if (!string.IsNullOrWhiteSpace(u.Location) && c != null && !c.Locations.Contains(Store.Upper(u.Location)))
					return Answer(Header, "2", "LOCATION " + u.Location + " IS NOT A LOCATION OF " + item.CMF);
				found.Add(item);
			}
			for (int i = 0; i < found.Count; i++)
			{
				Item item = found[i];
				string newStatus = Store.Upper(UpdateInventory[i].NewStatus), newLocation = Store.Upper(UpdateInventory[i].Location);
				if (newStatus != "" && newStatus != item.Status)
				{
					item.Status = newStatus;
					db.AddHistory(s, "STATUS", item, UpdateInventory[i].Control);
				}
				if (newLocation != "" && newLocation != item.Location)
				{
					item.Location = newLocation;
					db.AddHistory(s, "LOCATION", item, UpdateInventory[i].Control);
				}
			}
			return Ok(Header);
		}

		public TResult UpdateCIPInventoryLevels(THeader Header, TUpdateInventoryLevelsRequest InventoryLevelsRequest)
		{
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TInventoryLevel[] levels = InventoryLevelsRequest == null ? null : InventoryLevelsRequest.CIPInventoryLevels;
			if (levels == null || levels.Length == 0)
				return Answer(Header, "2", "NO LEVELS TO UPDATE");
			foreach (TInventoryLevel l in levels)
			{
				int min = Store.Int(l == null ? null : l.MinLevel, -1), max = Store.Int(l == null ? null : l.MaxLevel, -1);
				if (l == null || db.Type(l.Type) == null)
					return Answer(Header, "2", "UNKNOWN INVENTORY TYPE '" + (l == null ? "" : l.Type) + "'");
				if (min < 0 || max < 0 || (max > 0 && min > max))
					return Answer(Header, "2", "INVALID LEVELS MIN " + l.MinLevel + " MAX " + l.MaxLevel + " FOR " + l.Type);
				if (db.Company(Store.Or(l.CMF, s.CMF)) == null)
					return Answer(Header, "2", "UNKNOWN CMF " + l.CMF);
			}
			foreach (TInventoryLevel l in levels)
				db.Levels[Store.Or(l.CMF, s.CMF) + "|" + db.Type(l.Type).Type] = new[] { Store.Int(l.MinLevel, 0), Store.Int(l.MaxLevel, 0) };
			return Ok(Header);
		}

		public TResult UpdateCIPNonserializedInventory(THeader Header, TUpdateNonserializedRequest NonserializedRequest)
		{
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			TUpdateNonserializedRequest rq = NonserializedRequest ?? new TUpdateNonserializedRequest();
			InvType type = db.Type(rq.Type);
			if (type == null || type.Serialized)
				return Answer(Header, "2", "'" + rq.Type + "' IS NOT A NONSERIALIZED INVENTORY TYPE");
			string cmf = Store.Or(rq.CMF, s.CMF);
			if (db.Company(cmf) == null)
				return Answer(Header, "2", "UNKNOWN CMF " + rq.CMF);
			int before = db.Count(cmf, type.Type), after;
			if (!string.IsNullOrWhiteSpace(rq.AbsoluteQty))
				after = Store.Int(rq.AbsoluteQty, -1);
			else if (!string.IsNullOrWhiteSpace(rq.AdjustmentQty) && Store.Int(rq.AdjustmentQty, int.MinValue) != int.MinValue)
				after = before + Store.Int(rq.AdjustmentQty, 0);
			else
				return Answer(Header, "2", "NO QUANTITY GIVEN");
			if (after < 0)
				return Answer(Header, "2", "QUANTITY OF " + type.Type + " WOULD BE " + after + " (NOW " + before + ")");
			db.Counts[cmf + "|" + type.Type] = after;
			db.AddCountHistory(s, "ADJUST", cmf, type.Type, after - before, "");
			return Ok(Header);
		}

		public TResult GetCIPHistory(THeader Header, THistoryRequest HistoryRequest, out TInventoryHistory[] InventoryHistory)
		{
			InventoryHistory = new TInventoryHistory[0];
			Session s = SignedIn(Header);
			if (s == null)
				return Answer(Header, "10", Store.SessionEnded);
			THistoryRequest rq = HistoryRequest ?? new THistoryRequest();
			string type = Store.Upper(rq.Type);
			long serial;
			if (!Store.TryParseSerial(rq.Serial, out serial))
				return Answer(Header, "1", Store.NoInformation);
			long n;
			InventoryHistory = db.History
				.Where(h => h.Serialized && (type == "" || h.Type == type) && Store.TryParseSerial(h.Serial, out n) && n == serial)
				.Select(h => new TInventoryHistory
				{
					TimeStamp = h.TimeStamp, TranType = h.TranType, State = h.State, Type = h.Type, CMF = h.CMF, Location = h.Location,
					NonSerializedFlag = "N", Serial = h.Serial, Status = h.Status, ReceiveDate = h.ReceiveDate, UserID = h.UserID,
					UserCMF = h.UserCMF, Items = h.Items, Control = h.Control,
				}).ToArray();
			if (InventoryHistory.Length == 0)
				return Answer(Header, "1", Store.NoInformation);
			return Ok(Header);
		}
	}
}
