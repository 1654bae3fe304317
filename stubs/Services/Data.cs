// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: the data they share, loaded from data.xml at start and kept in memory only (nothing
// is written back), with the sessions and the inventory moves every service uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using CIP.CIPPOS;

namespace CIPServices
{
	public class Company
	{
		public string CMF, Name, DealerNumber, Status, Address1, Address2, City, State, Zip, Phone;
		public List<string> Locations = new List<string>();
	}

	public class User { public string UserID, Password, CMF, Role, InventoryRole, Location; }

	public class InvType { public string Type, Description; public int StandardPackage; public bool Serialized; }

	/// <summary>One serialised item; Number is the serial's numeric value.</summary>
	public class Item { public string Type, Serial, Status, Location, CMF, ReceiveDate; public long Number; }

	public class HistoryRow
	{
		public string TimeStamp, TranType, State, Type, CMF, Location, Serial, Status, ReceiveDate, UserID, UserCMF, Control, Items;
		public bool Serialized;
	}

	public class Report { public string Name, OutputType; public List<string> Roles = new List<string>(); public List<string> CMFs = new List<string>(); }

	public class Session { public string Token, UserID, CMF, Role, InventoryRole, Location; }

	/// <summary>A change of inventory: a serial range (Begin..End) moved to a company and status,
	/// or, for a nonserialised type, the count of CountCMF changed by Delta.</summary>
	public class Move
	{
		public string Type, TranType, Control;
		public long Begin, End;
		public int Width;
		public string ToCMF, Status, Location;
		public bool SetReceiveDate;
		public string CountCMF;
		public int Delta;
	}

	public class Store
	{
		public const string SessionEnded = "Your session has ended. Please sign in again.";
		public const string NoInformation = "NO INFORMATION FOUND";

		public string WarehouseCMF = "1000", State = "IN";
		public List<Company> Companies = new List<Company>();
		public List<User> Users = new List<User>();
		public List<KeyValuePair<string, string>> Statuses = new List<KeyValuePair<string, string>>();
		public List<InvType> Types = new List<InvType>();
		public Dictionary<string, int> Counts = new Dictionary<string, int>();      // CMF|Type
		public Dictionary<string, int[]> Levels = new Dictionary<string, int[]>();  // CMF|Type -> min, max
		public Dictionary<string, Item> Items = new Dictionary<string, Item>();     // Type|Number
		public List<HistoryRow> History = new List<HistoryRow>();
		public List<TPurchaseOrder> POs = new List<TPurchaseOrder>();
		public Dictionary<string, TPOPending> Pending = new Dictionary<string, TPOPending>();
		public Dictionary<string, SortedDictionary<string, TCIPPOPendingItem[]>> Templates = new Dictionary<string, SortedDictionary<string, TCIPPOPendingItem[]>>();
		public List<Report> Reports = new List<Report>();
		public Dictionary<string, Session> Sessions = new Dictionary<string, Session>();

		#region Loading

