/*
 * Wraps a stored IWindowsGroup for one database as a business entity. The copying constructor
 * writes the group name straight into its backing field, so it is not reported as a change. Later
 * edits to Group go through SetPropertyValue, while Sid is a plain property.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
	public class WindowsGroup : BusinessEntity<IWindowsGroup>, IWindowsGroup
	{
		private string fGroup;

		public WindowsGroup(IWindowsGroup windowsGroup, string databaseName)
			: base(windowsGroup, databaseName)
		{
			Initialize(windowsGroup);
		}

		public WindowsGroup()
		{
		}

		public string Group
		{
			get => fGroup;
			set => SetPropertyValue(nameof(Group), ref fGroup, value);
		}

		public override string TypeId => "Group";
		public override string TypeDisp => "Group";
		public string Sid { get; set; }
		private void Initialize(IWindowsGroup entity)
		{
			fGroup = entity.Group;
			Sid = entity.Sid;
		}
	}
}
