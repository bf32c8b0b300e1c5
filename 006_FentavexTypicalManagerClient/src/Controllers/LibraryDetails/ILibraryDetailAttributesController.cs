/*
 * Creates attribute grid user controls for the library detail view. The overloads narrow or source
 * the attributes by type, by a given collection, by context session (optionally with a GuiView),
 * or by excluded main types and take-over types. The caller can also show or enable the grid
 * buttons. Changes to the attribute collection, selection list updates and delete checks are
 * reported through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

public interface ILibraryDetailAttributesController
{
    event EventHandler OnAttributeInCollectionChanged;
    event EventHandler OnSelectionListUpdated;
    event CanDeleteItemsEventHandler OnCanDeleteItemsEventHandler;
    /// <summary>
    /// Uses the standard CancelEventArgs, so a subscriber can set Cancel.
    /// </summary>
    event CancelEventHandler CanManageSelectionLists;

    IBaseGridUC CreateAttributeDataViewLibrary();

    IBaseGridUC CreateAttributeDataViewLibrary(Type type);

    IBaseGridUC CreateAttributeDataViewLibrary(IEnumerable<IAttributeBase> attributeCollection);

    IBaseGridUC CreateAttributeDataViewLibrary(IContextSession contextSession);

    IBaseGridUC CreateAttributeDataViewLibrary(IContextSession contextSession, GuiView guiView);

    IBaseGridUC CreateAttributeDataViewLibrary(IList<AttributeMainType> excludedTypes);

    /// <summary>
    /// Excludes by main type and by take-over type together.
    /// </summary>
    IBaseGridUC CreateAttributeDataViewLibrary(IList<AttributeMainType> excludedTypes,
        IList<AttributeDefinitionTakeOverType> excludedTakeOverTypes);

    /// <summary>
    /// A separate factory for the location-format attribute view.
    /// </summary>
    IBaseGridUC CreateAttributesDataViewLibraryForLocationFormat();
    void ShowButtons(bool isVisible);
    void EnableButtons(bool isEnabled);
    /// <summary>
    /// Kept apart from EnableButtons so that context buttons can be switched on their own.
    /// </summary>
    void EnableContextButtons(bool isEnabled);
}
