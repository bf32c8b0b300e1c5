/*
 * Builds a grid view that lists the variables of selected typicals, and fills, clears or refreshes
 * it on request. Each row shows a variable's status against its module's attributes and the name
 * of a matching master attribute. GetTypicalVariableAttributeStatusView must run first because it
 * creates and stores the view; until then, SetVariableStatus returns early and the clear and
 * refresh calls leave the grid alone. The master attribute list is fetched lazily and kept until
 * ClearVariableStatus drops it. Module and typical columns are pinned left but shown only when the
 * data spans more than one module or typical.
 */
using MultiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BusinessLayer.BusinessObjects;
using Common.UI;
using Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Common.UI.Interfaces.UserControls;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DataTransferObjects;
using Interface.BusinessLayer.BusinessObject;
using Interfaces;
using UserControls.Base;
using Utils;

internal partial class TypicalVariableAttributeStatusController : BaseController, ITypicalVariableAttributeStatusController
{
    public TypicalVariableAttributeStatusController(ITypicalVariableAttributesStatusDisplayFieldBuilder typicalVariableAttributesStatusDisplayFieldBuilder,
        IAttributeService attributeService,
        ITypicalVariableService typicalVariableService)
        : base(GuiView.Active)
    {
        fDisplayFieldBuilder = typicalVariableAttributesStatusDisplayFieldBuilder
            .NotNull("ITypicalVariableAttributesStatusDisplayFieldBuilder");

        fAttributeService = attributeService.NotNull("IAttributeService");
        fTypicalVariableService = typicalVariableService.NotNull("ITypicalVariableService");
    }

    /// <summary>
    /// Master attributes are loaded on first use and reused for every variable of every later
    /// SetVariableStatus call; ClearVariableStatus resets the field to null so the next access
    /// reloads them.
    /// </summary>
    private IEnumerable<Interface.BusinessLayer.Attribute.IAttributeBase> AllAttributeCollection =>
        fAllAttributeCollection ?? (fAllAttributeCollection = fAttributeService.FindAllMasterAttributes(false));

    /// <summary>
    /// Each call builds a new view and replaces the stored one, so later status, clear and refresh
    /// calls act on the view built most recently.
    /// </summary>
    ITypicalVariableAttributeStatusUC ITypicalVariableAttributeStatusController
        .GetTypicalVariableAttributeStatusView(bool isTemplate)
    {
        List<GridField> displayFields = fDisplayFieldBuilder
            .GetDisplayFieldsTypicalVariablesAttributeStatus(isTemplate);

        IBaseGridUC baseGridUC = UserControlBuilder.BuildBaseGrid(GuiView.Active, DragDropMode.None);

        fTypicalVariableAttributeStatusUC = UserControlBuilder.BuildTypicalVariableAttributeStatusUC((BaseGridUC)baseGridUC,
            displayFields,
            MultiLanguage.GetString("Caption_TypicalVariable_Attribute_Status"));

        SetFixedColumns(fTypicalVariableAttributeStatusUC);
        SetDelegates(fTypicalVariableAttributeStatusUC);
        SetTags(fTypicalVariableAttributeStatusUC.TypicalVariablesView, Common.UI.GuiSupport.Position.Bottom);
        // Detached after SetDelegates, so a change of focused row in this grid does not run
        // DoOnChanged.
        fTypicalVariableAttributeStatusUC.TypicalVariablesView.FocusedRowChanged -= DoOnChanged;
        // Runs after SetDelegates has attached OnGetDefaultIoChannelSorting, which supplies the
        // module, typical and variable name sorting.
        fTypicalVariableAttributeStatusUC.TypicalVariablesView.SortWithDefaultOrder();

        return fTypicalVariableAttributeStatusUC;
    }

    void ITypicalVariableAttributeStatusController
        .SetVariableStatus(List<ISelectionTypicalBase> typicals)
    {
        // Nothing happens before the view is built or when no list is given; an empty list still
        // continues and sets an empty grid.
        if (typicals == null ||
            fTypicalVariableAttributeStatusUC == null)
        {
            return;
        }

        List<TypicalVariableDto> variablesCollection = new List<TypicalVariableDto>();

        foreach (ISelectionTypicalBase typical in typicals)
        {
            // Null entries are skipped; each other typical adds one row per variable, labelled
            // with the typical's name and its module's name.
            if (typical != null)
            {
                IModuleBase module = typical.GetModule();

                // Select is lazy, so the status and master-match lookups run only when AddRange
                // enumerates it.
                IEnumerable<TypicalVariableDto> typicalVariableDtos = typical.TypicalVariables
                    .Select(
                        typicalVariable =>
                        {
                            string status = GetTypicalVariableStatus(typicalVariable, module);
                            string matchingMasterAttribute = GetAttributeWithMatch(typicalVariable);

                            return new TypicalVariableDto(typicalVariable, typical.Name, module.Name, status,
                                matchingMasterAttribute);
                        });

                variablesCollection.AddRange(typicalVariableDtos);
            }
        }

        SetDynamicAppearingColumns(variablesCollection);
    }