		public static Store Load(string file)
		{
			XElement root = XDocument.Load(file).Root;
			Store db = new Store();
			db.WarehouseCMF = A(root, "warehouse") ?? db.WarehouseCMF;
			db.State = A(root, "state") ?? db.State;
			foreach (XElement e in root.Elements("Companies").Elements("Company"))
				db.Companies.Add(new Company
				{
					CMF = A(e, "CMF"), Name = A(e, "Name"), DealerNumber = A(e, "DealerNumber"), Status = A(e, "Status"),
					Address1 = A(e, "Address1"), Address2 = A(e, "Address2"), City = A(e, "City"), State = A(e, "State"),
					Zip = A(e, "Zip"), Phone = A(e, "Phone"), Locations = List(A(e, "Locations")),
				});
			foreach (XElement e in root.Elements("Users").Elements("User"))
				db.Users.Add(new User
				{
					UserID = A(e, "UserID"), Password = A(e, "Password"), CMF = A(e, "CMF"), Role = A(e, "Role"),
					InventoryRole = A(e, "InventoryRole"), Location = A(e, "Location"),
				});
			foreach (XElement e in root.Elements("Statuses").Elements("Status"))
				db.Statuses.Add(new KeyValuePair<string, string>(A(e, "Code"), A(e, "Description")));
			foreach (XElement e in root.Elements("Types").Elements("Type"))
				db.Types.Add(new InvType
				{
					Type = A(e, "Code"), Description = A(e, "Description"),
					StandardPackage = int.Parse(A(e, "StandardPackage") ?? "1"), Serialized = A(e, "Serialized") != "false",
				});
			foreach (XElement e in root.Elements("Counts").Elements("Count"))
				db.Counts[A(e, "CMF") + "|" + A(e, "Type")] = int.Parse(A(e, "Qty"));
			foreach (XElement e in root.Elements("Levels").Elements("Level"))
				db.Levels[A(e, "CMF") + "|" + A(e, "Type")] = new[] { int.Parse(A(e, "Min")), int.Parse(A(e, "Max")) };
			foreach (XElement e in root.Elements("Items").Elements("Range"))
			{
				string begin = A(e, "Begin"), end = A(e, "End") ?? begin;
				long b = long.Parse(begin), last = long.Parse(end);
				for (long n = b; n <= last; n++)
				{
					Item item = new Item
					{
						Type = A(e, "Type"), Number = n, Serial = n.ToString().PadLeft(begin.Length, '0'), Status = A(e, "Status"),
						Location = A(e, "Location"), CMF = A(e, "CMF"), ReceiveDate = A(e, "ReceiveDate"),
					};
					db.Items[item.Type + "|" + n] = item;
					db.History.Add(new HistoryRow
					{
						TimeStamp = item.ReceiveDate + "080000", TranType = "RECEIVE", State = db.State, Type = item.Type, CMF = item.CMF,
						Location = item.Location, Serial = item.Serial, Status = item.Status, ReceiveDate = item.ReceiveDate,
						UserID = "", UserCMF = "", Control = "", Items = "1", Serialized = true,
					});
				}
			}
			foreach (XElement e in root.Elements("PurchaseOrders").Elements("PO"))
				db.POs.Add(LoadPO(db, e));
			foreach (XElement e in root.Elements("Templates").Elements("Template"))
				db.TemplatesOf(A(e, "CMF"))[A(e, "Name")] = e.Elements("Item")
					.Select(i => new TCIPPOPendingItem { Type = A(i, "Type"), Quantity = A(i, "Quantity") }).ToArray();
			foreach (XElement e in root.Elements("Reports").Elements("Report"))
				db.Reports.Add(new Report { Name = A(e, "Name"), OutputType = A(e, "OutputType"), Roles = List(A(e, "Roles")), CMFs = List(A(e, "CMFs")) });
			return db;
		}

		static TPurchaseOrder LoadPO(Store db, XElement e)
		{
			Company c = db.Company(A(e, "CMF"));
			if (c == null)
				throw new InvalidDataException("PO " + A(e, "PONumber") + ": unknown CMF " + A(e, "CMF"));
			TPurchaseOrder po = new TPurchaseOrder
			{
				PONumber = A(e, "PONumber"), OriginalPONumber = A(e, "OriginalPONumber") ?? "", CMF = c.CMF, Name = c.Name,
				Address1 = c.Address1, Address2 = c.Address2, City = c.City, State = c.State, Zip = c.Zip, Phone = c.Phone,
				ContactName = A(e, "ContactName") ?? "", TransportMode = A(e, "TransportMode") ?? "", Location = A(e, "Location") ?? "",
				Comments = A(e, "Comments") ?? "", POStatus = A(e, "POStatus"), OrderDate = A(e, "OrderDate"),
				ChangeDate = A(e, "ChangeDate") ?? A(e, "OrderDate"), CloseDate = A(e, "CloseDate") ?? "", UserID = A(e, "UserID") ?? "",
			};
			List<TCIPPOSItem> items = new List<TCIPPOSItem>();
			foreach (XElement i in e.Elements("Item"))
			{
				TCIPPOSItem item = new TCIPPOSItem
				{
					PONumber = po.PONumber, Type = A(i, "Type"), Ordered = A(i, "Ordered"), RevisedOrdered = A(i, "RevisedOrdered") ?? "0",
					Received = A(i, "Received") ?? "0", ItemsStatus = A(i, "ItemsStatus") ?? po.POStatus,
					ChangeDate = A(i, "ChangeDate") ?? po.ChangeDate, UserID = po.UserID,
				};
				TItemDetail[] details = i.Elements("Detail").Select(d => new TItemDetail
				{
					PONumber = po.PONumber, Type = item.Type, BeginningSerial = A(d, "BeginningSerial"), EndingSerial = A(d, "EndingSerial"),
					ShippedQuantity = A(d, "ShippedQuantity"), DetailStatus = A(d, "DetailStatus"),
					ChangeDate = A(d, "ChangeDate") ?? item.ChangeDate, UserID = po.UserID,
				}).ToArray();
				item.ItemsDetail = details.Length == 0 ? null : details;
				items.Add(item);
			}
			po.CIPPOSItems = items.Count == 0 ? null : items.ToArray();
			return po;
		}

