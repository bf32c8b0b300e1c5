/*
 * Specialises the display fields builder for document types, adding field lists for modules and
 * for configuration.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  /// <inheritdoc />
  public interface ITypicalDocumentDisplayFieldsBuilder : ITypicalDisplayFieldsBuilder<IDocumentType>
  {
    /// <summary>
    /// Unlike the other field methods here, this one takes no read-only flag.
    /// </summary>
    List<GridField> GetDisplayFieldsModules(IEnumerable<IDocumentType> templateTypes);

    List<GridField> GetDisplayFieldsForConfiguration(bool readOnly, IEnumerable<IDocumentType> templateTypes);
  }
}
