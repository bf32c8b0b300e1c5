/*
 * Lets the user choose configuration values for a product by clicking shapes on a diagram. A left
 * click toggles an element: deselecting clears the selected elements below it. Selecting marks the
 * element and walks up through its unselected ancestors, and at each level deselects any sibling
 * that uses the same lookup definition. A right click opens the popup menu. After SetProduct
 * supplies an instance product, an OK or warning icon is drawn above the root shape according to
 * the configuration's validity.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.UserControls
{
  using System.Drawing;
  using System.Linq;
  using System.Windows;
  using System.Windows.Forms;

  using DevExpress.Diagram.Core;
  using DevExpress.Diagram.Core.Native;
  using DevExpress.XtraDiagram;

  using Fentavex.TypicalManager.Client.Interfaces;
  using Fentavex.TypicalManager.Client.Properties;
  using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
  using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
  using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
  using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
  using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

  using IBaseUC = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseUC;

  public class ProductConfigurationMapProjectUC : ProductConfigurationMapBaseUC, IProductConfigurationMapProjectUC
  {
    /// <summary>
    /// Null until SetProduct is called, and no status icon is drawn while it is null.
    /// </summary>
    private IProductStructureBase fProduct;

    public ProductConfigurationMapProjectUC(IValueSetHelper valueSetHelper) : base(valueSetHelper)
    {
    }

    public void SetProduct(IProductStructureBase productStructureBase)
    {
      fProduct = productStructureBase;
    }

    protected override void ConfigurationValueClicked(IProductConfigurationViewElement configViewElement, MouseButtons mouseButton)
    {
      if (mouseButton == MouseButtons.Left)
      {
        if (configViewElement.Selected)
        {
          configViewElement.Selected = false;
          // Clearing the subtree means no selected element is left beneath an element that is now
          // unselected.
          SetAllChildrenUnselected(configViewElement);
        }
        else
        {
          SetSelected(configViewElement);
        }

        // Repaints the shapes and the status icon, which depends on the new selection.
        DiagramControl.Refresh();
      }

      if (mouseButton == MouseButtons.Right)
      {
        ShowPopupMenu();
      }
    }

    protected override void CustomDrawBackground(object sender, CustomDrawBackgroundEventArgs e)
    {
      // The null-conditional also covers a missing product, so both cases draw nothing.
      if (!(fProduct?.Product is IInstanceProduct))
      {
        return;
      }

      // Single throws unless exactly one view element has no parent. For a root at left 100, top
      // 200, the icon is drawn at (110, 160) with a 32 by 32 size, which puts it just above the
      // root's top edge.
      var rootItem = GetAllItems().Single(item => item.DataContext is IProductConfigurationViewElement { Parent: null });
      var productBounds = rootItem.ClientDiagramBounds();

      var imageToDraw = IsConfigurationValid() ? Resources.Row_Status_OK_32 : Resources.Row_Status_Warning_Filled_32;

      e.GraphicsCache.DrawImage(imageToDraw, new Rectangle((int)productBounds.Left + 10, (int)productBounds.Top - 40, 32, 32));
    }

    protected override void DiagramControlCustomCursor(object sender, DiagramCustomCursorEventArgs e)
    {
      // Hit-tests the item under the pointer. Points that are not on a view element shape leave
      // the cursor unchanged.
      if (sender is DiagramControl diagramControl && diagramControl.CalcHitItem(diagramControl.PointToControl(e.DiagramPoint)) is DiagramShape shape
                                                       && shape.DataContext is IProductConfigurationViewElement viewElement)
      {
        e.Cursor = viewElement.ReadOnly ? Cursors.No : Cursors.Hand;
      }
    }

    protected override string GetAttributeToolTip(IProductConfigurationViewElement element)
    {
      string toolTip = base.GetAttributeToolTip(element);

      // The bold note is added only when the project element's attribute has a value from the
      // value set.
      if (element is IProductConfigurationProjectViewElement projectViewElement && ValueSetHelper.HasValueFromValueSet(projectViewElement.Attribute))
      {
        return "<b>Forced value!</b>\r\n\r\n" + toolTip;
      }

      return toolTip;
    }

    private bool IsConfigurationValid()
    {
      // A missing product or a non-instance product counts as invalid.
      if (fProduct?.Product is IInstanceProduct instanceProduct)
      {
        return instanceProduct.Configuration.IsConfigurationValid();
      }

      return false;
    }

    private void SetAllChildrenUnselected(IProductConfigurationViewElement configurationViewElement)
    {
      foreach (IProductConfigurationViewElement child in configurationViewElement.Children)
      {
        if (child.Selected)
        {
          child.Selected = false;
        }

        // The child itself is always cleared above, but the recursion only goes down into it when
        // one of its direct children is selected.
        if (child.Children.Any(child => child.Selected))
        {
          SetAllChildrenUnselected(child);
        }
      }
    }

    private void SetSelected(IProductConfigurationViewElement configurationViewElement)
    {
      configurationViewElement.Selected = true;

      IProductConfigurationViewElement selectedInSameList = SelectedInSameSelectionList(configurationViewElement);

      if (selectedInSameList != null)
      {
        SetSelectionListValueUnselected(selectedInSameList);
      }

      // Stops at the root or at the first ancestor that is already selected. Each ancestor is
      // selected after its competing sibling is cleared.
      while (configurationViewElement.Parent is { Selected: false })
      {
        configurationViewElement = configurationViewElement.Parent;
        selectedInSameList = SelectedInSameSelectionList(configurationViewElement);

        if (selectedInSameList != null)
        {
          SetSelectionListValueUnselected(selectedInSameList);
        }

        configurationViewElement.Selected = true;
      }
    }

    private IProductConfigurationViewElement SelectedInSameSelectionList(IProductConfigurationViewElement configurationViewElement)
    {
      IProductConfigurationAttributeBase configAttribute = configurationViewElement?.ProductConfigurationElement?.ValueAttribute;

      // Elements whose value attribute is not a lookup have no selection list, so there is nothing
      // to deselect.
      if (configAttribute is not IProductConfigurationAttributeLookUp lookUp)
      {
        return null;
      }

      // Matches a selected element with the same parent and lookup definition but a different Id.
      // SingleOrDefault returns null when there is no match and throws when there is more than
      // one.
      return DiagramControl.Items.SingleOrDefault(item => item.DataContext is IProductConfigurationViewElement viewElement
                                                          && viewElement.ProductConfigurationElement?.ValueAttribute is IProductConfigurationAttributeLookUp viewElementLookUp
                                                          && viewElement.Parent == configurationViewElement.Parent
                                                          && viewElement.Selected
                                                          && viewElement.Id != configurationViewElement.Id
                                                          && lookUp.DefinitionId == viewElementLookUp.DefinitionId)
                                      ?.DataContext as IProductConfigurationViewElement;
    }

    private void SetSelectionListValueUnselected(IProductConfigurationViewElement configurationViewElement)
    {
      configurationViewElement.Selected = false;
      SetAllChildrenUnselected(configurationViewElement);
    }

    #region IBaseUC explicit implementation

    /// <summary>
    /// The explicit IBaseUC members pass straight through to the control's own Name, Tag, Enabled
    /// and ContainsFocus.
    /// </summary>
    string IBaseUC.Name
    {
      get => this.Name;
      set => this.Name = value;
    }

    object IBaseUC.Tag
    {
      get => this.Tag;
      set => this.Tag = value;
    }

    bool IBaseUC.Enabled
    {
      get => this.Enabled;
      set => this.Enabled = value;
    }

    bool IContextMenuUC.ContainsFocus => this.ContainsFocus;

    #endregion
  }
}
