/*
 * One row of the I/O panel's product tree: identity Guids and Oids, the GuiPresentationType that
 * marks its row kind, panel, tag, product and module data, and its I/O signal details. PanelId and
 * PanelName are its only settable members. IChildren holds child rows of the same type, so rows
 * nest to form the tree the GUI shows.
 */
using Fentavex.TypicalManager.Interface.Enum;
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.PresentationLayer
{
	public interface IIoPanelProductWrapper
	{
        Guid IoPanelProductDtoId { get; }

        GuiPresentationType GuiPresentationType { get; }

		int? ProductStructureBaseOid { get; }

		int? ParentProjectProductOid { get; }

		Guid? StructureGlobalId { get; }

		Guid InstanceProductGlobalId { get; }

		string Name { get; }

		string StructureId { get; }

		int? PanelId { get; set; }

		string PanelName { get; set; }

		string TagId { get; }

		string TagCodeDescription { get; }

		string TagCodeDescriptionExtra { get; }

		string ProductId { get; }

		string ProductNameTranslated { get; }

		string ProductNameExtra { get; }

		string Description { get; }

		Guid? ModuleGlobalId { get; }

		Guid? InstanceModuleGlobalId { get; }

        string IoTypeName { get; }

        string ModuleName { get; }

        string ModuleFunction { get; }

        string IoSymbolicName { get; }

		string IoSignalTypeName { get; }

		int SequenceNumber { get; }

        // GUI
        List<IIoPanelProductWrapper> IChildren { get; }
	}
}