    private void SetFixedColumns(ITypicalVariableAttributeStatusUC variableAttributeStatusUc)
    {
        // Pinning keeps module and typical visible while the grid scrolls sideways; a column that
        // is not found is skipped.
        GridColumn column = variableAttributeStatusUc.TypicalVariablesView.GridView.Columns["ModuleName"];

        if (column != null)
        {
            column.Fixed = FixedStyle.Left;
        }

        column = variableAttributeStatusUc.TypicalVariablesView.GridView.Columns["TypicalName"];

        if (column != null)
        {
            column.Fixed = FixedStyle.Left;
        }
    }

    private void SetDynamicAppearingColumns(List<TypicalVariableDto> variablesCollection)
    {
        //Get selected typicals and modules
        List<string> moduleNames = variablesCollection.Select(x => x.ModuleName).Distinct().ToList();
        List<string> typicalNames = variablesCollection.Select(x => x.TypicalName).Distinct().ToList();

        //Sets the grid DataSource
        fTypicalVariableAttributeStatusUC.SetData(variablesCollection, GetGridCaption(moduleNames, typicalNames));

        //Shows typical and module columns only if more than one typical/module is selected (otherwise they are redundant)
        fTypicalVariableAttributeStatusUC.TypicalVariablesView.GridView.ChangeColumnVisibility(false, "ModuleName");
        fTypicalVariableAttributeStatusUC.TypicalVariablesView.GridView.ChangeColumnVisibility(false, "TypicalName");
        // Example: two rows from typicals A and B in one module M give typicalNames.Count 2 and
        // moduleNames.Count 1, so TypicalName shows, ModuleName stays hidden, and the caption
        // reads "Module: M".
        fTypicalVariableAttributeStatusUC.TypicalVariablesView.GridView.ChangeColumnVisibility(typicalNames.Count > 1,
            "TypicalName");
        fTypicalVariableAttributeStatusUC.TypicalVariablesView.GridView.ChangeColumnVisibility(moduleNames.Count > 1,
            "ModuleName");
    }

    private string GetGridCaption(IReadOnlyCollection<string> moduleNames, IReadOnlyCollection<string> typicalNames)
    {
        // A single typical takes precedence over a single module; an empty list, several names, or
        // a lone null name falls through, and if neither case holds the caption is empty.
        if (typicalNames?.Count == 1 && typicalNames.Single() != null)
        {
            return "Typical: " + typicalNames.Single();
        }

        return moduleNames?.Count == 1 && moduleNames.Single() != null ? "Module: " + moduleNames.Single() : string.Empty;
    }

    private string GetTypicalVariableStatus(ITypicalVariable typicalVariable, IModuleBase module)
    {
        // The module's attributes are copied to a new list on every call, which means once per
        // variable.
        List<Interface.BusinessLayer.Attribute.IAttributeBase> moduleAttributes = module.Attributes.ToList();

        return fTypicalVariableService.GetStatus(typicalVariable, moduleAttributes);
    }

    private string GetAttributeWithMatch(ITypicalVariable typicalVariable)
    {
        // The cached master attribute collection is turned into a new list for each variable being
        // matched.
        return fTypicalVariableService.GetMatchingMasterAttributeName(typicalVariable,
            AllAttributeCollection.ToList());
    }

    void ITypicalVariableAttributeStatusController.ClearVariableStatus()
    {
        // Dropping the cache makes the next SetVariableStatus fetch master attributes afresh.
        fAllAttributeCollection = null;
        fTypicalVariableAttributeStatusUC?.SetData(null, string.Empty);
    }

    void ITypicalVariableAttributeStatusController.RefreshVariableAttributeStatus()
    {
        fTypicalVariableAttributeStatusUC?.RefreshData();
    }

    private void SetDelegates(ITypicalVariableAttributeStatusUC typicalVariableAttributeStatusUC)
    {
        base.SetDelegates(typicalVariableAttributeStatusUC.TypicalVariablesView);

        typicalVariableAttributeStatusUC.TypicalVariablesView.OnGetDefaultSorting += OnGetDefaultIoChannelSorting;
    }

    private void OnGetDefaultIoChannelSorting(object sender, SortingEventArgs e)
    {
        // Names are taken from member expressions, so they follow renames of TypicalVariableDto
        // properties; module, typical and variable name are each sorted ascending.
        e.ColumnSortings = new Dictionary<string, ColumnSortOrder>
        {
            { Reflection.GetMemberName<TypicalVariableDto, string>(x => x.ModuleName), ColumnSortOrder.Ascending },
            { Reflection.GetMemberName<TypicalVariableDto, string>(x => x.TypicalName), ColumnSortOrder.Ascending },
            { Reflection.GetMemberName<TypicalVariableDto, string>(x => x.Name), ColumnSortOrder.Ascending }
        };
    }
}
