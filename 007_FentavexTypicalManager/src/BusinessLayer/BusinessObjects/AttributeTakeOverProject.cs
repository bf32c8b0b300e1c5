using DevExpress.Xpo;

using JetBrains.Annotations;

using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute.Definition;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

using Ninject;

using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Shares the parent table; TypeId "ATTRIBPROJ" tells its rows apart.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public class AttributeTakeOverProject : AttributeTakeOver, IAttributeTakeOverProject
    {
        internal const string TYPE_ID_STRING = "ATTRIBPROJ";
        private const string TYPE_DISPLAY_STRING = "Project setting attribute";

        #region Properties

        public override string TypeDisp => "Project setting attribute";

        public override string TypeId => "ATTRIBPROJ";

        #endregion

        #region Constructors

        internal AttributeTakeOverProject([NotNull] Session e) : base(e) { }

        internal AttributeTakeOverProject([NotNull] Session e, [NotNull] AttributeTakeOverProject x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Methods

        protected internal override string ComputeTypeAsString()
        {
            return ((IAttributeTakeOverProject)this).DisplayForTakeoverAttributeName()
                 + this.DisplayForTakeoverAttributeSuffix();
        }

        /// <summary>
        /// Null when no project attribute matches AttributeDefinitionId in this session and root
        /// library.
        /// </summary>
        [NonPersistent]
        [CanBeNull]
        public AttributeBase ProjectAttribute
            => AttributeCopier.FindProjectAttribute(AttributeDefinitionId, Session, RootLibraryId);

        [NonPersistent]
        [CanBeNull]
        IAttributeBase IAttributeTakeOverProject.ProjectAttribute => ProjectAttribute;

        /// <summary>
        /// Null or same-definition input is ignored; otherwise a project definition is required
        /// before the id is taken over.
        /// </summary>
        internal void ApplyProjectAttribute([CanBeNull] AttributeBase attribute)
        {
            if (attribute is null) { return; }

            if (attribute.DefinitionId == AttributeDefinitionId) { return; }

            // Thrown before assigning, so the reference is unchanged on failure.
            if (attribute.ProjectDefinition is null)
            {
                throw new TechnicalException(
                    MessageCatalog.Lookup("OnPropertyMustNotBeNull", "Project definition"));
            }

            AttributeDefinitionId = attribute.DefinitionId;
        }

        /// <summary>
        /// TakeOverName has its own check; all other properties use the base validation.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            if (propertyName == "TakeOverName")
            {
                return ValidationResultDto.Create(this.GetTakeOverNameValidationText());
            }

            return base.GetValidation(propertyName);
        }

        [NotNull]
        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverProject(Session));
        }

        /// <summary>
        /// Definition ids are remapped only when copying; base transfer runs first.
        /// </summary>
        protected override void ResolveReferences([NotNull] IFentavexBase target, [NotNull] ITransferInfo info)
        {
            base.ResolveReferences(target, info);

            if (!info.IsCopying) { return; }

            var x = info.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (x is not null) { AttributeDefinitionId = x.DefinitionId; }
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // The service is resolved before the owner check, even when a module supplies the
            // project.
            var projectService = ServiceLocator.GetService<IProjectService>();

            // A module owner's focused project wins; other owners or a module without focus fall
            // back to the session's active project.
            var module = owner as ModuleBase;

            IProject activeProject = module is not null
                                         ? module.FocusedProject()
                                         : null;

            activeProject = activeProject is null
                                ? projectService.GetActiveProjectInSession(Session)
                                : activeProject;

            // With neither project found the value is an empty string.
            return activeProject?.DisplayForTakeoverAttributeValue(this) ?? string.Empty;
        }

        #endregion
    }
}
