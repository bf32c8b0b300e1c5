/*
 * Link rules for electrical variants, software variants and module value sets, each turning
 * SequenceEnabled off and supplying its labels from resource messages.
 */
using System.Collections.Generic;

using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
	internal class ElectricalLinkRule : LinkStrategyBase
	{
		#region Properties
		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40320); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40367); }
		}

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		#endregion
	}

	internal class SoftwareLinkRule : LinkStrategyBase
	{
		#region Properties

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40475); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40518); }
		}

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		#endregion
	}

	/// <summary>
	/// Unlike the other two rules, this one holds state: a list of modules that is empty at
	/// construction, and an IValueSetManager resolved from ServiceLocator. Its internal constructor
	/// limits creation to this assembly.
	/// </summary>
	internal class ModuleValueSetLinkRule : LinkStrategyBase
	{
		#region Constructors

		internal ModuleValueSetLinkRule()
		{
			_denyRemove = new List<IModuleBase>();
			_valueSetManager = ServiceLocator.Resolve<IValueSetManager>();
		}

		#endregion
		#region Access Methods

		private readonly List<IModuleBase> _denyRemove;
		private readonly IValueSetManager _valueSetManager;

		#endregion

		#region Properties

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(41111); }
		}

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		#endregion

		#region Delete Methods

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(41088); }
		}

		#endregion
	}
}
