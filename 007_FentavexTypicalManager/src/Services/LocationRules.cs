/*
 * Links electrical locations and location levels into a project's location tree. LocationRuleBase
 * answers through its ILinkedOwner and ILinked overloads, which switch on runtime type, while the
 * Project- and T-typed overloads throw NotSupportedException. Both labels are fields written as a
 * side effect: CategoryLabel is set by GetChildCollection and TypeLabel by GetOwner22222222. Each
 * therefore reads null until its method has met a matching object, and afterwards shows the last
 * match.
 */
using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class LocationRuleBase<T> : LocationLinkerBase<Project, T> where T : ILinked
    {
        private string typeLabel;
        private string categoryLabel;

        protected sealed override string CategoryLabel => categoryLabel;

        protected sealed override XPBaseCollection GetChildCollection(ILinkedOwner owner)
        {
            if (owner is Project project)
            {
                categoryLabel = ResourceStrings.GetMessage(38649);
                return project.ElectricalLocations;
            }

            if (owner is ElectricalLocation location)
            {
                categoryLabel = ResourceStrings.GetMessage(33986);
                return location.SubLocations;
            }

            // Any other owner gets a fresh empty collection, and categoryLabel keeps whatever the
            // previous call set.
            return new XPCollection();
        }

        protected sealed override XPBaseCollection GetChildCollection(Project owner) => throw new NotSupportedException(ResourceStrings.GetMessage(38688));

        protected sealed override string TypeLabel => typeLabel;

        protected sealed override ILinkedOwner GetOwner22222222(ILinked linked)
        {
            if (linked is ElectricalLocation location)
            {
                // RootProject is tried first, so a location with both RootProject and TopLocation
                // set is owned by the project.
                if (location.RootProject != null)
                {
                    typeLabel = ResourceStrings.GetMessage(38878);
                    return location.RootProject;
                }

                if (location.TopLocation != null)
                {
                    typeLabel = ResourceStrings.GetMessage(34011);
                    return location.TopLocation;
                }

                // A location with neither owner is rejected with NotSupportedException.
                throw new NotSupportedException(ResourceStrings.GetMessage(38901));
            }

            // Any other link has no owner here and leaves typeLabel unchanged.
            return null;
        }

        protected sealed override Project GetOwner22222222(T linked) => throw new NotSupportedException(ResourceStrings.GetMessage(38996));
    }

    internal sealed class ElectricalLocationRule : LocationRuleBase<ElectricalLocation>
    {
    }

    internal sealed class LocationLevelElectricalRule : LocationRuleBase<LocationLevelElectrical>
    {
    }

    internal sealed class LocationLevelLogicalRule : ProjectLinkRuleBase<LocationLevelLogical>
    {
    }

    internal sealed class LocationLevelScadaRule : ProjectLinkRuleBase<LocationLevelScada>
    {
    }

    internal sealed class LogicalLocationRule : ProjectLinkRuleBase<LogicalLocation>
    {
    }

    internal sealed class ScadaLocationRule : ProjectLinkRuleBase<ScadaLocation>
    {
    }
}
