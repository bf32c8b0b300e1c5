using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    internal partial class CommitChangesRegistrar
    {
        /// <summary>
        /// A change of a configuration property makes the project's configuration calculation out of date.
        /// </summary>
        private void CommitChanges()
        {
            serviceContainer.TeamWork.ResetCalculation();
        }
    }

    internal sealed partial class ConfigurationChangeRegistrar
    {
        public bool AlwaysChanged() => true;

        public bool NeverChanged() => false;

        public bool WhenNew(IFentavexBase changedObject) => changedObject.IsNew;

        public bool WhenChanged(IFentavexBase changedObject) => changedObject is FentavexBase entity && entity.IsChanged;

        public bool WhenChangedOrDeleted(IFentavexBase changedObject) => WhenChanged(changedObject) || changedObject is FentavexBase { IsDeleted: true };

        /// <summary>
        /// A new or deleted object counts, or a change of one of its configuration properties.
        /// </summary>
        public bool HasChangedSignificantly(IFentavexBase changedObject)
        {
            if (changedObject is not FentavexBase entity)
                return false;
            if (entity.IsNew || entity.IsDeleted)
                return true;
            var configurationProperties = entity.ConfigurationProperties;
            return entity.ChangedMembers.Any(member => configurationProperties.Contains(member.Name));
        }

        public bool IsConfigurationDependentOnAttribute(object instanceAttribute)
            => instanceAttribute is IFentavexBase attribute && HasChangedSignificantly(attribute);
    }

    internal static class ConfigurationChangeExtensions
    {
        /// <summary>
        /// True when the rules count the object's changes as a configuration change.
        /// </summary>
        internal static bool IsChangedMembersAvailable(this FentavexBase entity, IConfigurationChangeRegisterService registrar)
        {
            return registrar.HasChangedSignificantly(entity);
        }
    }
}
