/*
 * Contract that builds grid field lists from template types and a read-only flag, for plain lists
 * or XP collections, plus variable detail fields. The in modifier lets a builder for a base
 * template type serve a derived one.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITypicalDisplayFieldsBuilder<in TTemplateType> where TTemplateType : ITemplateTypeBase
  {
    List<GridField> GetDisplayFieldsForXPCollection(bool readOnly, IEnumerable<TTemplateType> templateTypes);

    List<GridField> GetDisplayFields(bool readOnly, IEnumerable<TTemplateType> templateTypes);

    List<GridField> GetTypicalVariablesDetailFields();
  }
}
