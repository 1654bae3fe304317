extern alias services;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Server = services::CIPServices.Server;
using Store = services::CIPServices.Store;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CIP.Tests
{
	/// <summary>
	/// The program started as a user starts it, against the service stand-in: a fresh stand-in on a
	/// free loopback port, the shipped configuration pointed at it, the settings loaded, and (after
	/// SignIn) the main window. Answers answers the modal windows the program opens.
	/// </summary>
	public class CipSession : IDisposable
	{
		public static readonly string Here = AppDomain.CurrentDomain.BaseDirectory;

		public readonly int Port;
		public readonly string Folder;
		public readonly Answers Answers = new Answers();
		public Server Server;
		public MainForm Form;

		public CipSession(string cmf = "1000")
		{
			Port = FreePort();
			Server = new Server(Path.Combine(Here, "data.xml"));
			Server.Start(Port);
			Folder = Path.Combine(Path.GetTempPath(), "cip-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			File.WriteAllText(Path.Combine(Folder, "CIPConfig.xml"),
				File.ReadAllText(Path.Combine(Here, "CIPConfig.xml")).Replace("127.0.0.1:8090", "127.0.0.1:" + Port));
			XmlDocument local = new XmlDocument();
			local.Load(Path.Combine(Here, "zennetoConfig.xml"));
			local.SelectSingleNode("/zennetoConfig/general/header/cmf").InnerText = cmf;
			local.Save(Path.Combine(Folder, "zennetoConfig.xml"));

			MainForm.ConfigFileName = Path.Combine(Folder, "CIPConfig.xml");
			MainForm.LocalSettingsFileName = Path.Combine(Folder, "zennetoConfig.xml");
			MainForm.appShutdown = false;
			Globals.gLoginInfo = new LoginInfo();
			MainForm.LoadSettings();
		}

		/// <summary>Signs in as the start does, loads the company and shows the main window.</summary>
		public void SignIn(string user, string password)
		{
			Assert.Equal("0", MainForm.cipT49WebServices.SignIn(user, password).Code);
			MainForm.LoadCompany();
			Form = new MainForm();
			Form.Show();
			Application.DoEvents();
		}

		/// <summary>Opens a screen from its menu item, as the menu does.</summary>
		public T Open<T>(string item) where T : ucZENNETOBaseControl
		{
			T screen = (T)Form.OpenScreen(item);
			Application.DoEvents();
			return screen;
		}

		/// <summary>The screen shown in a tab page (after ShowPOView or ShowPOReceive).</summary>
		public static T ScreenIn<T>(Control page) where T : ucZENNETOBaseControl
		{
			Application.DoEvents();
			return page.Controls.OfType<T>().Single();
		}

		/// <summary>The stand-in's data, to check what the program sent it.</summary>
		public Store Data
		{
			get { return (Store)typeof(Server).GetField("store", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Server); }
		}

		/// <summary>A new stand-in on the same port: fresh data, and no session known.</summary>
		public void RestartStandIn()
		{
			Server.Stop();
			Server = new Server(Path.Combine(Here, "data.xml"));
			Server.Start(Port);
		}

		/// <summary>Runs the message loop (the screens' timers) until the condition holds.</summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			Assert.True(condition());
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		public static void Click(Control parent, string button)
		{
			Find<Button>(parent, button).PerformClick();
			Application.DoEvents();
		}

		/// <summary>The open (non-modal) window with this title: the report previews.</summary>
		public static Form Window(string title)
		{
			return Application.OpenForms.Cast<Form>().Single(f => f.Text == title && f.Visible);
		}

		public static string TextOf(Form window)
		{
			return string.Join("\n", window.Controls.Find("tbText", true).Select(c => c.Text));
		}

		static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
				open.Dispose();
			Answers.Dispose();
			Server.Stop();
			Directory.Delete(Folder, true);
			Assert.Empty(Answers.Unexpected);
		}
	}
}
