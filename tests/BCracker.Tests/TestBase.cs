using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BCracker.Tests
{
	/// <summary>
	/// Runs each test in a new folder holding the generated data and a Conf.mdb made from the
	/// schema, as the program runs in its data folder.
	/// </summary>
	public abstract class TestBase : IDisposable
	{
		protected static readonly string Root = FindRoot();
		protected readonly string dir;

		static string FindRoot()
		{
			string d = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(d, "src/Conf.sql")))
				d = Path.GetDirectoryName(d.TrimEnd('/'));
			return d;
		}

		protected TestBase()
		{
			dir = Path.Combine(Path.GetTempPath(), "bcracker-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string file in new string[] { "torah.dat", "BibleVerse.mdb" })
				File.Copy(Path.Combine(Root, "data", file), Path.Combine(dir, file));
			using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(dir, "Conf.mdb")))
			{
				c.Open();
				SqliteCommand cmd = c.CreateCommand();
				cmd.CommandText = File.ReadAllText(Path.Combine(Root, "src/Conf.sql"));
				cmd.ExecuteNonQuery();
			}
			Environment.CurrentDirectory = dir;
			new Conf().Init();
		}

		public virtual void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				f.Dispose();
			Environment.CurrentDirectory = Root;
			Directory.Delete(dir, true);
		}

		protected static object Get(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		protected static object Call(object o, string name, params object[] args)
		{
			MethodInfo m = null;
			foreach (MethodInfo mi in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (mi.Name == name && mi.GetParameters().Length == args.Length)
					m = mi;
			return m.Invoke(o, args);
		}

		/// <summary>
		/// The texts of the last window Dismissing closed.
		/// </summary>
		protected static string closedText;

		static string Texts(Control c)
		{
			string text = c.Text;
			foreach (Control child in c.Controls)
				text += " " + Texts(child);
			return text;
		}

		/// <summary>
		/// Runs the action while closing every message box (or window of the type named) that it
		/// opens; returns how many it closed.
		/// </summary>
		protected static int Dismissing(Action action, string type = "MessageBoxForm")
		{
			int closed = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
					if (f.GetType().Name == type && f.Visible)
					{
						closedText = Texts(f);
						f.Close();
						closed++;
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return closed;
		}
	}
}
