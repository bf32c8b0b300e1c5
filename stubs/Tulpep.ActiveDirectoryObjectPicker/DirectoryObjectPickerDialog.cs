// Stand-in for Tulpep.ActiveDirectoryObjectPicker: the directory object picker as a plain WinForms dialog over the local
// machine's users and groups (/etc/passwd and /etc/group where they exist, else the current Windows account), no domain.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace Tulpep.ActiveDirectoryObjectPicker
{
	[Flags]
	public enum ObjectTypes
	{
		None = 0,
		Users = 1,
		Groups = 2
	}

	[Flags]
	public enum Locations
	{
		None = 0,
		LocalComputer = 1,
		JoinedDomain = 2,
		All = LocalComputer | JoinedDomain
	}

	public class DirectoryObject
	{
		internal DirectoryObject(string name, object[] fetchedAttributes)
		{
			Name = name;
			FetchedAttributes = fetchedAttributes;
		}

		public string Name { get; }

		/// <summary>
		/// One value per requested attribute, in the order of AttributesToFetch: sAMAccountName as a string,
		/// objectSid as the binary SID, anything else null.
		/// </summary>
		public object[] FetchedAttributes { get; }
	}

	public class DirectoryObjectPickerDialog : Form
	{
		private readonly ListBox fList = new ListBox { Dock = DockStyle.Fill };
		private List<Tuple<string, SecurityIdentifier, ObjectTypes>> fEntries;

		public DirectoryObjectPickerDialog()
		{
			Text = "Select Users or Groups";
			StartPosition = FormStartPosition.CenterParent;
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.AddRange(new Control[] { ok, cancel });
			Controls.AddRange(new Control[] { fList, buttons });
			AcceptButton = ok;
			CancelButton = cancel;
			fList.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
		}

		public ObjectTypes AllowedObjectTypes { get; set; } = ObjectTypes.Users | ObjectTypes.Groups;
		/// <summary>
		/// DefaultObjectTypes, AllowedLocations, DefaultLocations and ShowAdvancedView are stored
		/// but never read in this stub, so the list always shows local accounts in a simple view.
		/// The library passes them to the Windows object picker to set the default types, the
		/// searched locations and the advanced view.
		/// </summary>
		public ObjectTypes DefaultObjectTypes { get; set; }
		public Locations AllowedLocations { get; set; }
		public Locations DefaultLocations { get; set; }
		public bool MultiSelect { get; set; }
		public bool ShowAdvancedView { get; set; }
		public Collection<string> AttributesToFetch { get; set; } = new Collection<string>();
		public DirectoryObject[] SelectedObjects { get; private set; } = new DirectoryObject[0];

		protected override void OnLoad(EventArgs e)
		{
			fList.SelectionMode = MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
			fEntries = ReadLocalAccounts().Where(x => (x.Item3 & AllowedObjectTypes) != 0).OrderBy(x => x.Item1).ToList();
			fList.Items.AddRange(fEntries.Select(x => (object)x.Item1).ToArray());
			base.OnLoad(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				if (fList.SelectedIndices.Count == 0)
				{
					e.Cancel = true;
					return;
				}
				SelectedObjects = fList.SelectedIndices.Cast<int>().Select(i => fEntries[i]).Select(x =>
					new DirectoryObject(x.Item1, AttributesToFetch.Select(a => Attribute(x, a)).ToArray())).ToArray();
			}
			base.OnFormClosing(e);
		}

		private static object Attribute(Tuple<string, SecurityIdentifier, ObjectTypes> entry, string name)
		{
			if (string.Equals(name, "sAMAccountName", StringComparison.OrdinalIgnoreCase))
				return entry.Item1;
			if (!string.Equals(name, "objectSid", StringComparison.OrdinalIgnoreCase))
				return null;
			var sid = new byte[entry.Item2.BinaryLength];
			entry.Item2.GetBinaryForm(sid, 0);
			return sid;
		}

		/// <summary>
		/// Unix accounts get the SIDs S-1-22-1-uid (users) and S-1-22-2-gid (groups).
		/// </summary>
		private static IEnumerable<Tuple<string, SecurityIdentifier, ObjectTypes>> ReadLocalAccounts()
		{
			if (!File.Exists("/etc/passwd"))
			{
				var identity = WindowsIdentity.GetCurrent();
				yield return Tuple.Create(Environment.UserName, identity.User, ObjectTypes.Users);
				foreach (var group in identity.Groups.OfType<SecurityIdentifier>())
				{
					var name = AccountName(group);
					if (name != null)
						yield return Tuple.Create(name, group, ObjectTypes.Groups);
				}
				yield break;
			}
			foreach (var entry in ReadUnixFile("/etc/passwd", 1, ObjectTypes.Users).Concat(ReadUnixFile("/etc/group", 2, ObjectTypes.Groups)))
				yield return entry;
		}

		private static string AccountName(SecurityIdentifier sid)
		{
			try
			{
				return sid.Translate(typeof(NTAccount)).Value;
			}
			catch (IdentityNotMappedException)
			{
				return null;
			}
		}

		private static IEnumerable<Tuple<string, SecurityIdentifier, ObjectTypes>> ReadUnixFile(string path, int kind, ObjectTypes type)
		{
			if (!File.Exists(path))
				yield break;
			foreach (var fields in File.ReadLines(path).Select(l => l.Split(':')).Where(f => f.Length > 2 && !f[0].StartsWith("#")))
			{
				if (uint.TryParse(fields[2], out var id))
					yield return Tuple.Create(fields[0], new SecurityIdentifier($"S-1-22-{kind}-{id}"), type);
			}
		}
	}
}