		static string A(XElement e, string name)
		{
			XAttribute a = e.Attribute(name);
			return a == null ? null : a.Value;
		}

		static List<string> List(string commaList)
		{
			return (commaList ?? "").Split(',').Select(s => s.Trim()).Where(s => s != "").ToList();
		}

		#endregion

		#region Look-ups

		public static string Today() { return DateTime.Now.ToString("yyyyMMdd"); }
		public static string Now() { return DateTime.Now.ToString("yyyyMMddHHmmss"); }

		/// <summary>The trimmed value, or the default when it is null or blank.</summary>
		public static string Or(string value, string fallback)
		{
			return string.IsNullOrWhiteSpace(value) ? fallback : value.Trim();
		}

		public static string Upper(string value) { return (value ?? "").Trim().ToUpperInvariant(); }

		public static int Int(string value, int fallback)
		{
			int n;
			return int.TryParse((value ?? "").Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out n) ? n : fallback;
		}

		/// <summary>A deep copy, by the same XML serialisation the answers go through.</summary>
		public static T Clone<T>(T value)
		{
			if (value == null)
				return value;
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			StringWriter text = new StringWriter();
			serializer.Serialize(text, value);
			return (T)serializer.Deserialize(new StringReader(text.ToString()));
		}

		public Session Session(string token)
		{
			Session session;
			return token != null && Sessions.TryGetValue(token, out session) ? session : null;
		}

		public Company Company(string cmf)
		{
			cmf = (cmf ?? "").Trim();
			return Companies.FirstOrDefault(c => c.CMF == cmf);
		}

		public InvType Type(string type)
		{
			type = Upper(type);
			return Types.FirstOrDefault(t => t.Type == type);
		}

		public string StatusDescription(string code)
		{
			foreach (KeyValuePair<string, string> status in Statuses)
				if (status.Key == code)
					return status.Value;
			return "";
		}

		public bool IsStatus(string code) { return Statuses.Any(s => s.Key == code); }

		public int Count(string cmf, string type)
		{
			int n;
			return Counts.TryGetValue(cmf + "|" + type, out n) ? n : 0;
		}

		/// <summary>The company's min and max for a type, {0, 0} when none are set.</summary>
		public int[] Level(string cmf, string type)
		{
			int[] level;
			return Levels.TryGetValue(cmf + "|" + type, out level) ? level : new[] { 0, 0 };
		}

		public Item FindItem(string type, string serial)
		{
			long n;
			Item item;
			return TryParseSerial(serial, out n) && Items.TryGetValue(Upper(type) + "|" + n, out item) ? item : null;
		}

		public IEnumerable<Item> ItemsOf(string cmf)
		{
			return Items.Values.Where(i => i.CMF == cmf).OrderBy(i => i.Type, StringComparer.Ordinal).ThenBy(i => i.Number);
		}

		public TPurchaseOrder FindPO(string number)
		{
			number = (number ?? "").Trim();
			return POs.FirstOrDefault(p => p.PONumber == number);
		}

		public string NextPONumber()
		{
			long highest = 5000, n;
			foreach (TPurchaseOrder po in POs)
				if (long.TryParse(po.PONumber, out n) && n > highest)
					highest = n;
			return (highest + 1).ToString();
		}

		/// <summary>The location inventory goes to at a company: the one asked for when the company
		/// has it, else the company's first location.</summary>
		public string LocationFor(string cmf, string wanted)
		{
			Company c = Company(cmf);
			if (c == null || c.Locations.Count == 0)
				return Or(wanted, "");
			string w = Upper(wanted);
			return c.Locations.Contains(w) ? w : c.Locations[0];
		}

