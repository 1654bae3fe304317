using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CIP.Tests
{
	/// <summary>
	/// Answers the modal dialogs and message boxes the program opens, which would wait for ever: the
	/// expected ones in order, each by its answer; any other is closed after a few seconds and
	/// recorded in Unexpected, so that the test fails instead of hanging.
	/// </summary>
	public class Answers : IDisposable
	{
		public readonly List<string> Unexpected = new List<string>();
		public readonly List<string> Messages = new List<string>();
		readonly Queue<KeyValuePair<Type, Action<Form>>> expected = new Queue<KeyValuePair<Type, Action<Form>>>();
		readonly Dictionary<Form, DateTime> waiting = new Dictionary<Form, DateTime>();
		readonly Timer timer = new Timer { Interval = 50 };

		static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

		public Answers()
		{
			timer.Tick += Tick;
			timer.Start();
		}

		/// <summary>The next dialog is a T: answer it so.</summary>
		public void Expect<T>(Action<T> answer) where T : Form
		{
			expected.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
		}

		/// <summary>The next dialog is a message box: close it, or answer it (Yes), keeping its text in Messages.</summary>
		public void ExpectMessage(DialogResult answer = DialogResult.None)
		{
			expected.Enqueue(new KeyValuePair<Type, Action<Form>>(MessageBoxForm, f => { if (answer == DialogResult.None) f.Close(); else f.DialogResult = answer; }));
		}

		public bool Done { get { return expected.Count == 0; } }

		void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
			{
				if (form.GetType() == MessageBoxForm && !waiting.ContainsKey(form))
					Messages.Add(TextOfBox(form));
				if (expected.Count > 0 && expected.Peek().Key.IsInstanceOfType(form))
				{
					// taken off first: the answer may open the next dialog before it returns
					expected.Dequeue().Value(form);
					return;
				}
				if (!waiting.ContainsKey(form))
					waiting[form] = DateTime.Now;
				else if (DateTime.Now - waiting[form] > TimeSpan.FromSeconds(5))
				{
					Unexpected.Add(form.GetType().Name + " " + form.Text + ": " + TextOfBox(form));
					form.Close();
				}
			}
		}

		static string TextOfBox(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return text == null ? "" : (string)text.GetValue(form);
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
