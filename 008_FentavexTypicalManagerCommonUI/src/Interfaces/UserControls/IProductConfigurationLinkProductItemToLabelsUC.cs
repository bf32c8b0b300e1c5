/*
 * Control contract exposing the Guids of the selected elements as a list.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;

    public interface IProductConfigurationLinkProductItemToLabelsUC : IBaseUC, IDisposable
    {
        IList<Guid> SelectedElements { get; }
    }
}
