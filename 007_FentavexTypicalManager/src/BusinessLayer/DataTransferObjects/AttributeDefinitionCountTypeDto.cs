using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// The filter of a count attribute while it is edited: its filter string starts as the subtype's.
	/// </summary>
	public class AttributeDefinitionCountTypeDto : IFilterable
	{
		private string fFilterString;

		public AttributeDefinitionSubtypeDto SubtypeDto { get; set; }

		public string FilterString
		{
			get => fFilterString ?? SubtypeDto?.FilterString;
			set => fFilterString = value;
		}

		public string UserFriendlyFilterString => FilterString;

		public bool CanModifyFilterString => true;
	}
}
