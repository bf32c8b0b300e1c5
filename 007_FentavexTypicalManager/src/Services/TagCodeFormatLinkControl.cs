/*
 * Tag code format rules: a sequenced, nestable rule for format items, and a many-to-many rule
 * between projects and tag structure formats.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
	internal sealed partial class TagCodeFormatRule : NestableLinkStrategy<TagCodeFormatItem>
	{
		#region Properties

		/// <summary>
		/// NestingDepth returns its own literal 10 rather than this constant, so changing one does
		/// not change the other.
		/// </summary>
		internal const int DefaultMaxLevelCount = 10;

		private string _createLinkBusinessRuleDescription;
		protected override string CategoryLabel
		{
			get { return _createLinkBusinessRuleDescription; }
		}

		protected override int NestingDepth
		{
			get { return 10; }
		}

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		#endregion
	}

	internal partial class TagStructureFormatRule : ManyToManyLinker<Project, TagStructureFormat>
	{
	}
}
