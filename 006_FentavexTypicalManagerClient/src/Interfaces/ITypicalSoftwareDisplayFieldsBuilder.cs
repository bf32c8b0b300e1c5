/*
 * Specialises the display fields builder for ITemplateTypeSoftware types, adding a main field list
 * that takes no arguments.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  /// <inheritdoc />
  public interface ITypicalSoftwareDisplayFieldsBuilder<in TTemplateType> : ITypicalDisplayFieldsBuilder<TTemplateType> where TTemplateType : ITemplateTypeSoftware
  {
    List<GridField> GetMainDisplayFields();
  }
}
