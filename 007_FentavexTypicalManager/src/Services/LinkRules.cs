/*
 * Simple link rules that only decide whether SequenceEnabled is on and which resource messages
 * serve as labels. Each label is fetched through ResourceStrings.GetMessage on every get and is
 * never cached, so it follows whatever the resource lookup returns at that moment. Of the twelve
 * LinkStrategyBase rules here, five turn sequencing on: project, electrical project, software
 * project, license and active. The other seven turn it off. LabelLinkRule derives from
 * LinkOwnershipStrategy instead and supplies primary and secondary labels in place of category and
 * type.
 */
namespace Fentavex.TypicalManager.Services
{
	internal class SelectionLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(32549); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(39820); }
		}

		#endregion
	}

	internal class ProjectLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40060); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40095); }
		}

		#endregion
	}

	/// <summary>
	/// Its primary message id 33658 is the same one DocumentLinkRule uses for its type label.
	/// </summary>
	internal class LabelLinkRule : LinkOwnershipStrategy
	{
		#region Properties

		protected override string PrimaryLabel
		{
			get { return ResourceStrings.GetMessage(33658); }
		}

		protected override string SecondaryLabel
		{
			get { return ResourceStrings.GetMessage(40289); }
		}

		#endregion
	}

	/// <summary>
	/// Electrical counterpart of ProjectLinkRule. Its type message 40367 is shared with
	/// ElectricalLinkRule's type label and TemplateElectricalLinkRule's owner label.
	/// </summary>
	internal class ElectricalProjectLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40404); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40367); }
		}

		#endregion
	}

	/// <summary>
	/// Software counterpart of ProjectLinkRule. Its type message 40518 is shared with
	/// SoftwareLinkRule's type label and TemplateSoftwareLinkRule's owner label.
	/// </summary>
	internal class SoftwareProjectLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40630); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40518); }
		}

		#endregion
	}

	/// <summary>
	/// Category message 37195 is also TemplateElectricalLinkRule's child label.
	/// </summary>
	internal class ReportLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(37195); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40858); }
		}

		#endregion
	}

	/// <summary>
	/// Category message 37481 is also TemplateSoftwareLinkRule's child label.
	/// </summary>
	internal class DashboardLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(37481); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40903); }
		}

		#endregion
	}

	internal class ConsultantLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(35875); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(40944); }
		}

		#endregion
	}

	internal class ValueLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40961); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(23903); }
		}

		#endregion
	}

	internal class LocationLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(40990); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(41001); }
		}

		#endregion
	}

	internal class ExportLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(1640); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(41024); }
		}

		#endregion
	}

	/// <summary>
	/// The only rule here with state: it resolves an IValueSetManager from ServiceLocator in its
	/// constructor, so creating one depends on that service being resolvable at that moment.
	/// </summary>
	internal class LicenseLinkRule : LinkStrategyBase
	{
		#region Fields

		private readonly IValueSetManager _valueSetManager;

		#endregion

		#region Constructors

		public LicenseLinkRule()
		{
			_valueSetManager = ServiceLocator.Resolve<IValueSetManager>();
		}

		#endregion

		#region Properties

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(36965); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(41059); }
		}

		#endregion
	}

	/// <summary>
	/// Type message 41111 is also ModuleValueSetLinkRule's type label.
	/// </summary>
	internal class ActiveLinkRule : LinkStrategyBase
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(41249); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(41111); }
		}

		#endregion
	}
}
