/*
 * Two link rules for documents, each fixing SequenceEnabled to false and reading its category and
 * type labels from ResourceStrings.GetMessage by numeric message id on every get. Everything else
 * they do comes from LinkStrategyBase.
 */
using System.Collections.Generic;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
	internal class DocumentFormatRule : LinkStrategyBase
	{
		#region Fields

		/// <summary>
		/// Holds at most one derived format-level document per selection typical document. The
		/// readonly modifier fixes the dictionary instance, not its entries.
		/// </summary>
		private readonly Dictionary<SelectionTypicalDocument, LocationFormatLevelDocument> _unlinkedVariant2Derived = new Dictionary<SelectionTypicalDocument, LocationFormatLevelDocument>();
		private bool _skipEntityCheck;

		#endregion

		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(33922); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40697); }
		}

		#endregion
	}

	internal class DocumentLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(36572); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(33658); }
		}

		#endregion
	}
}
