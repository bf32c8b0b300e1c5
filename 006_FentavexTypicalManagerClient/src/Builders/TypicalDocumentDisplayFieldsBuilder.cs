/*
 * Builds grid columns for document typicals, where each row links a typical document to a document
 * type and a location. The class re-implements both base interface methods, so it does not use the
 * base "!" suffixing. Every public path calls one private builder with its own flag set instead.
 * The plain view has read-only name columns. XPCollection adds lookups with "!" paths.
 * Configuration adds lookups with plain paths. Modules adds editable "!" lookups.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using A = Fentavex.TypicalManager.Client.Properties.Resources;


namespace Fentavex.TypicalManager.Client.Builders
{
    class TypicalDocumentDisplayFieldsBuilder : TypicalDisplayFieldsBuilder<IDocumentType>, ITypicalDocumentDisplayFieldsBuilder
    {
        /// <summary>
        /// Supplies the base relation name, although the document override below does not pass it
        /// on.
        /// </summary>
        protected override string TemplateTypeRelationName => "TemplateDocument";
        
        List<GridField> ITypicalDisplayFieldsBuilder<IDocumentType>.GetDisplayFieldsForXPCollection(bool readOnly, IEnumerable<IDocumentType> templateTypes)
        {
            // readOnly as given, document type locked, lookups on, "!" paths on.
            return GetDisplayFields(readOnly, true, true, true, templateTypes);
        }

        List<GridField> ITypicalDisplayFieldsBuilder<IDocumentType>.GetDisplayFields(bool readOnly, IEnumerable<IDocumentType> templateTypes)
        {
            // Plain view: the document type and location show as read-only ".Name" text columns.
            return GetDisplayFields(readOnly, true, false, false, templateTypes);
        }

        List<GridField> ITypicalDocumentDisplayFieldsBuilder.GetDisplayFieldsForConfiguration(bool readOnly, IEnumerable<IDocumentType> templateTypes)
        {
            // Same lookups as the XPCollection path, but with the bare paths "DocumentType" and
            // "LocationFormatLevelDocument".
            return GetDisplayFields(readOnly, true, true, false, templateTypes);
        }

        List<GridField> ITypicalDocumentDisplayFieldsBuilder.GetDisplayFieldsModules(IEnumerable<IDocumentType> templateTypes)
        {
            // Only path that leaves the document type lookup editable and forces readOnly to
            // false.
            return GetDisplayFields(false, false, true, true, templateTypes);
        }

        protected override List<GridField> GetDisplayFields(bool readOnly, string templateTypeRelationName, IEnumerable<IDocumentType> templateTypes)
        {
            // Ignores templateTypeRelationName and uses the same flags as the plain interface
            // method, so a call through the base class gives the same columns.
            return GetDisplayFields(readOnly, true, false, false, templateTypes);
        }

        /// <summary>
        /// The three typical document columns always come first and are always read-only. NewPage
        /// and SequenceNumber always come last. The middle two columns depend on libraryView.
        /// </summary>
        private List<GridField> GetDisplayFields(bool readOnly, bool docTypeReadOnly, bool libraryView, bool isXPCollection, IEnumerable<IDocumentType> templateTypes)
        {
            var relatedDocumentType = $"{nameof(ISelectionTypicalDocument.DocumentType)}";
            var relatedDocumentLocation = $"{nameof(ISelectionTypicalDocument.LocationFormatLevelDocument)}";

            // With isXPCollection, "DocumentType" becomes "DocumentType!". This only affects the
            // lookup columns, because the non-library branch builds its own ".Name" paths.
            if (isXPCollection)
            {
                relatedDocumentType += "!";
                relatedDocumentLocation += "!";
            }

            var gridfields = new List<GridField>
            {
                new GridField(typeof(string), $"{nameof(ISelectionTypicalDocument.TypicalDocument)}.Name", A.Gridheader_DocumentTypicalName,true, lookupParseOrder: true),
                new GridField(typeof(string), $"{nameof(ISelectionTypicalDocument.TypicalDocument)}.Group", A.Gridheader_Group, true, lookupParseOrder: true),
                new GridField(typeof(string), $"{nameof(ISelectionTypicalDocument.TypicalDocument)}.SubGroup", A.Gridheader_SubGroup, true, lookupParseOrder: true),
            };

            if (libraryView)
            {
                // The document type lookup lists the given templateTypes wrapped in an
                // EntityCollection. Whether it can be edited follows docTypeReadOnly, not
                // readOnly.
                gridfields.Add(new GridField(typeof(string), relatedDocumentType, A.Gridheader_DocumentType, docTypeReadOnly, displayFieldType: GridFieldDisplayFieldType.Lookup)
                {
                    Lookup = new GridFieldLookupData(new EntityCollection<IDocumentType>(templateTypes), null, "Name", new List<string> { "Name" }, true)
                });
                // The location lookup has a null item source and sets HandleEditControlManually,
                // so this builder supplies no location items. It displays "Name" and lists both
                // "Name" and "Description".
                gridfields.Add(new GridField(typeof(string), relatedDocumentLocation, A.Gridheader_DocumentLocation, readOnly, displayFieldType: GridFieldDisplayFieldType.Lookup)
                {
                    Lookup = new GridFieldLookupData(null, null, "Name", new List<string> { "Name", "Description" }, false),
                    HandleEditControlManually = true
                });
            }
            else
            {

                // The read-only fallback shows the related names as text, with no lookup editor.
                gridfields.Add(new GridField(typeof(string), $"{nameof(ISelectionTypicalDocument.DocumentType)}.Name",
                    A.Gridheader_DocumentType, true, lookupParseOrder: true));

                gridfields.Add(new GridField(typeof(string),$"{nameof(ISelectionTypicalDocument.LocationFormatLevelDocument)}.Name",
                    A.Gridheader_DocumentLocation, true, lookupParseOrder: true));
            }

            // NewPage follows readOnly and handles its relation manually. SequenceNumber is left
            // at the GridField defaults.
            gridfields.Add(new GridField(typeof(bool), nameof(ISelectionTypicalDocument.NewPage), A.Gridheader_NewPage, readOnly, handleRelationManually: true));
            gridfields.Add(new GridField(typeof(int), nameof(ISelectionTypicalDocument.SequenceNumber), A.Gridheader_SequenceNumber));

            return gridfields;
        }
    }
}
