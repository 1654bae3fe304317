/*
 * Tests for the string helpers, date and money conversions, zip and phone formatting, company
 * status names, the EZ cipher and the configuration reader, plus two screen rules: back-order
 * rounding by state and the inventory level text. Most cases are xUnit theories that call the
 * static helpers directly. Culture-sensitive conversions run under en-US through InEnglishUS.
 * Private members of screens are reached by reflection, through Call or GetField. The two screen
 * tests set Globals first, because the screens take the role and state code from there.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CIP.Tests
{
	/// <summary>
	/// The helpers and rules the screens rest on, related cases grouped.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Finds a non-public instance method by name and invokes it with the given arguments. It
		/// fails if the name is missing or overloaded.
		/// </summary>
		static object Call(object target, string method, params object[] arguments)
		{
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
		}

		/// <summary>The conversions read and write text in the current culture: the program's is US English.</summary>
		static string InEnglishUS(Func<string> convert)
		{
			// The caller's culture is saved so that the finally block restores it even when
			// convert throws. Otherwise later tests on the same thread would keep running under
			// en-US.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				return convert();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// The index counts from 1: index 1 of "x,y",z is x,y. A field that is missing or empty
		/// gives "". A delimiter inside quotes does not split, and the quotes are removed. With the
		/// extra true argument the result is wrapped in quotes, even when it is empty.
		/// </summary>
		[Theory]
		[InlineData("a,b,c", 2, "b")]
		[InlineData("a,b,c", 3, "c")]
		[InlineData("a,b,c", 4, "")]
		[InlineData("a,,c", 2, "")]
		[InlineData("a,", 2, "")]
		[InlineData("\"x,y\",z", 1, "x,y")]
		public void ExtractStrTakesTheNthFieldOutsideQuotes(string text, int index, string field)
		{
			Assert.Equal(field, StrUtils.ExtractStr(text, index, ',', '"'));
			Assert.Equal("\"" + field + "\"", StrUtils.ExtractStr(text, index, ',', '"', true));
		}

		/// <summary>
		/// Start counts from 0, so ("abcdef", 2, 3) gives "cde". A length that runs past the end is
		/// cut at the end, and a start past the end gives "" instead of throwing.
		/// </summary>
		[Theory]
		[InlineData("abcdef", 2, 3, "cde")]
		[InlineData("abc", 1, 10, "bc")]
		[InlineData("abc", 5, 1, "")]
		public void SubstringClampsToTheText(string text, int start, int length, string part)
		{
			Assert.Equal(part, StrUtils.Substring(text, start, length));
		}

		/// <summary>
		/// Each word gets an upper-case first letter and a lower-cased rest. Runs of spaces are
		/// kept as they are.
		/// </summary>
		[Theory]
		[InlineData("hELLO wORLD", "Hello World")]
		[InlineData("a  b", "A  B")]
		public void DictionaryCaseCapitalisesEachWord(string text, string cased)
		{
			Assert.Equal(cased, StrUtils.DictionaryCase(text));
		}

		/// <summary>
		/// The result is a 0-based index, or -1 when the char is absent. With start 2 in "a[b[" the
		/// '[' at index 1 is skipped and 3 is returned.
		/// </summary>
		[Theory]
		[InlineData(0, "a[b[", 1)]
		[InlineData(2, "a[b[", 3)]
		[InlineData(0, "abc", -1)]
		public void PosFindsACharFromAnIndex(int start, string text, int found)
		{
			Assert.Equal(found, StrUtils.Pos(start, text, '['));
		}

		/// <summary>
		/// MMDDYYYY, MM/DD/YYYY, MMDDYY and MM/DD/YY are all accepted. The result is the en-US
		/// short date without leading zeros; two-digit years follow the pivot below, so 25 becomes
		/// 2025. Empty text gives empty text.
		/// </summary>
		[Theory]
		[InlineData("03152025", "3/15/2025")]
		[InlineData("03/15/2025", "3/15/2025")]
		[InlineData("031525", "3/15/2025")]
		[InlineData("03/15/25", "3/15/2025")]
		[InlineData("", "")]
		public void StrToDateReadsEachFormat(string text, string date)
		{
			Assert.Equal(date, InEnglishUS(() => ZennetoCnv.StrToDate(text)));
		}

		/// <summary>
		/// Years below 30 go to the 2000s and 30 and above to the 1900s. Text that is not a number
		/// gives "2000".
		/// </summary>
		[Theory]
		[InlineData("29", "2029")]
		[InlineData("30", "1930")]
		[InlineData("x", "2000")]
		public void Yr2ToYr4PivotsAt30(string year, string fullYear)
		{
			Assert.Equal(fullYear, ZennetoCnv.Yr2ToYr4(year));
		}

		/// <summary>
		/// The output always has two decimals and a thousands separator. Unparsable text gives
		/// 0.00, and a negative amount keeps its leading minus.
		/// </summary>
		[Theory]
		[InlineData("1234.5", "1,234.50")]
		[InlineData("12", "12.00")]
		[InlineData("abc", "0.00")]
		[InlineData("-1.50", "-1.50")]
		public void ToDollarShowsDollarsAndCents(string amount, string dollars)
		{
			Assert.Equal(dollars, InEnglishUS(() => ZennetoCnv.ToDollar(amount)));
		}

		/// <summary>
		/// Eight characters in yyyyMMdd order become MM/dd/yyyy with leading zeros kept. A
		/// seven-character value gives "".
		/// </summary>
		[Theory]
		[InlineData("20090626", "06/26/2009")]
		[InlineData("2009062", "")]
		public void ZennetoDatesBecomeMonthDayYear(string cipDate, string date)
		{
			Assert.Equal(date, ZennetoCnv.ZENNETODateToDateStr(cipDate));
		}

		/// <summary>
		/// A nine-digit zip gets a hyphen after the fifth digit, and a ten-digit phone gets the
		/// area code in parentheses. A shorter value comes back unchanged.
		/// </summary>
		[Theory]
		[InlineData("462042201", "46204-2201", "3175550100", "(317) 555-0100")]
		[InlineData("46204", "46204", "5550100", "5550100")]
		public void ZipsAndPhonesAreFormattedWhenComplete(string zip, string formattedZip, string phone, string formattedPhone)
		{
			Assert.Equal(formattedZip, Common.FormatZip(zip));
			Assert.Equal(formattedPhone, Common.FormatPhone(phone));
		}

		/// <summary>
		/// Any code other than the six listed, including null and empty, falls to "Status Unknown".
		/// </summary>
		[Theory]
		[InlineData("A", "Active")]
		[InlineData("B", "Billing Restricted")]
		[InlineData("D", "Deleted")]
		[InlineData("M", "Migration")]
		[InlineData("N", "Not Started")]
		[InlineData("P", "Pending")]
		[InlineData("X", "Status Unknown")]
		[InlineData(null, "Status Unknown")]
		[InlineData("", "Status Unknown")]
		public void CompanyStatusCodesHaveNames(string code, string name)
		{
			Assert.Equal(name, Common.GetCompanyStatus(code));
		}

		/// <summary>
		/// The cipher keeps the length, changes the text and is undone by EZDecryptString with the
		/// same key. Digits-only input is covered as well as letters with punctuation.
		/// </summary>
		[Theory]
		[InlineData("proxy.user", "K7Q2M9X4")]
		[InlineData("12345678", "K7Q2M9X4")]
		public void EZEncryptStringRoundTrips(string text, string key)
		{
			string secret = Security.EZEncryptString(text, key);
			Assert.Equal(text.Length, secret.Length);
			Assert.NotEqual(text, secret);
			Assert.Equal(text, Security.EZDecryptString(secret, key));
		}

		[Fact]
		public void TheConfigurationReadersReadTheShippedFile()
		{
			// The expected values come from the CIPConfig.xml copied next to the tests, located
			// through CipSession.Here.
			ConfigFile.ConfigFile config = new ConfigFile.ConfigFile(Path.Combine(CipSession.Here, "CIPConfig.xml"));
			Assert.Equal(new[] { "Orders", "Inventory" }, config.GetFunctions());
			Assert.Equal(new[] { "Purchase Orders" }, config.GetSubFunctions(1));
			Assert.Equal(new[] { "Search PO", "Receive PO" }, config.GetItems(1, 1));
			Assert.Equal(new[] { "WAREHOUSE", "TITLECLERK" }, config.GetAllowedRoles(1, 1, 2));
			// The package-size check passes for IN and OH and fails for MN.
			Assert.True(config.ValidatePackageSize("IN"));
			Assert.False(config.ValidatePackageSize("MN"));
			Assert.True(config.ValidatePackageSize("OH"));
			Assert.Equal("CIN0301", config.GetProductVersion("IN"));
			Assert.Equal("False", config.GetLoggingEnabled());
			Assert.False(config.PrintPOLandscape());

			// A copy with every >No< turned into >Yes< shows that PrintPOLandscape follows that
			// setting in the file.
			string landscape = Path.GetTempFileName();
			File.WriteAllText(landscape, File.ReadAllText(Path.Combine(CipSession.Here, "CIPConfig.xml")).Replace(">No<", ">Yes<"));
			Assert.True(new ConfigFile.ConfigFile(landscape).PrintPOLandscape());
			File.Delete(landscape);
		}

		/// <summary>
		/// Nothing is shipped, so the whole order goes to the back order. Under MN each quantity is
		/// rounded to its package size: PL 60/25 = 2.4 gives 2 packages (50), TR 15/10 = 1.5 gives
		/// 2 (20), and DC 100 is already 2 packages of 50. Under IN the quantities are unchanged.
		/// </summary>
		[Theory]
		[InlineData("MN", "PL 50|TR 20|DC 100")]
		[InlineData("IN", "PL 60|TR 15|DC 100")]
		public void MinnesotaBackOrdersRoundToStandardPackages(string state, string backOrder)
		{
			// PO 5001 orders PL 60, TR 15 and DC 100, in packages of 25, 10 and 50
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				// The state code decides the rounding, so it is set before the PO view is opened.
				Globals.gStateCode = state;
				ucSearchPO search = cip.Open<ucSearchPO>("Search PO");
				Control page = search.Parent;
				cip.Form.ShowPOView("5001", (DataDynamics.SharpUI.Panels.UiTabPage)page);
				ucShipPO ship = CipSession.ScreenIn<ucShipPO>(page);

				CipSession.Click(ship, "bBackOrderItem");

				// bBackOrderItem only builds the back order, in the private BackOrderPO field, so
				// it is read by reflection without submitting anything.
				CIPPOS.TPurchaseOrder po = (CIPPOS.TPurchaseOrder)typeof(ucShipPO).GetField("BackOrderPO", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ship);
				Assert.Equal(backOrder, string.Join("|", Array.ConvertAll(po.CIPPOSItems, i => i.Type + " " + i.Ordered)));
			}
		}

		/// <summary>
		/// Levels are shown only to a TITLECLERK whose inventory role is CLIENT or CENTRAL, and not
		/// when min and max are both 0. A WAREHOUSE user sees the plain name.
		/// </summary>
		[Theory]
		[InlineData("TITLECLERK", "CLIENT", "5", "20", "Plates ( Min [5], Max [20] )")]
		[InlineData("TITLECLERK", "CENTRAL", "0", "7", "Plates ( Min [0], Max [7] )")]
		[InlineData("TITLECLERK", "CLIENT", "0", "0", "Plates")]
		[InlineData("WAREHOUSE", "WAREHOUSE", "5", "20", "Plates")]
		public void InventoryTypesShowTheirLevelsToClerks(string role, string inventoryRole, string min, string max, string text)
		{
			Globals.gLoginInfo = new LoginInfo { liRole = role, liInventoryRole = inventoryRole };
			using (ucViewInventory inventory = new ucViewInventory())
			{
				Assert.Equal(text, Call(inventory, "BuildInvTypeStr", "Plates", min, max));
				object[] levels = { text, "?", "?" };
				// GetMinMax parses the levels back out of the text. Invoke writes by-ref results
				// back into the argument array, so levels[1] and levels[2] replace the "?"
				// markers: the bracketed numbers, or "0" when the text has none.
				Call(inventory, "GetMinMax", levels);
				bool shown = text.Contains("[");
				Assert.Equal(shown ? min : "0", levels[1]);
				Assert.Equal(shown ? max : "0", levels[2]);
			}
		}
	}
}
