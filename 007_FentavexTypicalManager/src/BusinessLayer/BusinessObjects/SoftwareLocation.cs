/*
 * Models a node in a tree of software locations that is persisted through XPO, where each node has
 * a level, an optional parent (TopLocation), child locations and ordered template software
 * entries. The project is resolved by walking up the parents to the root node, and the root node's
 * RootProject is used. The owner for linking is the parent node, or that project when there is no
 * parent. Copying runs TransferFields: the base fields first, then the level and plugin setting,
 * then the subclass's InternalCopy, then copies of the templates. The owner's definition id is
 * computed on demand and stored in a field during saving.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System.Collections.Generic;
using Fentavex.TypicalManager.Services;
using System.Linq;
using System;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class SoftwareLocation : LocationBase, ISoftwareLocation, ILinked
    {
        public const string TYPE_DISPLAY_STRING = "Software Location";
        internal const string TYPE_ID_STRING = "SFTWRLOC";

        protected SoftwareLocation(Session session) : base(session) { }

        protected SoftwareLocation(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [Persistent(nameof(Type))]
        private LocationLevel fType;

        [PersistentAlias(nameof(fType))]
        public LocationLevel Level { get => fType; }

        /// <summary>
        /// Returns early when the level is unchanged, so setting the same value raises no change
        /// notification.
        /// </summary>
        internal void SetLocationLevel(LocationLevel level)
        {
            if (fType == level) return;
            fType = level;
            OnChanged(nameof(Level));
        }

        #region ISoftwareLocation.PluginModuleSetting
        IPluginModuleSetting ISoftwareLocation.PluginModuleSetting => PluginModuleSetting;
        #endregion

        [Persistent(nameof(PluginModuleSetting))]
        private PluginModuleSetting fPluginModuleSetting;

        [PersistentAlias(nameof(fPluginModuleSetting))]
        public PluginModuleSetting PluginModuleSetting => fPluginModuleSetting;

        public void SetPluginModuleSetting(IPluginModuleSetting pluginModuleSetting)
        {
            // A null argument is ignored, so this method cannot clear the setting. A new value is
            // stored only when its GlobalId differs from the current one, so another instance with
            // the same id does not replace it. The argument is cast to the concrete
            // PluginModuleSetting class, so other IPluginModuleSetting implementations throw
            // InvalidCastException.
            if (pluginModuleSetting == null) return;
            if (fPluginModuleSetting?.GlobalId != pluginModuleSetting.GlobalId)
                SetPropertyValue(nameof(PluginModuleSetting), ref fPluginModuleSetting, (PluginModuleSetting)pluginModuleSetting);
        }

        [Persistent(nameof(Project))]
        public Project Project => ResolveProject();

        #region ISoftwareLocation.Project
        IProject ISoftwareLocation.Project => Project;
        #endregion

        /// <summary>
        /// Recurses up the parent chain and returns the RootProject of the topmost location. For
        /// example, a Location03 node under a Location02 node under a parentless Location01 node
        /// yields the Location01 node's RootProject.
        /// </summary>
        protected override Project ResolveProject()
        {
            if (TopLocation != null)
                return TopLocation.ResolveProject();
            return RootProject;
        }

        #region ISoftwareLocation.Level1 - Level10
        [NonPersistent]
        public string Level1 => GetLevel(this, LocationLevel.Location01);
        [NonPersistent]
        public string Level2 => GetLevel(this, LocationLevel.Location02);
        [NonPersistent]
        public string Level3 => GetLevel(this, LocationLevel.Location03);
        [NonPersistent]
        public string Level4 => GetLevel(this, LocationLevel.Location04);
        [NonPersistent]
        public string Level5 => GetLevel(this, LocationLevel.Location05);
        [NonPersistent]
        public string Level6 => GetLevel(this, LocationLevel.Location06);
        [NonPersistent]
        public string Level7 => GetLevel(this, LocationLevel.Location07);
        [NonPersistent]
        public string Level8 => GetLevel(this, LocationLevel.Location08);
        [NonPersistent]
        public string Level9 => GetLevel(this, LocationLevel.Location09);
        [NonPersistent]
        public string Level10 => GetLevel(this, LocationLevel.Location10);
        #endregion

        #region ISoftwareLocation.Level1Description - Level10Description
        [NonPersistent]
        public string Level1Description => GetLevelDescription(this, LocationLevel.Location01);
        [NonPersistent]
        public string Level2Description => GetLevelDescription(this, LocationLevel.Location02);
        [NonPersistent]
        public string Level3Description => GetLevelDescription(this, LocationLevel.Location03);
        [NonPersistent]
        public string Level4Description => GetLevelDescription(this, LocationLevel.Location04);
        [NonPersistent]
        public string Level5Description => GetLevelDescription(this, LocationLevel.Location05);
        [NonPersistent]
        public string Level6Description => GetLevelDescription(this, LocationLevel.Location06);
        [NonPersistent]
        public string Level7Description => GetLevelDescription(this, LocationLevel.Location07);
        [NonPersistent]
        public string Level8Description => GetLevelDescription(this, LocationLevel.Location08);
        [NonPersistent]
        public string Level9Description => GetLevelDescription(this, LocationLevel.Location09);
        [NonPersistent]
        public string Level10Description => GetLevelDescription(this, LocationLevel.Location10);
        #endregion

        /// <summary>
        /// Walks up from the given location to the ancestor whose level equals the requested one
        /// and returns its Name. The comparison uses the enum's numeric order. Example: a node
        /// named "C" at Location03, whose parent "B" is at Location02, gives "B" for Location02. It
        /// gives string.Empty for Location05, because Location03 is below Location05, and it also
        /// gives string.Empty if the chain ends before a match.
        /// </summary>
        private string GetLevel(SoftwareLocation location, LocationLevel level)
        {
            if (location == null || location.Level < level) return string.Empty;
            return location.Level == level ? location.Name : GetLevel(location.TopLocation, level);
        }

        /// <summary>
        /// Follows the same walk as GetLevel but returns the matching ancestor's Description.
        /// </summary>
        private string GetLevelDescription(SoftwareLocation location, LocationLevel level)
        {
            if (location == null || location.Level < level) return string.Empty;
            return location.Level == level ? location.Description : GetLevelDescription(location.TopLocation, level);
        }

        [Association("Project-SoftwareLocation")]
        [Persistent(nameof(RootProject))]
        private Project fRootProject;

        /// <summary>
        /// both root software location and location has Project link
        /// if one creates by copy from another then TopRoject is changed but ProjectR is the same!
        /// hence a need for a special call SetProject in ImportAsLocation method in import workers 
        /// </summary>
        [PersistentAlias(nameof(fRootProject))]
        public Project RootProject => fRootProject;

        /// <summary>
        /// Parent side of the tree association. It is null for a top-level location, and in that
        /// case ResolveProject and GetOwner fall back to RootProject and Project.
        /// </summary>
        [Persistent(nameof(TopLocation))]
        [Association("TopSoftwareLocation-SubLocation")]
        private SoftwareLocation fTopLocation;

        [PersistentAlias(nameof(fTopLocation))]
        public SoftwareLocation TopLocation => fTopLocation;

        #region ISoftwareLocation.TopLocation
        ISoftwareLocation ISoftwareLocation.TopLocation => TopLocation;
        #endregion

        /// <summary>
        /// Aggregated children, so XPO treats the sub-locations as owned by this location.
        /// </summary>
        [Association("TopSoftwareLocation-SubLocation")]
        [Aggregated]
        public XPCollection<SoftwareLocation> SubLocations
        {
            get => GetCollection<SoftwareLocation>(nameof(SubLocations));
        }

        #region ISoftwareLocation.SubLocations
        IEnumerable<ISoftwareLocation> ISoftwareLocation.SubLocations => SubLocations;
        #endregion

        [Association("SoftwareLocation-TemplateSoftware")]
        [Aggregated]
        public XPCollection<TemplateSoftware> TemplateSoftwares
        {
            get => GetCollection<TemplateSoftware>(nameof(TemplateSoftwares));
        }

        #region ISoftwareLocation.TemplateSoftwares
        IEnumerable<ITemplateSoftware> ISoftwareLocation.TemplateSoftwares => TemplateSoftwares;
        #endregion

        /// <summary>
        /// Order matters here: the base fields come first, then the level is copied straight into
        /// the field, which raises no change notification, and then the plugin setting. The
        /// subclass's InternalCopy runs before the template copies are added. Both arguments must
        /// cast to SoftwareLocation.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferInfo)
        {
            var sourceSL = ArgumentGuard.CastAs<SoftwareLocation>(source, false);
            var targetSL = ArgumentGuard.CastAs<SoftwareLocation>(target, false);
            base.TransferFields(sourceSL, targetSL, transferInfo);
            targetSL.fType = sourceSL.fType;
            targetSL.SetPluginModuleSetting(sourceSL.PluginModuleSetting);
            InternalCopy(sourceSL, targetSL, transferInfo);
            CreateTemplateSoftwareCopies(transferInfo, sourceSL, targetSL);
        }

        /// <summary>
        /// Each template of the source is copied through TemplateSoftwareTransfer.CreateCopy, using
        /// the source's session, and the copy is appended to the target. Entries already in the
        /// target stay in place.
        /// </summary>
        private static void CreateTemplateSoftwareCopies(ITransferInfo ti, SoftwareLocation source, SoftwareLocation target)
        {
            foreach (var ts in source.TemplateSoftwares)
                target.TemplateSoftwares.Add(TemplateSoftwareTransfer.CreateCopy(source.Session, ts, ti));
        }

        protected abstract void InternalCopy(SoftwareLocation source, SoftwareLocation target, ITransferInfo ti);

        /// <summary>
        /// OwnerDefinitionId is computed and not stored, so its current value is copied into the
        /// persistent field each time the object is saved.
        /// </summary>
        protected override void OnSaving()
        {
            base.OnSaving();
            fOwnerDefinitionId = OwnerDefinitionId;
        }

        [Persistent(nameof(OwnerDefinitionId))]
        private Guid fOwnerDefinitionId;

        /// <summary>
        /// Gives Guid.Empty when there is no owner. GetOwner is called twice, so the value reflects
        /// the parent or project at the time of reading.
        /// </summary>
        [NonPersistent]
        public Guid OwnerDefinitionId => GetOwner() == null ? Guid.Empty : GetOwner().DefinitionId;

        /// <summary>
        /// A sub-location is owned by its parent location. A top-level location is owned by its
        /// resolved Project.
        /// </summary>
        public virtual ILinkedOwner GetOwner()
        {
            return TopLocation != null ? (ILinkedOwner)TopLocation : Project;
        }

        public void Remove()
        {
            var message = ValidateRemove();
            if (StringChecks.IsBlank(message)) throw new TechnicalException(message);
            PerformDelete();
        }

        public string ValidateRemove() => string.Empty;

        /// <summary>
        /// Returns a new list ordered by SequenceNumber. OrderBy is stable, so entries with equal
        /// numbers keep their order from the collection.
        /// </summary>
        public IList<ITemplateSoftware> GetSortedSelectedTemplateList()
        {
            return TemplateSoftwares.OrderBy(ts => ts.SequenceNumber).ToList<ITemplateSoftware>();
        }

        /// <summary>
        /// Delegates the ownership check to LinkAccessRules, passing the owner chosen by GetOwner.
        /// </summary>
        protected override bool IsLinkedToOwner()
        {
            return LinkAccessRules.IsOwnerOf(GetOwner(), this);
        }

        #region ISoftwareLocation implementation
        bool ILocationBase.IsDeleted => IsDeleted;
        #endregion
    }
}
