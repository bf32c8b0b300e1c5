/*
 * Describes the columns of a hardware configuration import: eight grid columns with looked-up
 * header texts, five of them required. Each header text comes from TextResources.GetMessage on
 * every read. GetGridFields and RequiredColumnFields both call these same properties, so a
 * required name matches its grid column as long as the lookup returns the same text between the
 * calls.
 */
using System.Collections.Generic;

using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Common.UI.Import
{
    public class ImportColumnsHardwareConfiguration : IImportColumnsHardwareConfiguration
    {
        public ImportColumnsHardwareConfiguration()
        {
        }

        public string FieldPanelName
        {
            // Returns the looked-up text rather than the key, and that text is what the grid
            // fields and the required list share.
            get { return TextResources.GetMessage("Gridheader_PanelName"); }
        }

        public string FieldIoStationPosition
        {
            get { return TextResources.GetMessage("Gridheader_IoStationPosition"); }
        }

        public string FieldIoStationName
        {
            get { return TextResources.GetMessage("Gridheader_IoStationName"); }
        }

        public string FieldIoUnitPosition
        {
            get { return TextResources.GetMessage("Gridheader_IoUnitPosition"); }
        }

        public string FieldIoUnitName
        {
            get { return TextResources.GetMessage("Gridheader_IoUnitName"); }
        }

        public string FieldCoding
        {
            get { return TextResources.GetMessage("Gridheader_IoModuleCoding"); }
        }

        public string FieldProductId
        {
            get { return TextResources.GetMessage("Gridheader_ProductId"); }
        }

        public string FieldTagId
        {
            get { return TextResources.GetMessage("Gridheader_TagId"); }
        }

        public List<GridField> GetGridFields
        {
            get
            {
                // A new list is built on each read, in import column order. The same text is
                // passed as both of GridField's string arguments. Only the IO station position is
                // typed int; all others are string.
                return new List<GridField>
                {
                    // Area name
                    new GridField(typeof(string), FieldPanelName, FieldPanelName, true),
                                
                    // IOStation position
                    new GridField(typeof(int), FieldIoStationPosition, FieldIoStationPosition, true),
                                
                    // IO Station Name
                    new GridField(typeof(string), FieldIoStationName, FieldIoStationName, true),
                                
                    // IO Unit Position
                    new GridField(typeof(string), FieldIoUnitPosition, FieldIoUnitPosition, true),
                                
                    // IO unit name
                    new GridField(typeof(string), FieldIoUnitName, FieldIoUnitName, true),
                                
                    // IO module coding
                    new GridField(typeof(string), FieldCoding, FieldCoding, true),
                                
                    // module type ID
                    new GridField(typeof(string), FieldProductId, FieldProductId, true),
                                
                    // IO tag name
                    new GridField(typeof(string), FieldTagId, FieldTagId, true)
                };
            }
        }

        public IList<string> RequiredColumnFields
        {
            get
            {
                // The first five grid columns are required; coding, product ID and tag ID are not
                // in this list. A new list is returned each time, so a caller that changes it
                // doesn't affect later reads.
                return new List<string>
                {
                    FieldPanelName,
                    FieldIoStationPosition,
                    FieldIoStationName,
                    FieldIoUnitPosition,
                    FieldIoUnitName
                };
            }
        }
    }
}
