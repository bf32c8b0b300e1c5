/*
 * Two services that tie manufacturers and manufacturer groups to the current company standard
 * through the linker service. Creation builds or accepts the object and then links it as an owned
 * item. Queries evaluate parsed criteria against the company standard's session. The removal
 * checks ask the linker whether each link or group may be unlinked. They return a
 * ValidationResultDto describing the first refusal, or null when every item is permitted.
 */
#region

    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.Utils.Dto;

#endregion

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// Manufacturer operations scoped to the company standard currently held by
/// CompanyStandardAccessor.
/// </summary>
public sealed class ManufacturerService : Fentavex.TypicalManager.Interface.BusinessLayer.Service.IManufacturerService
{
    public ManufacturerService()
    {
    }

    /// <summary>
    /// Builds nothing itself; it only links the given manufacturer to the current company standard.
    /// </summary>
    public void Create(IManufacturer manufacturer)
    {
        Setup(manufacturer, CompanyStandardAccessor.CompanyStandard);
    }

    /// <summary>
    /// The casts are explicit, so a standard or manufacturer that does not implement ILinkedOwner
    /// or ILinked raises InvalidCastException before Link is called.
    /// </summary>
    public void Setup(IManufacturer manufacturer, ICompanyStandard companyStandard)
    {
        ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>().Link(
            (ILinkedOwner)companyStandard, (ILinked)manufacturer);
    }

    public IEnumerable<IManufacturer> GetManufacturers()
    {
        // Wraps the company standard's Manufacturers in a new XPCollection on each call.
        return new XPCollection<Manufacturer>(CompanyStandardAccessor.CompanyStandard.Manufacturers);
    }
}

/// <summary>
///     Provides methods to obtain configuration data of Manufacturer Groups
/// </summary>
public partial class ManufacturerGroupService : Fentavex.TypicalManager.Interface.BusinessLayer.Service.IManufacturerGroupService
{
    #region Constructors

    public ManufacturerGroupService()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// The group is created in the current ServiceHub unit of work and named before Setup links it,
    /// so it is already linked when returned.
    /// </summary>
    public IManufacturerGroup Create(string name)
    {
        var manufacturerGroup = new ManufacturerGroup(ContextAccessor<ServiceHub>.Current.DataService.UnitOfWork)
        {
            Name = name
        };

        Setup(manufacturerGroup);

        return manufacturerGroup;
    }

    public void Setup(IManufacturerGroup manufacturerGroup)
    {
        ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>().Link((ILinkedOwner)CompanyStandardAccessor.CompanyStandard, (ILinked)manufacturerGroup);
    }

    public IEnumerable<IManufacturerGroup> GetGroups()
    {
        return new XPCollection<ManufacturerGroup>(CompanyStandardAccessor.CompanyStandard.ManufacturerGroups);
    }

    /// <summary>
    /// Runs a parsed criteria query with the company standard as its parameter, then filters the
    /// results in memory with IsUsedByValueSet. It returns the survivors in a new collection on the
    /// same session. BeforeTransaction means the query matches objects by their stored state rather
    /// than by uncommitted changes in the session.
    /// </summary>
    public IEnumerable<IManufacturerGroup> GetUsedByValueSets()
    {
        var companyStandard = CompanyStandardAccessor.CompanyStandard;
        var manufacturerValueSetInGroupCriteria = CriteriaOperator.Parse(ResourceStrings.GetMessage(23625), companyStandard);
        var manufacturerValueSetInGroupXpc =
            new XPCollection<ManufacturerGroup>(
                PersistentCriteriaEvaluationBehavior.BeforeTransaction, companyStandard.Session,
                manufacturerValueSetInGroupCriteria);
        var filteredManufacturerValueSetInGroupTab =
            manufacturerValueSetInGroupXpc.Where(IsUsedByValueSet);
        var result =
            new XPCollection<ManufacturerGroup>(companyStandard.Session, filteredManufacturerValueSetInGroupTab);

        return result;
    }

