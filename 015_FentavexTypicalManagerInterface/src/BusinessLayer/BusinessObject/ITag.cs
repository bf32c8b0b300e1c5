/*
 * Declares a tag with a code, a settable id, code descriptions and their path forms, linked to a
 * tag structure format and a product structure entry. It also reports whether the tag matches a
 * tag code format and returns validation results by property name. Two methods update or refresh
 * its code description.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITag : IFentavexOid, IType, ISequenceNumber
    {
        string Code { get; }
        /// <summary>
        /// Id is the only settable property here.
        /// </summary>
        string Id { get; set; }
        string CodeDescription { get; }
        string CodeDescriptionExtra { get; }
        string CodeAsPath { get; }
        string CodeDescriptionAsPath { get; }
        string CodeDescriptionExtraAsPath { get; }
        string IdAsPath { get; }
        string FullCodeDescription { get; }
        string FullCodeDescriptionAsPath { get; }
        ITagStructureFormat TagStructureFormat { get; }
        IProductStructureBase ProductStructureBase { get; }

        bool HasTagCodeFormatMatch { get; }

        /// <summary>
        /// Takes a property name, so each property can be validated on its own.
        /// </summary>
        ValidationResultDto GetValidation(string propertyName);

        void UpdateTagCodeDescription();
        void RefreshTagCodeDescription();
    }
}
