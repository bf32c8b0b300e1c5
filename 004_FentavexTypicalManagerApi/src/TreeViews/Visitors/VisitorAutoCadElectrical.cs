/*
 * Supplies cell values and child nodes for an AutoCAD electrical tree of projects, locations,
 * pages and typicals. Each visitor answers a field name with the matching property of its node,
 * and returns null for an unknown name or a null node. Children come from three paths: a project
 * yields a freshly rebuilt location list, a location yields its sub-locations followed by its
 * pages, and a page yields its typicals. Typicals have no child lookup.
 */
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.Api.Service;

namespace Fentavex.TypicalManager.Api.TreeViews.Visitors
{
    public class VisitorAutoCadElectricalLocation
    {
        public object GetCellValue(string dataFieldName, ElectricalLocation location)
        {
            if (location == null)
                return null;
            
            // Field names match exactly and case-sensitively, and all three visitors accept the
            // same four names.
            switch (dataFieldName)
            {
                case "TypeDisplay":
                    return location.TypeDisplay;
                case "Name":
                    return location.Name;
                case "Description":
                    return location.Description;
                case "SequenceNumber":
                    return location.SequenceNumber;
                default:
                    return null;
            }
        }

        public IList GetChildObjects(object target)
        {
            var project = target as ApiProject;
            if (project != null)
            {
                // A new service is created on each call, so every project expansion runs the
                // Electrical license check and reloads and rebuilds the project's whole location
                // tree.
                var electricalService = new ApiElectricalService();
                return electricalService.GetElectricalLocations(project);
            }

            var location = target as ElectricalLocation;
            if (location != null)
            {
                // Sub-locations are added before pages, so they come first among the children.
                var list = new ArrayList();
                list.AddRange(location.SubLocations.ToList());
                list.AddRange(location.ElectricalPages.ToList());

                return list;
            }

            // Any other target, including null, yields an empty list.
            return new ArrayList(0);
        }
    }

    public class VisitorAutoCadElectricalPage
    {
        public object GetCellValue(string dataFieldName, ElectricalPage page)
        {
            if (page == null)
                return null;
            
            switch (dataFieldName)
            {
                case "TypeDisplay":
                    return page.TypeDisplay;
                case "Name":
                    return page.Name;
                case "Description":
                    return page.Description;
                case "SequenceNumber":
                    return page.SequenceNumber;
                default:
                    return null;
            }
        }

        public IList GetChildObjects(ElectricalPage page)
        {
            // A null page gives null here, not an empty list.
            return page?.ElectricalTypicals.ToList();
        }
    }

    public class VisitorAutoCadElectricalTypical
    {
        public object GetCellValue(string dataFieldName, ElectricalTypical typical)
        {
            if (typical == null)
                return null;
            
            switch (dataFieldName)
            {
                case "TypeDisplay":
                    return typical.TypeDisplay;
                case "Name":
                    return typical.Name;
                case "Description":
                    return typical.Description;
                case "SequenceNumber":
                    return typical.SequenceNumber;
                default:
                    return null;
            }
        }
    }
}