    public IEnumerable<IManufacturerGroupLink> GetLinks()
    {
        var manufacturerGroupLinkCriteria = CriteriaOperator.Parse(ResourceStrings.GetMessage(23668), CompanyStandardAccessor.CompanyStandard);
        var manufacturerGroupLinkXpc =
            new XPCollection<ManufacturerGroupLink>(PersistentCriteriaEvaluationBehavior.BeforeTransaction,
                CompanyStandardAccessor.CompanyStandard.Session, manufacturerGroupLinkCriteria);

        // Results are sorted ascending by the property named in a resource message.
        manufacturerGroupLinkXpc.Sorting.Add(new SortProperty(ResourceStrings.GetMessage(23747), DevExpress.Xpo.DB.SortingDirection.Ascending));

        return manufacturerGroupLinkXpc;
    }

    /// <summary>
    /// Stops at the first manufacturer whose group links refuse removal. For example, if the second
    /// of three is refused, the third is never checked. An empty list returns null.
    /// </summary>
    public ValidationResultDto CanRemoveManufacturers(IList<IManufacturer> manufacturers)
    {
        foreach (var manufacturer in manufacturers)
        {
            var result = CanRemoveFromGroup(manufacturer.GroupLinks);
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns at the first link whose owner refuses the unlink. The message is the linker's
    /// FailMessage, two blank lines, and a looked-up text that takes the labelled manufacturer name
    /// as its only argument. A null result means every link, or an empty sequence, is permitted.
    /// </summary>
    public ValidationResultDto CanRemoveFromGroup(IEnumerable<IManufacturerGroupLink> manufacturerGroupLinks)
    {
        var linkerService = ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>();
        var result = new StringBuilder();

        foreach (var manufacturerManufacturerGroupLink in manufacturerGroupLinks)
        {
            if (!linkerService.CheckUnLinkPermitted(manufacturerManufacturerGroupLink.GetOwner(), manufacturerManufacturerGroupLink))
            {
                result.Append(linkerService.FailMessage);
                // The label is a looked-up text, a separator message and the manufacturer's name,
                // concatenated in that order.
                var manufacturerManufacturerGroup = MessageCatalog.Lookup(ResourceStrings.GetMessage(23776)) + ResourceStrings.GetMessage(2422) + manufacturerManufacturerGroupLink.Manufacturer.Name;
                result.Append(System.Environment.NewLine + System.Environment.NewLine + MessageCatalog.Lookup(ResourceStrings.GetMessage(22269), new object[] { manufacturerManufacturerGroup }));
                return new ValidationResultDto(result.ToString());
            }
        }
        return null;
    }

    /// <summary>
    /// Same pattern as CanRemoveFromGroup, but each group itself is checked against its owner, and
    /// the label carries the group name.
    /// </summary>
    public ValidationResultDto AllowRemoveGroup(IList<IManufacturerGroup> manufactureGroups)
    {
        var linkerService = ServiceLocator.Resolve<Fentavex.TypicalManager.Interface.BusinessLayer.ILinkerService>();
        var result = new StringBuilder();

        foreach (var manufactureGroup in manufactureGroups)
        {
            if (!linkerService.CheckUnLinkPermitted(manufactureGroup.GetOwner(), manufactureGroup))
            {
                result.Append(linkerService.FailMessage);
                var manufacturerManufacturerGroup = MessageCatalog.Lookup(ResourceStrings.GetMessage(23831)) + ResourceStrings.GetMessage(2422) + manufactureGroup.Name;
                result.Append(System.Environment.NewLine + System.Environment.NewLine + MessageCatalog.Lookup(ResourceStrings.GetMessage(22269), new object[] { manufacturerManufacturerGroup }));
                return new ValidationResultDto(result.ToString());
            }
        }
        return null;
    }
    #endregion
}
