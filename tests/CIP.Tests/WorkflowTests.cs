/*
 * End-to-end tests of user tasks. Each test opens a CipSession, optionally for a company CMF,
 * signs in, opens a screen by its menu text and drives it by clicking named controls. Before each
 * click that raises dialogs or message boxes, cip.Answers is given a queue of expected windows and
 * how to answer them, in the order they will appear. Results are checked in the on-screen lists
 * and in cip.Data, the records that the web service wrappers on MainForm read and write. Login and
 * state live in Globals, so every step runs inside the one session's using block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CIP.Dialogs;
using Xunit;

namespace CIP.Tests
{
	/// <summary>
	/// One test for each task a user does with the program, through the program's own classes joined
	/// as MainForm joins them, against a fresh service stand-in.
	/// </summary>
	public class WorkflowTests
	{
		/// <summary>
		/// Walks three menu levels (function, sub-function, item) and returns only the item texts,
		/// the entries the signed-in role is allowed to open.
		/// </summary>
		static string[] MenuItems(MainForm form)
		{
			return form.Menu.MenuItems.Cast<MenuItem>()
				.SelectMany(f => f.MenuItems.Cast<MenuItem>()).SelectMany(s => s.MenuItems.Cast<MenuItem>())
				.Select(i => i.Text).ToArray();
		}

		/// <summary>
		/// The FANDI user gets a shorter menu than the warehouse user: Receive PO is absent.
		/// </summary>
		[Theory]
		[InlineData("warehouse", "ship123", "1000", "WAREHOUSE", "WAREHOUSE", "MAIN", "Indiana Plate Warehouse", "Search PO|Receive PO|View Inventory")]
		[InlineData("fandi", "fandi123", "2003", "FANDI", "CLIENT", "BACK", "Wabash Valley Trucks", "Search PO|View Inventory")]
		public void SignInFillsTheSessionAndTheMenuOfTheRole(string user, string password, string cmf, string role, string inventoryRole, string location, string company, string menu)
		{
			using (CipSession cip = new CipSession(cmf))
			{
				// A wrong password gives a non-zero code and leaves the token empty, which shows
				// the session starts with no token.
				Assert.NotEqual("0", MainForm.cipT49WebServices.SignIn(user, "wrong").Code);
				Assert.Equal("", Globals.gLoginInfo.liToken);

				cip.SignIn(user, password);

				Assert.NotEqual("", Globals.gLoginInfo.liToken);
				Assert.Equal(role, Globals.gLoginInfo.liRole);
				Assert.Equal(inventoryRole, Globals.gLoginInfo.liInventoryRole);
				Assert.Equal(location, Globals.gLoginInfo.liLocation);
				Assert.Equal(company, Globals.gLoginInfo.liCompName);
				Assert.Equal(menu, string.Join("|", MenuItems(cip.Form)));
			}
		}

		/// <summary>
		/// After RestartStandIn the old token is refused. The CMF list call shows a "Result code:
		/// 10" message and a sign-in dialog, which is answered with the password. The call is then
		/// repeated and succeeds with 4 companies and a new token. Both answers are queued before
		/// the call, because the windows are modal.
		/// </summary>
		[Fact]
		public void AnEndedSessionSignsInAgainAndRepeatsTheCall()
		{
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				string oldToken = Globals.gLoginInfo.liToken;
				cip.RestartStandIn();
				cip.Answers.ExpectMessage();
				cip.Answers.Expect<dlgSignIn>(dlg => { dlg.Password = "ship123"; dlg.DialogResult = DialogResult.OK; });

				CIP.CIPCMPM.TCMF[] companies;
				Assert.Equal("0", MainForm.cipCMPMWebServices.CMPMGetCMFList("IN", "", "", out companies).Code);

				Assert.Equal(4, companies.Length);
				Assert.True(cip.Answers.Done);
				Assert.StartsWith("Result code: 10", cip.Answers.Messages.Single());
				Assert.NotEqual(oldToken, Globals.gLoginInfo.liToken);
				Assert.True(cip.Data.Sessions.ContainsKey(Globals.gLoginInfo.liToken));
				Assert.False(MainForm.cipT49WebServices.Authenticate(null, "2"));
			}
		}

		/// <summary>
		/// Text of one column for every row, in display order; column 0 is the item text.
		/// </summary>
		static string[] Column(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
		}

		/// <summary>
		/// Protected On... handlers are invoked by reflection, because the events cannot be raised
		/// from outside the control. DoEvents then runs any queued window messages before the
		/// asserts.
		/// </summary>
		static void Raise(Control control, string onEvent, EventArgs e)
		{
			control.GetType().GetMethod(onEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
			Application.DoEvents();
		}

		[Fact]
		public void SearchListsTheOpenOrdersAndSortsByAColumn()
		{
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				ucSearchPO search = cip.Open<ucSearchPO>("Search PO");
				ListView list = CipSession.Find<ListView>(search, "lvPOList");

				CipSession.Find<RadioButton>(search, "rbSearchPOOpen").Checked = true;
				CipSession.Click(search, "buttonSearchPOSearch");
				Assert.Equal(new[] { "OPEN" }, Column(list, 2).Distinct());
				// Row order after the search is not asserted, so the numbers are sorted before
				// comparing.
				Assert.Equal(new[] { "5001", "5002", "5003", "5008" }, Column(list, 0).OrderBy(n => n));

				// The first click on column 3 sorts it ascending and a second click on the same
				// column reverses it.
				Raise(list, "OnColumnClick", new ColumnClickEventArgs(3));
				Assert.Equal(new[] { "2001", "2001", "2002", "2003" }, Column(list, 3));
				Raise(list, "OnColumnClick", new ColumnClickEventArgs(3));
				Assert.Equal(new[] { "2003", "2002", "2001", "2001" }, Column(list, 3));
			}
		}

		/// <summary>
		/// Ships part of PO 5001, then checks the back order, the inventory records and the packing
		/// list.
		/// </summary>
		[Fact]
		public void FulfillingAnOrderShipsABatchAndBackOrdersTheRest()
		{
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				ucSearchPO search = cip.Open<ucSearchPO>("Search PO");
				DataDynamics.SharpUI.Panels.UiTabPage page = (DataDynamics.SharpUI.Panels.UiTabPage)search.Parent;
				cip.Form.ShowPOView("5001", page);
				ucShipPO ship = CipSession.ScreenIn<ucShipPO>(page);
				ListView lines = CipSession.Find<ListView>(ship, "lvPOList");

				// PL, 60 ordered: two packages of 25 from the warehouse's stock, which has a gap
				cip.Answers.Expect<dlgAddItemConfirm>(dlg =>
				{
					// 50 is two packages of 25. The stock gap splits them into two ranges, shown
					// by their begin serials 100001 and 100051; the other three lines have no
					// range.
					CipSession.Find<NumericUpDown>(dlg, "nudCount").Value = 50;
					CipSession.Click(dlg, "bYes");
				});
				CipSession.Click(ship, "bAddItem");
				Assert.True(cip.Answers.Done);
				Assert.Equal(new[] { "100001", "100051", "", "", "" }, Column(lines, 5));
				CipSession.Click(ship, "bBackOrderItem");
				// a serial reported missing stops Complete PO after the back order is stored; once
				// it is found, Complete PO again stores no second back order
				cip.Data.Items["PL|100001"].Status = "M";
				cip.Answers.Expect<dlgInvalidStatus>(dlg => CipSession.Click(dlg, "bOK"));
				CipSession.Click(ship, "bSubmit");
				Assert.True(cip.Answers.Done);
				cip.Data.Items["PL|100001"].Status = "A";
				CipSession.Click(ship, "bSubmit");

				var po = cip.Data.FindPO("5001");
				Assert.Equal("SHIPPED", po.POStatus);
				// the reloaded order: a line with no ranges shows nothing shipped
				Assert.Equal("Truck Plates 0", string.Join("|", lines.Items.Cast<ListViewItem>().Where(i => i.Text == "Truck Plates").Select(i => i.Text + " " + i.SubItems[3].Text)));
				// Range(100001, 40) gives 100001 to 100040 and Range(100051, 10) gives 100051 to
				// 100060, the 50 serials shipped. Each must now belong to 2001 with status T.
				foreach (long serial in Enumerable.Range(100001, 40).Concat(Enumerable.Range(100051, 10)))
				{
					Assert.Equal("2001", cip.Data.Items["PL|" + serial].CMF);
					Assert.Equal("T", cip.Data.Items["PL|" + serial].Status);
				}
				// Single also proves that the second Complete PO stored no second back order. PL
				// is 60 - 50 = 10, and the unshipped TR and DC lines carry over in full.
				var backOrder = cip.Data.POs.Single(p => p.OriginalPONumber == "5001");
				Assert.Equal("OPEN", backOrder.POStatus);
				Assert.Equal("PL 10|TR 15|DC 100", string.Join("|", backOrder.CIPPOSItems.Select(i => i.Type + " " + i.Ordered)));
				Form packingList = CipSession.Window("Packing List");
				Assert.Contains("Order Number: 5001", CipSession.TextOf(packingList));
				packingList.Close();
			}
		}

		/// <summary>
		/// The 2001 clerk sees only PO 5004 to receive. Submitting it marks the order RECEIVED and
		/// puts its serials on hand for that company.
		/// </summary>
		[Fact]
		public void ReceivingAShippedOrderPutsItsSerialsOnHand()
		{
			using (CipSession cip = new CipSession("2001"))
			{
				cip.SignIn("clerk", "clerk123");
				ucReceiveSearchPO search = cip.Open<ucReceiveSearchPO>("Receive PO");
				ListView list = CipSession.Find<ListView>(search, "lvPOList");
				Assert.Equal(new[] { "5004" }, Column(list, 0));

				// The screens replace each other inside the same parent page, so the page is kept
				// to find the next screen.
				Control page = search.Parent;
				// a double click that leaves no row selected opens nothing
				Raise(list, "OnDoubleClick", EventArgs.Empty);
				Assert.Same(search, CipSession.ScreenIn<ucReceiveSearchPO>(page));
				list.Items[0].Selected = true;
				Raise(list, "OnDoubleClick", EventArgs.Empty);
				ucReceivePO receive = CipSession.ScreenIn<ucReceivePO>(page);
				cip.Answers.ExpectMessage();
				CipSession.Click(receive, "bSubmit");

				Assert.Equal("PO Number: 5004", cip.Answers.Messages.Single());
				Assert.Equal("RECEIVED", cip.Data.FindPO("5004").POStatus);
				// PL 100301-100325 and DC 700501-700550 were in transit on it
				var shipped = cip.Data.Items.Values.Where(i => i.Number >= 100301 && i.Number <= 100325 || i.Number >= 700501 && i.Number <= 700550);
				// 25 PL and 50 DC serials make 75, each now with CMF 2001 and status V.
				Assert.Equal(75, shipped.Count(i => i.CMF == "2001" && i.Status == "V"));
			}
		}

		/// <summary>The node of an inventory type, or of one of its statuses ("On Hand (30)").</summary>
		static TreeNode Node(TreeView tree, string type, string status = null)
		{
			// The root is tree.Nodes[0]. Type nodes are matched by prefix because their text may
			// carry a min/max suffix. Status texts are trimmed before matching, and Single throws
			// if no node or more than one node matches.
			TreeNode typeNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith(type));
			return status == null ? typeNode : typeNode.Nodes.Cast<TreeNode>().Single(n => n.Text.Trim().StartsWith(status));
		}

		/// <summary>
		/// Selects the row whose column 1 holds the serial and clears the selection on every other
		/// row.
		/// </summary>
		static void Select(ListView list, string serial)
		{
			foreach (ListViewItem item in list.Items)
				item.Selected = item.SubItems[1].Text == serial;
		}

		[Fact]
		public void InventoryChangesShowAfterTheScreenReloads()
		{
			using (CipSession cip = new CipSession("2001"))
			{
				cip.SignIn("clerk", "clerk123");
				ucViewInventory inventory = cip.Open<ucViewInventory>("View Inventory");
				TreeView tree = CipSession.Find<TreeView>(inventory, "tvInventory");
				ListView serials = CipSession.Find<ListView>(inventory, "lvDetail");
				// Waits until the tree has its root node before reading it.
				CipSession.WaitFor(() => tree.Nodes.Count > 0);
				Assert.Equal("Passenger Plates ( Min [50], Max [200] )", Node(tree, "Passenger Plates").Text);
				Assert.Equal(new[] { "Damaged (1)", "Issued (7)", "Missing (2)", "In Transit (25)", "On Hand (30)" },
					Node(tree, "Passenger Plates").Nodes.Cast<TreeNode>().Select(n => n.Text.Trim()));
				Assert.Equal("On Hand (400)", Node(tree, "Forms").Nodes[0].Text.Trim());

				// the order in transit is returned meanwhile: its serials can no longer be assigned,
				// and the refused assignment is not sent again with the next one
				tree.SelectedNode = Node(tree, "Passenger Plates", "In Transit");
				Select(serials, "100301");
				Assert.Equal("0", MainForm.cipPOSWebServices.ReturnCIPPOS("5004").Code);
				cip.Answers.Expect<ChangeInventoryLocationDialog>(dlg =>
				{
					CipSession.Find<ComboBox>(dlg, "cbChoice").SelectedItem = "BACK";
					CipSession.Click(dlg, "bOK");
				});
				cip.Answers.ExpectMessage();
				CipSession.Click(inventory, "bAssign");
				// The refused serial is reported in the last message, and the next assignment
				// below raises no such message again.
				Assert.Contains("100301 NOT FOUND", cip.Answers.Messages.Last());

				tree.SelectedNode = Node(tree, "Passenger Plates", "On Hand");
				Select(serials, "200001");
				cip.Answers.Expect<ChangeInventoryLocationDialog>(dlg =>
				{
					CipSession.Find<ComboBox>(dlg, "cbChoice").SelectedItem = "BACK";
					CipSession.Click(dlg, "bOK");
				});
				CipSession.Click(inventory, "bAssign");

				tree.SelectedNode = Node(tree, "Passenger Plates", "On Hand");
				Select(serials, "200002");
				cip.Answers.Expect<ChangeInventoryStatusDialog>(dlg =>
				{
					ComboBox status = CipSession.Find<ComboBox>(dlg, "cbChoice");
					status.SelectedItem = status.Items.Cast<string>().Single(s => s.StartsWith("M "));
					CipSession.Click(dlg, "bOK");
				});
				// 200002 goes to status M: Missing goes from 2 to 3 and On Hand from 30 to 29.
				// 200001 stays on hand, with only its location changed to BACK.
				CipSession.Click(inventory, "bModify");

				tree.SelectedNode = Node(tree, "Passenger Plates");
				cip.Answers.Expect<dlgMinMaxLevels>(dlg =>
				{
					CipSession.Find<TextBox>(dlg, "tbMin").Text = "60";
					CipSession.Find<TextBox>(dlg, "tbMax").Text = "250";
					CipSession.Click(dlg, "bOK");
				});
				CipSession.Click(inventory, "bSetLevels");

				tree.SelectedNode = Node(tree, "Forms");
				cip.Answers.Expect<dlgModQTY>(dlg =>
				{
					CipSession.Find<NumericUpDown>(dlg, "nudQuantity").Value = 25;
					CipSession.Click(dlg, "bOK");
				});
				// Modify Qty adds the entered amount, so Forms goes from 400 to 425.
				CipSession.Click(inventory, "bModQty");
				Assert.True(cip.Answers.Done);

				// Modify Qty has reloaded the screen
				Assert.Equal("Passenger Plates ( Min [60], Max [250] )", Node(tree, "Passenger Plates").Text);
				Assert.Equal("Missing (3)", Node(tree, "Passenger Plates", "Missing").Text.Trim());
				Assert.Equal("On Hand (29)", Node(tree, "Passenger Plates", "On Hand").Text.Trim());
				Assert.Equal("On Hand (425)", Node(tree, "Forms").Nodes[0].Text.Trim());
				tree.SelectedNode = Node(tree, "Passenger Plates", "On Hand");
				Assert.Equal("BACK", serials.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "200001").SubItems[3].Text);

				// A serial search opens the Inventory History window for 200001, which names its
				// company.
				cip.Answers.Expect<dlgSearchInventory>(dlg =>
				{
					CipSession.Find<ComboBox>(dlg, "cbType").SelectedItem = "Passenger Plates";
					CipSession.Find<TextBox>(dlg, "tbSerial").Text = "200001";
					CipSession.Click(dlg, "bOK");
				});
				CipSession.Click(inventory, "bSearch");
				Form history = CipSession.Window("Inventory History");
				Assert.Contains("SERIAL#: 200001", CipSession.TextOf(history));
				Assert.Contains("2001 Circle City Motors", CipSession.TextOf(history));
				history.Close();
			}
		}

		/// <summary>
		/// OneStepPoButton opens a receive screen with four empty lines. Submitting with nothing
		/// received shows a message and stores no order, so the count stays 8.
		/// </summary>
		[Fact]
		public void ReceiveOnlyPOStoresWhatWasReceivedAsANewOrder()
		{
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				ucReceiveSearchPO search = cip.Open<ucReceiveSearchPO>("Receive PO");
				Control page = search.Parent;
				CipSession.Click(search, "OneStepPoButton");
				ucReceivePO receive = CipSession.ScreenIn<ucReceivePO>(page);
				ListView lines = CipSession.Find<ListView>(receive, "lvPOList");
				Assert.Equal(new[] { "Passenger Plates", "Truck Plates", "Decals", "Forms" }, Column(lines, 0));

				cip.Answers.ExpectMessage();
				CipSession.Click(receive, "bSubmit");
				Assert.Contains("NOTHING RECEIVED", cip.Answers.Messages.Single());
				Assert.Equal(8, cip.Data.POs.Count);

				// two ranges received on one line: the order stores both in its received count
				void ReceiveItem(string quantity, string begin, string end)
				{
					cip.Answers.ExpectMessage(DialogResult.Yes);
					cip.Answers.Expect<ReceivePOAddItemDialog>(dlg =>
					{
						CipSession.Find<TextBox>(dlg, "tbQuantity").Text = quantity;
						CipSession.Find<TextBox>(dlg, "tbBegin").Text = begin;
						CipSession.Find<TextBox>(dlg, "tbEnd").Text = end;
						CipSession.Click(dlg, "bOK");
					});
					CipSession.Click(receive, "bAddItem");
				}
				lines.Items[0].Selected = true;
				ReceiveItem("100", "300001", "300100");
				ReceiveItem("50", "300101", "300150");
				cip.Answers.ExpectMessage();
				CipSession.Click(receive, "bSubmit");

				Assert.True(cip.Answers.Done);
				Assert.Equal("PO Number: 5009", cip.Answers.Messages.Last());
				Assert.Equal("PL RECEIVED 150", string.Join("|", cip.Data.FindPO("5009").CIPPOSItems.Select(i => i.Type + " " + i.ItemsStatus + " " + i.Received)));
				// Every received serial is on hand (status A) with the warehouse company 1000.
				Assert.Equal(150, cip.Data.Items.Values.Count(i => i.Number >= 300001 && i.Number <= 300150 && i.CMF == "1000" && i.Status == "A"));
			}
		}

		[Fact]
		public void ACancelledLineReloadsAsClosed()
		{
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				ucSearchPO search = cip.Open<ucSearchPO>("Search PO");
				DataDynamics.SharpUI.Panels.UiTabPage page = (DataDynamics.SharpUI.Panels.UiTabPage)search.Parent;
				cip.Form.ShowPOView("5003", page);
				ListView lines = CipSession.Find<ListView>(CipSession.ScreenIn<ucShipPO>(page), "lvPOList");
				lines.Items[1].Selected = true;
				CipSession.Click(lines.Parent, "bCancelItem");
				CipSession.Click(lines.Parent, "bBackOrderItem");
				CipSession.Click(lines.Parent, "bSubmit");

				// The PO view is opened again, and the list is found again in the new screen
				// before the line is checked.
				cip.Form.ShowPOView("5003", page);
				lines = CipSession.Find<ListView>(CipSession.ScreenIn<ucShipPO>(page), "lvPOList");
				Assert.Equal("Truck Plates 0 Closed", string.Join(" ", lines.Items[1].SubItems[0].Text, lines.Items[1].SubItems[2].Text, lines.Items[1].SubItems[7].Text));
			}
		}

		[Fact]
		public void ModifyQtyChangesTheCountOfTheChosenCompany()
		{
			using (CipSession cip = new CipSession())
			{
				cip.SignIn("warehouse", "ship123");
				ucViewInventory inventory = cip.Open<ucViewInventory>("View Inventory");
				TreeView tree = CipSession.Find<TreeView>(inventory, "tvInventory");
				CipSession.WaitFor(() => tree.Nodes.Count > 0);
				// The warehouse user picks company 2001. OnDropDownClosed is raised so the screen
				// takes up the choice.
				DataDynamics.SharpUI.Input.UiComboBox companies = CipSession.Find<DataDynamics.SharpUI.Input.UiComboBox>(inventory, "cbCompName");
				companies.SelectedValue = "2001";
				Raise(companies, "OnDropDownClosed", EventArgs.Empty);
				int warehouseForms = cip.Data.Count("1000", "FM");

				tree.SelectedNode = Node(tree, "Forms");
				cip.Answers.Expect<dlgModQTY>(dlg =>
				{
					CipSession.Find<NumericUpDown>(dlg, "nudQuantity").Value = 50;
					CipSession.Click(dlg, "bOK");
				});
				CipSession.Click(inventory, "bModQty");

				Assert.True(cip.Answers.Done);
				// 2001 had 400 forms, so adding 50 gives 450; the warehouse's own count is
				// unchanged.
				Assert.Equal(450, cip.Data.Count("2001", "FM"));
				Assert.Equal(warehouseForms, cip.Data.Count("1000", "FM"));
			}
		}

		[Fact]
		public void PendingOrdersTemplatesAndReturns()
		{
			using (CipSession cip = new CipSession("2001"))
			{
				cip.SignIn("clerk", "clerk123");
				POSWrapper pos = MainForm.cipPOSWebServices;

				CIPPOS.TPOPending pending;
				// The pending order for 2001 starts empty; an inserted PL 75 line is read back.
				Assert.Equal("0", pos.GetCIPPOPending("2001", out pending).Code);
				Assert.Empty(pending.CIPPOPendingItems);
				pending.CIPPOPendingItems = new[] { new CIPPOS.TCIPPOPendingItem { Type = "PL", Quantity = "75" } };
				Assert.Equal("0", pos.InsertCIPPOPending(pending).Code);
				Assert.Equal("0", pos.GetCIPPOPending("2001", out pending).Code);
				Assert.Equal("PL 75", string.Join("|", pending.CIPPOPendingItems.Select(i => i.Type + " " + i.Quantity)));

				string[] templates;
				CIPPOS.TCIPPOPendingItem[] items;
				Assert.Equal("0", pos.GetPOTemplate("Monthly", out items).Code);
				Assert.Equal("PL 50|DC 100", string.Join("|", items.Select(i => i.Type + " " + i.Quantity)));
				// Weekly is saved with only the first Monthly line, PL 50.
				Assert.Equal("0", pos.SavePOTemplate("Weekly", items.Take(1).ToArray()).Code);
				Assert.Equal("0", pos.ListPOTemplates("2001", out templates).Code);
				Assert.Equal(new[] { "Monthly", "Weekly" }, templates);
				// an ended session answers with no list: the call is made again after signing in
				cip.RestartStandIn();
				cip.Answers.ExpectMessage();
				cip.Answers.Expect<dlgSignIn>(dlg => { dlg.Password = "clerk123"; dlg.DialogResult = DialogResult.OK; });
				Assert.Equal("0", pos.ListPOTemplates("2001", out templates).Code);
				// Only Monthly is listed by the repeated call: the template saved before the
				// restart is not kept.
				Assert.Equal(new[] { "Monthly" }, templates);

				// Returning 5004 marks it RETURNED and sends its serials back to company 1000 with
				// status A.
				Assert.Equal("0", pos.ReturnCIPPOS("5004").Code);
				Assert.Equal("RETURNED", cip.Data.FindPO("5004").POStatus);
				Assert.Equal("1000 A", cip.Data.Items["PL|100301"].CMF + " " + cip.Data.Items["PL|100301"].Status);
			}
		}

		[Fact]
		public void ReportsAndCompanies()
		{
			using (CipSession cip = new CipSession("2001"))
			{
				cip.SignIn("clerk", "clerk123");
				RptsWrapper reports = MainForm.cipRptsWebServices;

				string[] names;
				// The list asked for the TITLECLERK role returns the two inventory reports.
				Assert.Equal("0", reports.CIPRptsGetReportsList(new CIPRpts.TCRPLRequest { CMF = "2001", Role = "TITLECLERK" }, out names).Code);
				Assert.Equal(new[] { "Inventory Summary", "Inventory Detail" }, names);
				string text;
				Assert.Equal("0", reports.CIPRptsGetReportText(new CIPRpts.TCRPTRequest { CMF = "2001", ReportName = "Inventory Summary" }, out text).Code);
				Assert.Contains("CMF: 2001  Circle City Motors", text);
				byte[] csv;
				Assert.Equal("0", reports.CIPRptsGetReportBinary(new CIPRpts.TCRPTRequest { CMF = "2001", ReportName = "Inventory Detail" }, out csv).Code);
				// Inventory Detail comes back as bytes holding CSV lines, one per serial with
				// type, serial, status and location.
				Assert.Contains("\nPL,200001,V,FRONT,", System.Text.Encoding.ASCII.GetString(csv));
				// The CSV check matches the report name without regard to case.
				Assert.True(reports.isCSVReport("inventory detail"));
				Assert.False(reports.isCSVReport("Inventory Summary"));

				CMPMWrapper cmpm = MainForm.cipCMPMWebServices;
				CIPCMPM.TCMF[] companies;
				Assert.Equal("0", cmpm.CMPMGetCMFList("", "", "motors", out companies).Code);
				Assert.Equal("2001", companies.Single().CMF);
				CIPCMPM.TCompany company;
				Assert.Equal("0", cmpm.CMPMGetCompanySilent("2002", out company).Code);
				Assert.Equal("Hoosier Auto Sales", company.Name);
				// An unknown company gives code "2".
				Assert.Equal("2", cmpm.CMPMGetCompanySilent("9999", out company).Code);
				CIPCMPM.TStatusList[] statuses;
				Assert.Equal("0", cmpm.CMPMGetStatusList("2001", out statuses).Code);
				Assert.Equal("A V T I M D MP X", string.Join(" ", statuses.Select(s => s.Status)));
			}
		}

		[Fact]
		public void LocalSettingsAreWrittenAndReadBack()
		{
			using (CipSession cip = new CipSession())
			{
				Globals.gStateCode = "MN";
				Globals.gLoginInfo.liCmf = "2002";
				Globals.gLoginInfo.liSentinel = "Z9Y8X7W6";
				Globals.gLoginInfo.liRegion = "NORTH";
				Globals.gLoggingEnabled = true;
				Globals.gProxyUserName = "proxy.user";
				Globals.gProxyPassword = "pa55word!";
				Globals.gProxyDomain = "CORP";
				// Writes the settings file from Globals. The proxy password must not appear in it
				// as plain text.
				Assert.True(new ConfigFileHelper.ConfigFile(MainForm.LocalSettingsFileName).RewriteFile());
				Assert.DoesNotContain("pa55word!", System.IO.File.ReadAllText(MainForm.LocalSettingsFileName));

				// Globals are cleared before LoadSettings, so every value checked below comes from
				// the file.
				Globals.gLoginInfo = new LoginInfo();
				Globals.gStateCode = Globals.gProxyUserName = Globals.gProxyPassword = Globals.gProxyDomain = "";
				MainForm.LoadSettings();
				// The loaded flag is kept before the global is turned off again, so the assert
				// checks what LoadSettings read.
				bool logging = Globals.gLoggingEnabled;
				Globals.gLoggingEnabled = false;

				Assert.Equal("MN 2002 Z9Y8X7W6 NORTH", string.Join(" ", Globals.gStateCode, Globals.gLoginInfo.liCmf, Globals.gLoginInfo.liSentinel, Globals.gLoginInfo.liRegion));
				Assert.True(logging);
				Assert.Equal("proxy.user pa55word! CORP", string.Join(" ", Globals.gProxyUserName, Globals.gProxyPassword, Globals.gProxyDomain));
				// The state name comes from the loaded state code: MN gives Minnesota.
				Assert.Equal("Minnesota", Globals.gStateName);
			}
		}
	}
}