		public SortedDictionary<string, TCIPPOPendingItem[]> TemplatesOf(string cmf)
		{
			SortedDictionary<string, TCIPPOPendingItem[]> templates;
			if (!Templates.TryGetValue(cmf, out templates))
				Templates[cmf] = templates = new SortedDictionary<string, TCIPPOPendingItem[]>(StringComparer.OrdinalIgnoreCase);
			return templates;
		}

		public static bool TryParseSerial(string serial, out long n)
		{
			n = 0;
			serial = (serial ?? "").Trim();
			return serial.Length > 0 && serial.All(char.IsDigit) && long.TryParse(serial, out n);
		}

		/// <summary>Reads an inclusive serial range; the ending defaults to the beginning. Null when
		/// it is valid, else the reason.</summary>
		public static string Range(string begin, string end, out long b, out long e)
		{
			e = 0;
			if (!TryParseSerial(begin, out b))
				return "INVALID BEGINNING SERIAL '" + begin + "'";
			if (string.IsNullOrWhiteSpace(end))
				e = b;
			else if (!TryParseSerial(end, out e))
				return "INVALID ENDING SERIAL '" + end + "'";
			if (e < b)
				return "ENDING SERIAL " + end + " IS BEFORE BEGINNING SERIAL " + begin;
			if (e - b >= 100000)
				return "SERIAL RANGE " + begin + "-" + end + " IS TOO LARGE";
			return null;
		}

		#endregion

		#region Changes

		public void AddHistory(Session session, string tranType, Item item, string control)
		{
			History.Add(new HistoryRow
			{
				TimeStamp = Now(), TranType = tranType, State = State, Type = item.Type, CMF = item.CMF, Location = item.Location,
				Serial = item.Serial, Status = item.Status, ReceiveDate = item.ReceiveDate, UserID = session.UserID,
				UserCMF = session.CMF, Control = control ?? "", Items = "1", Serialized = true,
			});
		}

		public void AddCountHistory(Session session, string tranType, string cmf, string type, int quantity, string control)
		{
			History.Add(new HistoryRow
			{
				TimeStamp = Now(), TranType = tranType, State = State, Type = type, CMF = cmf, Location = LocationFor(cmf, ""),
				Serial = "", Status = "V", ReceiveDate = "", UserID = session.UserID, UserCMF = session.CMF,
				Control = control ?? "", Items = quantity.ToString(), Serialized = false,
			});
		}

		/// <summary>Null when the count changes of these moves leave no shipping company short.</summary>
		public string CheckCounts(IEnumerable<Move> moves)
		{
			Dictionary<string, int> after = new Dictionary<string, int>();
			foreach (Move m in moves.Where(m => m.CountCMF != null))
			{
				string key = m.CountCMF + "|" + m.Type;
				int n;
				if (!after.TryGetValue(key, out n))
					n = Count(m.CountCMF, m.Type);
				after[key] = n + m.Delta;
				if (m.TranType == "SHIP" && after[key] < 0)
					return "NOT ENOUGH " + m.Type + " AT " + m.CountCMF + ": " + n + " ON HAND, " + (-m.Delta) + " TO SHIP";
			}
			return null;
		}

		/// <summary>Applies a move, with a history row per serial (or one for a count).</summary>
		public void Apply(Move m, Session session)
		{
			if (m.CountCMF != null)
			{
				string key = m.CountCMF + "|" + m.Type;
				Counts[key] = Math.Max(0, Count(m.CountCMF, m.Type) + m.Delta);
				AddCountHistory(session, m.TranType, m.CountCMF, m.Type, m.Delta, m.Control);
				return;
			}
			for (long n = m.Begin; n <= m.End; n++)
			{
				Item item;
				if (!Items.TryGetValue(m.Type + "|" + n, out item))
				{
					item = new Item { Type = m.Type, Number = n, Serial = n.ToString().PadLeft(m.Width, '0'), ReceiveDate = Today() };
					Items[m.Type + "|" + n] = item;
				}
				item.CMF = m.ToCMF;
				item.Status = m.Status;
				item.Location = m.Location;
				if (m.SetReceiveDate)
					item.ReceiveDate = Today();
				AddHistory(session, m.TranType, item, m.Control);
			}
		}

		#endregion
	}
}
