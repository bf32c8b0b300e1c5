using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// A kind of element an I/O address configuration is made of, listed on the configuration screen to be dragged onto
	/// a configuration, where it becomes an element of that kind. Not stored.
	/// </summary>
	public class IoFormatConfigTypeDto : IFentavexBase, ILinked
	{
		public IoFormatConfigTypeDto(IoFormatConfigType ioFormatConfigType)
		{
			IoFormatConfigType = ioFormatConfigType;
		}

		public IoFormatConfigType IoFormatConfigType { get; }

		public string IoFormatConfigTypeAsString => IoFormatConfigType.ToString();

		public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

		public object EntityKey => IoFormatConfigType;

		public Guid GetGlobalId() => Guid.Empty;

		public string TypeDisp => IoFormatConfigTypeAsString;

		public string TypeId => nameof(IoFormatConfigType);

		public bool IsNew => false;

		public void ValidateMembers() { }

		public string GetValidationTextOnSave() => null;

		public string ValidateDelete() => null;

		public void SetChanged(string propertyName) { }

		public Guid OwnerDefinitionId => Guid.Empty;

		public int SequenceNumber => (int)IoFormatConfigType;

		public ILinkedOwner GetOwner() => null;

		public override string ToString() => IoFormatConfigTypeAsString;
	}
}
