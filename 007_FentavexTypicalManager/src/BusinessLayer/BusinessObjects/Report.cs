/*
 * Stores a report as a persisted object owned by a company standard: a name, description,
 * definition text, user name, modified date and an enabled flag. Every public setter goes through
 * SetPropertyValue with a property name taken from ResourceStrings, and GetValidation and
 * OnChanged match on those same resource names. Fixed reports read their definition from the
 * report service by name instead of the stored field. Copy creates a report through the service
 * and fills it via TransferFields, then clears IsFixed on the copy. Removal is checked through
 * GetRemoveBlockReason before PerformDelete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class Report : FentavexOid, IReport, ICopyable, IRemovable
    {
        private const string TYPE_DISPLAY_STRING = "Report";
        private const string TYPE_ID_STRING = "REPORT";

        #region Properties
        /// <summary>
        /// Column that links the report to its owning company standard; the association name pairs
        /// it with the report collection on that side.
        /// </summary>
        [Persistent("CompanyStandard")]
        [DevExpress.Xpo.Association("CompanyStandard-Report")]
        private CompanyStandard fCompanyStandard;

        [Persistent("DateModified")]
        private DateTime fDateModified;

        [Persistent("ReportDefinition")]
        [Size(SizeAttribute.Unlimited)]
        private string fReportDefinition;

        [Persistent("Name")]
        private string fName;

        [Persistent("Description")]
        [Size(SizeAttribute.Unlimited)]
        private string fDescription;

        /// <summary>
        /// Starts empty rather than null, so a new report has a non-null user name.
        /// </summary>
        [Persistent("UserName")]
        private string fUserName = string.Empty;

        /// <summary>
        /// New reports start enabled.
        /// </summary>
        [Persistent("Enabled")]
        private bool fEnabled = true;
        #endregion

        #region TypeIdentification
        public override string TypeDisp { get { return TYPE_DISPLAY_STRING; } }
        public override string TypeId { get { return TYPE_ID_STRING; } }
        #endregion

        public Report(Session session) : base(session) { }
        internal Report(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        #region XPO-Interfaces

        [PersistentAlias("fName")]
        public string Name
        {
            get { return fName; }
            // The property name passed here comes from resource message 1730, and GetValidation
            // compares against the same message, so the two must stay in step.
            set { SetPropertyValue(ResourceStrings.GetMessage(1730), ref fName, value); }
        }

        [PersistentAlias("fDescription")]
        public string Description
        {
            get { return fDescription; }
            set { SetPropertyValue(ResourceStrings.GetMessage(1777), ref fDescription, value); }
        }

        [PersistentAlias("fReportDefinition")]
        public string ReportDefinition
        {
            get
            {
                // A fixed report ignores the stored field and asks the report service for the
                // definition by Name, so renaming a fixed report changes which definition is
                // returned.
                if (IsFixed)
                {
                    return
                        ServiceLocator
                        .Resolve<IReportService>()
                        .GetFixedReportDefinition(Name);
                }

                return fReportDefinition;
            }
            set { SetPropertyValue(ResourceStrings.GetMessage(102747), ref fReportDefinition, value); }
        }

        [PersistentAlias("fEnabled")]
        public bool Enabled
        {
            get { return fEnabled; }
            set { SetPropertyValue(ResourceStrings.GetMessage(79995), ref fEnabled, value); }
        }

        [PersistentAlias("fUserName")]
        public string UserName
        {
            get { return fUserName; }
            set
            {
                // For a fixed report the assignment is silently dropped, so the user name keeps
                // its old value.
                if (!IsFixed)
                {
                    SetPropertyValue(ResourceStrings.GetMessage(24730), ref fUserName, value);
                }
            }
        }

        [PersistentAlias("fDateModified")]
        public DateTime DateModified
        {
            get { return fDateModified; }
            set { SetPropertyValue(ResourceStrings.GetMessage(86358), ref fDateModified, value); }
        }

        /// <summary>
        /// Explicit interface member that exposes the internal CompanyStandard to callers through
        /// IReport.
        /// </summary>
        ICompanyStandard IReport.CompanyStandard => CompanyStandard;

        [PersistentAlias("fCompanyStandard")]
        internal CompanyStandard CompanyStandard
        {
            get { return fCompanyStandard; }
            set { SetPropertyValue(ResourceStrings.GetMessage(17000), ref fCompanyStandard, value); }
        }
        #endregion

        public override string ValidateDelete() { return string.Empty; }

        public string GetRemoveBlockReason()
        {
            // A non-empty reason is returned only when the report is fixed and linked to a company
            // standard that is not deleted; a report that is not fixed, or has no owner, or has a
            // deleted owner gets an empty string.
            if (IsFixed)
            {
                if (CompanyStandard != null)
                {
                    if (!CompanyStandard.IsDeleted)
                    {
                        return MessageCatalog.Lookup(ResourceStrings.GetMessage(86495), TypeDisp);
                    }
                }
            }

            return string.Empty;
        }

        public ICopyable Copy()
        {
            // The service creates the new report for the same company standard and name, and the
            // overload below fills in the rest.
            Report destination = ServiceLocator.Resolve<IReportService>().CreateReportObject(CompanyStandard, Name);

            return Copy(destination);
        }

        public ICopyable Copy(ICopyable destination)
        {
            Report destinationReport = ArgumentGuard.CastAs<Report>(destination, false);

            ServiceLocator.Resolve<IReportService>().SetRelation(destinationReport, CompanyStandard);

            // The transfer session runs in copy mode with this report as the source for the whole
            // field transfer.
            using (TransferSession transferInfo = new TransferSession(ToggleState.Copy, this))
            {
                TransferFields(this, destinationReport, transferInfo);

                // TransferFields copied IsFixed across, so a copy of a fixed report is switched
                // back to not fixed; it then serves its own stored definition, which holds the
                // text the source resolved.
                if (IsFixed)
                {
                    destinationReport.IsFixed = false;
                }
            }

            // Returns the argument that was passed in, not a new object.
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo transferInfo)
        {
            Report sourceReport = ArgumentGuard.CastAs<Report>(source, false);
            Report destinationReport = ArgumentGuard.CastAs<Report>(destination, false);

            base.TransferFields(sourceReport, destinationReport, transferInfo);

            destinationReport.Name = sourceReport.Name;
            destinationReport.fDescription = sourceReport.fDescription;
            // Reads through the ReportDefinition getter, so for a fixed source the
            // service-resolved definition is stored in the destination field.
            destinationReport.fReportDefinition = sourceReport.ReportDefinition;
            // Goes through the UserName setter before IsFixed is copied below, so the setter's
            // IsFixed check uses the destination's earlier state.
            destinationReport.UserName = sourceReport.UserName;
            destinationReport.DateModified = sourceReport.DateModified;
            destinationReport.fCompanyStandard = sourceReport.CompanyStandard;
            destinationReport.IsFixed = sourceReport.IsFixed;
            destinationReport.fEnabled = sourceReport.fEnabled;
        }

        #region Remove
        public void Remove()
        {
            string errorText = ValidateRemove();

            if (StringChecks.IsBlank(errorText))
            {
                throw new TechnicalException(ResourceStrings.GetMessage(102780) + errorText);
            }

            PerformDelete();
        }

        /// <summary>
        /// Returns the same text as GetRemoveBlockReason.
        /// </summary>
        public string ValidateRemove()
        {
            return GetRemoveBlockReason();
        }
        #endregion

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);

            // After the base step, the company standard reference is swapped for the matching item
            // that the transfer info returns for it.
            CompanyStandard = transferInfo.LookUpItem(CompanyStandard);
        }

        /// <summary>
        /// A report with no company standard reports Guid.Empty as its owner id.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.GlobalId ?? Guid.Empty;

        public ILinkedOwner GetOwner()
        {
            return CompanyStandard;
        }

        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // When the property named by resource message 75874 changes to true, the user name
            // field is set directly to another resource message, skipping the UserName setter and
            // its IsFixed check.
            if (propertyName == ResourceStrings.GetMessage(75874))
            {
                if ((bool)newValue)
                {
                    fUserName = ResourceStrings.GetMessage(86461);
                }
            }
        }

        public override ValidationResultDto GetValidation(string propertyName)
        {
            // Checks on name and user name are handed to a ReportHolder built around this report;
            // any other property name gives null.
            ReportHolder validator = new ReportHolder(this);

            if (propertyName == ResourceStrings.GetMessage(1730))
            {
                return validator.TestName();
            }

            if (propertyName == ResourceStrings.GetMessage(24730))
            {
                return validator.TestUserName();
            }

            return null;
        }

        /// <summary>
        /// A new empty list on each access.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService changeRegisterService)
        {
            // Returns whatever the register service reports for an object that never changed.
            return changeRegisterService.NeverChanged();
        }
    }
}
