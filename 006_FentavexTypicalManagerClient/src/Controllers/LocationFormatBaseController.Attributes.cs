using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls;

namespace Fentavex.TypicalManager.Client.Controllers
{
  internal abstract partial class LocationFormatBaseController
  {
    /// <summary>
    /// The library's attributes of a location format, the second tab of the library view.
    /// </summary>
    private TabViewUC.TabPage CreateAttributesTabPage()
    {
      return new TabViewUC.TabPage
      {
        Name = "Caption_Attributes".Translate(),
        Control = LibraryViewController.CreateAttributesDataViewLibraryForLocationFormat()
      };
    }
  }
}
