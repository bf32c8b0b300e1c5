using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

/// <summary>
/// The electrical location
/// </summary>
public class ElectricalLocation :
    LocationBase,
    IElectricalLocation
{
    /// <summary>
    /// The type identifier string
    /// </summary>
    internal const string TYPE_ID_STRING = "ELECTLOC";

    /// <summary>
    /// The type dispaly string
    /// </summary>
    private const string TYPE_DISPLAY_STRING = "Electrical Location";

    /// <summary>
    /// The level
    /// </summary>
    [Persistent("Level")]
    private LocationLevel fLevel;

    /// <summary>
    /// The root project
    /// </summary>
    [Persistent("RootProject"), Association("Project-ElectricalLocation")]
    private Project fRootProject;

    /// <summary>
    /// The owner definition identifier
    /// </summary>
    [Persistent("OwnerDefinitionId")]
    private Guid fOwnerDefinitionId;

    /// <summary>
    /// Parent location in the nesting. When null, this location sits directly under RootProject.
    /// </summary>
    [Persistent("TopLocation"), Association("TopElectricalLocation-SubLocation")]
    private ElectricalLocation fTopLocation;

    [Persistent("PluginModuleSetting")] private PluginModuleSetting fPluginModuleSetting;

    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalLocation"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    internal ElectricalLocation(Session session) : base(session)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalLocation"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    /// <param name="source">The source.</param>
    /// <param name="transferInfo">The transfer info.</param>
    internal ElectricalLocation(Session session, ElectricalLocation source, ITransferInfo transferInfo) : base(session, source, transferInfo)
    {
    }

    /// <summary>
    /// Gets the type disp.
    /// </summary>
    /// <value>
    /// The type disp.
    /// </value>
    public override string TypeDisp => TYPE_DISPLAY_STRING;

    /// <summary>
    /// Gets the type identifier.
    /// </summary>
    /// <value>
    /// The type identifier.
    /// </value>
    public override string TypeId => TYPE_ID_STRING;

    /// <summary>
    /// Gets the level.
    /// </summary>
    /// <value>
    /// The level.
    /// </value>
    [PersistentAlias("fLevel")]
    public LocationLevel Level => fLevel;

    /// <summary>
    /// Sets the level.
    /// </summary>
    /// <param name="value">The value.</param>
    internal void SetLevel(LocationLevel value)
    {
        // Assigns only on an actual change, so an unchanged level raises no property-change
        // notification and does not mark the object modified.
        if (fLevel != value)
        {
            SetPropertyValue("Level", ref fLevel, value);
        }
    }

    IPluginModuleSetting IElectricalLocation.PluginModuleSetting => PluginModuleSetting;

    [PersistentAlias("fPluginModuleSetting")]
    public PluginModuleSetting PluginModuleSetting => fPluginModuleSetting;


    public void SetPluginModuleSetting(IPluginModuleSetting pluginModuleSetting)
    {
        // A null setting is ignored, so an existing setting can't be cleared through this method.
        if (pluginModuleSetting is null) return;

        // Compares by GlobalId, not by reference. Another instance with the same GlobalId is not
        // swapped in.
        if (fPluginModuleSetting?.GlobalId != pluginModuleSetting.GlobalId)
        {
            var x = SetPropertyValue(nameof(PluginModuleSetting), ref fPluginModuleSetting,
                (PluginModuleSetting)pluginModuleSetting);
        }
    }

    /// <summary>
    /// Gets the project.
    /// </summary>
    /// <value>
    /// The project.
    /// </value>
    [Persistent(nameof(Project))]
    public Project Project => ResolveProject();

    IProject IElectricalLocation.Project => Project;


    /// <summary>
    /// Walks up the TopLocation chain and returns the RootProject of the outermost location.
    /// RootProject on nested locations is never consulted.
    /// </summary>
    protected override Project ResolveProject()
    {
        if (TopLocation != null)
        {
            return TopLocation.ResolveProject();
        }

        return RootProject;
    }

    /// <summary>
    /// Gets the level1.
    /// </summary>
    /// <value>
    /// The level1.
    /// </value>
    [NonPersistent]
    public string Level1 => GetLevelName(this, LocationLevel.Level1);

    /// <summary>
    /// Gets the level2.
    /// </summary>
    /// <value>
    /// The level2.
    /// </value>
    [NonPersistent]
    public string Level2 => GetLevelName(this, LocationLevel.Level2);

    /// <summary>
    /// Gets the level3.
    /// </summary>
    /// <value>
    /// The level3.
    /// </value>
    [NonPersistent]
    public string Level3 => GetLevelName(this, LocationLevel.Level3);

    /// <summary>
    /// Gets the level4.
    /// </summary>
    /// <value>
    /// The level4.
    /// </value>
    [NonPersistent]
    public string Level4 => GetLevelName(this, LocationLevel.Level4);

    /// <summary>
    /// Gets the level5.
    /// </summary>
    /// <value>
    /// The level5.
    /// </value>
    [NonPersistent]
    public string Level5 => GetLevelName(this, LocationLevel.Level5);

    /// <summary>
    /// Gets the level6.
    /// </summary>
    /// <value>
    /// The level6.
    /// </value>
    [NonPersistent]
    public string Level6 => GetLevelName(this, LocationLevel.Level6);

    /// <summary>
    /// Gets the level name.
    /// </summary>
    /// <param name="electricalLocation">The electrical location.</param>
    /// <param name="locationLevel">The location level.</param>
    /// <returns></returns>
    private string GetLevelName(ElectricalLocation electricalLocation, LocationLevel locationLevel)
    {
        // Example: for a Level3 location, asking for Level1 recurses up two parents and returns
        // that ancestor's Name. Asking for Level5 returns empty, as does running off the top of
        // the chain.
        if (electricalLocation == null || electricalLocation.Level < locationLevel)
        {
            return string.Empty;
        }

        if (electricalLocation.Level != locationLevel)
        {
            return GetLevelName(electricalLocation.TopLocation, locationLevel);
        }

        return electricalLocation.Name;
    }

    /// <summary>
    /// Gets the root project.
    /// </summary>
    /// <value>
    /// The root project.
    /// </value>
    [PersistentAlias(nameof(fRootProject))]
    public Project RootProject => fRootProject;

    /// <summary>
    /// Gets the top location.
    /// </summary>
    /// <value>
    /// The top location.
    /// </value>
    [PersistentAlias(nameof(fTopLocation))]
    public ElectricalLocation TopLocation => fTopLocation;

    IElectricalLocation IElectricalLocation.TopLocation => TopLocation;

    /// <summary>
    /// Gets the sub locations.
    /// </summary>
    /// <value>
    /// The sub locations.
    /// </value>
    [Aggregated, Association("TopElectricalLocation-SubLocation")]
    public XPCollection<ElectricalLocation> SubLocations => GetCollection<ElectricalLocation>(nameof(SubLocations));

    IEnumerable<IElectricalLocation> IElectricalLocation.SubLocations => SubLocations;

    /// <summary>
    /// Gets the template electricals.
    /// </summary>
    /// <value>
    /// The template electricals.
    /// </value>
    [Aggregated, Association("ElectricalLocation-TemplateElectrical")]
    public XPCollection<TemplateElectrical> TemplateElectricals =>
        GetCollection<TemplateElectrical>(nameof(TemplateElectricals));

    IEnumerable<ITemplateElectrical> IElectricalLocation.TemplateElectricals => TemplateElectricals;

    /// <summary>
    /// Linked only when the resolved owner, the parent location or else the project, compares equal
    /// to this location.
    /// </summary>
    protected override bool IsLinkedToOwner()
    {
        return LinkAccessRules.IsOwnerOf(GetOwner(), this);
    }

    protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
    {
        // Both casts require a non-null ElectricalLocation. Base properties are copied before the
        // level and setting, then the children.
        var xx = ArgumentGuard.CastAs<ElectricalLocation>(source, false);
        var xy = ArgumentGuard.CastAs<ElectricalLocation>(copy, false);
        base.TransferFields(xx, xy, transferInfo);
        // Written to the field directly, so the copy raises no Level change notification.
        xy.fLevel = xx.Level;
        // The target shares the source's setting object rather than receiving a copy of it.
        xy.SetPluginModuleSetting(xx.PluginModuleSetting);

        CopyCopyableSubLocations(xx, xy, transferInfo);
        CopyTemplateElectrical(xx, xy, transferInfo);
    }

    private void CopyTemplateElectrical(ElectricalLocation e, ElectricalLocation x, ITransferInfo y)
    {
        foreach (var yy in e.TemplateElectricals)
        {
            // Each template electrical is copied into the target's session and attached to the
            // copy, not to the source.
            x.TemplateElectricals.Add(new TemplateElectrical(x.Session, yy, y));
        }
    }

    private void CopyCopyableSubLocations(ElectricalLocation e, ElectricalLocation x, ITransferInfo y)
    {
        foreach (var yy in e.SubLocations)
        {
            // The copying constructor copies each child's own subtree, so the whole hierarchy is
            // duplicated recursively into the target session.
            x.SubLocations.Add(new ElectricalLocation(x.Session, yy, y));
        }
    }

    protected override void OnSaving()
    {
        base.OnSaving();
        // Stores the owner's definition id at save time so it can be queried as a stored column.
        // Later owner changes show up only after the next save.
        fOwnerDefinitionId = OwnerDefinitionId;
    }

    /// <summary>
    /// Gets the owner definition identifier.
    /// </summary>
    /// <value>
    /// The owner definition identifier.
    /// </value>
    [PersistentAlias(nameof(fOwnerDefinitionId))]
    public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

    public ILinkedOwner GetOwner()
    {
        // The parent location takes precedence. The project is the owner only for a top-level
        // location.
        return TopLocation as ILinkedOwner ?? Project;
    }

    public void Remove()
    {
        // The validation message decides whether TechnicalException is thrown before PerformDelete
        // is reached.
        var x = ValidateRemove();
        if (StringChecks.IsBlank(x))
        {
            throw new TechnicalException(x);
        }

        PerformDelete();
    }

    public string ValidateRemove()
    {
        return ValidateDelete();
    }

    bool ILocationBase.IsDeleted => IsDeleted;
}
