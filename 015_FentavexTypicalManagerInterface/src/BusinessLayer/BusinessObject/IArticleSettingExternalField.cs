/*
 * Maps an article property name to an external custom-field Guid and offers a translated form of
 * that name.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IArticleSettingExternalField
    {
        string PropertyName { get; set; }
        Guid BeeFinityCustomFieldId { get; set; }
        string PropertyNameTranslated { get; }
    }
}
