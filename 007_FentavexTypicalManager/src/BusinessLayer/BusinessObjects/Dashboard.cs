/*
 * Persists a dashboard record that a company standard owns, and writes its tracked properties
 * through XPO's SetPropertyValue. A dashboard flagged IsFixed acts as a built-in one: its
 * definition is generated from its Name instead of read from the stored field, its user name is
 * pinned, and removal is refused while its company standard still exists. Copy runs TransferFields
 * inside a copy TransferSession and then clears IsFixed on the result. AfterTransfer points the
 * company standard at its counterpart in the transfer and registers the dashboard in that
 * standard's collection.
 */
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
   using DevExpress.Xpo;

   using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
   using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
   using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
   using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
   using Fentavex.TypicalManager.Interface.Utils.Dto;
   using Fentavex.TypicalManager.Services;
   using Fentavex.TypicalManager.Utils.Exceptions;

   using System;
   using System.Collections.Generic;

   public sealed class Dashboard : FentavexOid, IDashboard, ICopyable, IRemovable
   {
      private const string TYPE_DISPLAY_STRING = "Dashboard";
      private const string TYPE_ID_STRING = "Dashboard";

      #region Fields
      [Persistent("CompanyStandard"), Association("CompanyStandard-Dashboard")]
      private CompanyStandard fCompanyStandard;
      [Persistent("UserName")]
      private string fUserName = string.Empty;
      [Persistent("DateModified")]
      private DateTime fDateModified;
      [Persistent("DashboardDefinition"), Size(SizeAttribute.Unlimited)]
      private string fDashboardDefinition;
      [Persistent("Enabled")]
      private bool fEnabled = true;
      [Persistent("Name")]
      private string fName;
      [Size(SizeAttribute.Unlimited), Persistent("Description")]
      private string fDescription;
      [Persistent("OnlyActiveProjectData")]
      private bool? fOnlyActiveProjectData = true;
      [Persistent("IgnoreProjectView")]
      private bool fIgnoreProjectView;
      #endregion Fields

      internal Dashboard(Session session)
         : base(session)
      {
      }

      internal Dashboard(Session session, Dashboard source, ITransferInfo transferInfo)
         : base(session, source, transferInfo)
      {
      }

      #region Properties

      public override string TypeDisp
      {
         get { return TYPE_DISPLAY_STRING; }
      }

      public override string TypeId
      {
         get { return TYPE_ID_STRING; }
      }

      [PersistentAlias(nameof(fName))]
      public string Name
      {
         get { return fName; }
         set { SetPropertyValue(nameof(Name), ref fName, value); }
      }

      [PersistentAlias(nameof(fDescription))]
      public string Description
      {
         get { return fDescription; }
         set { SetPropertyValue(nameof(Description), ref fDescription, value); }
      }

      [PersistentAlias(nameof(fDashboardDefinition))]
      public string DashboardDefinition
      {
         // For a fixed dashboard the definition is rebuilt from Name on every read and the stored
         // field is ignored, so anything assigned here stays hidden until IsFixed is cleared.
         get
         {
            if (IsFixed)
            {
               var dashboardDefinition = new ProjectPanelModel();
               return dashboardDefinition.GetFixedDashboardDefinition(Name);
            }

            return fDashboardDefinition;
         }

         internal set { SetPropertyValue(nameof(DashboardDefinition), ref fDashboardDefinition, value); }
      }

      [PersistentAlias(nameof(fEnabled))]
      public bool Enabled
      {
         get { return fEnabled; }
         set { SetPropertyValue(nameof(Enabled), ref fEnabled, value); }
      }

      [PersistentAlias(nameof(fUserName))]
      public string UserName
      {
         get { return fUserName; }
         // Assignments are dropped while IsFixed is set, which keeps a fixed dashboard's user name
         // pinned.
         internal set
         {
            if (!IsFixed)
            {
               SetPropertyValue(nameof(UserName), ref fUserName, value);
            }
         }
      }

      [PersistentAlias(nameof(fDateModified))]
      public DateTime DateModified
      {
         get { return fDateModified; }
         internal set { SetPropertyValue(nameof(DateModified), ref fDateModified, value); }
      }

      [PersistentAlias(nameof(fOnlyActiveProjectData))]
      public bool? OnlyActiveProjectData
      {
         get { return fOnlyActiveProjectData; }
         set { SetPropertyValue(nameof(OnlyActiveProjectData), ref fOnlyActiveProjectData, value); }
      }

      [PersistentAlias(nameof(fIgnoreProjectView))]
      public bool IgnoreProjectView
      {
         get { return fIgnoreProjectView; }
         set { SetPropertyValue(nameof(IgnoreProjectView), ref fIgnoreProjectView, value); }
      }
      /// <summary>
      /// Exposes the internal company standard read-only through the interface.
      /// </summary>
      ICompanyStandard IDashboard.CompanyStandard
      {
         get { return CompanyStandard; }
      }

      [PersistentAlias(nameof(fCompanyStandard))]
      internal CompanyStandard CompanyStandard
      {
         get { return fCompanyStandard; }
         set { SetPropertyValue<CompanyStandard>(nameof(CompanyStandard), ref fCompanyStandard, value); }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Copies the persisted state from source to destination after the base fields; both
      /// arguments must be Dashboards for the casts to succeed.
      /// </summary>
      protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo transferInfo)
      {
         var clonee = ArgumentGuard.CastAs<Dashboard>(source, false);
         var xClone = ArgumentGuard.CastAs<Dashboard>(destination, false);

         base.TransferFields(clonee, xClone, transferInfo);

         xClone.Name = clonee.Name;
         xClone.fDescription = clonee.fDescription;
         // Reads through the getter, so a fixed source hands over its generated definition; once
         // Copy clears IsFixed, the copy keeps that text as its own stored definition.
         xClone.fDashboardDefinition = clonee.DashboardDefinition;
         // Set before IsFixed is copied, so the setter checks the clone's earlier flag; if the
         // source is fixed, copying IsFixed below fires OnChanged, which replaces this value with
         // the pinned user name.
         xClone.UserName = clonee.UserName;
         xClone.DateModified = clonee.DateModified;
         xClone.fCompanyStandard = clonee.CompanyStandard;
         xClone.IsFixed = clonee.IsFixed;
         xClone.Enabled = clonee.Enabled;
         xClone.fOnlyActiveProjectData = clonee.OnlyActiveProjectData;
      }

      protected override void AfterTransfer(IFentavexBase item, ITransferInfo transferInfo)
      {
         base.AfterTransfer(item, transferInfo);

         // Maps the standard to its counterpart in the transfer target, then adds this dashboard
         // to that standard's Dashboards so both ends of the association agree.
         CompanyStandard = transferInfo.LookUpItem(CompanyStandard);

         CompanyStandard.Dashboards.Add(this);
      }

      /// <summary>
      /// When IsFixed turns true, the user name is written to the field directly, because the
      /// UserName setter drops assignments while IsFixed is set; turning it false leaves the user
      /// name as it is.
      /// </summary>
      protected override void OnChanged(string propertyName, object oldValue, object newValue)
      {
         base.OnChanged(propertyName, oldValue, newValue);

         if (propertyName == nameof(IsFixed))
         {
            var isImported = (bool)newValue;
            if (isImported)
            {
               fUserName = "TMTPL";
            }
         }
      }

      public ICopyable Copy()
      {
         return Copy(new Dashboard(Session));
      }

      public ICopyable Copy(ICopyable destination)
      {
         var xClone = ArgumentGuard.CastAs<Dashboard>(destination, false);

         using (var t = new TransferSession(ToggleState.Copy, this))
         {
            TransferFields(this, xClone, t);

            // Worked case: copying a fixed dashboard first copies IsFixed as true, which pins the
            // user name, and then resets it here, leaving an editable dashboard with the generated
            // definition stored.
            if (IsFixed)
            {
               xClone.IsFixed = false;
            }
         }

         return destination;
      }

      public void Remove()
      {
         var validationTextOnRemove = ValidateRemove();
         // The guard throws when the validation text is not blank, that is, when removal is blocked.
         if (StringChecks.IsBlank(validationTextOnRemove))
            throw new TechnicalException($"{nameof(Remove)}() should not been called if ValidateRemove() is <> empty{validationTextOnRemove}");

         PerformDelete();
      }

      public string ValidateRemove()
      {
         return GetRemoveValidation();
      }

      public override string ValidateDelete()
      {
         // by default no validation errors 
         return string.Empty;
      }

      /// <summary>
      /// Blocks removal only for a fixed dashboard whose company standard is set and not deleted,
      /// returning the catalogued message; every other case yields an empty string.
      /// </summary>
      public string GetRemoveValidation()
      {
         if (IsFixed)
         {
            if (CompanyStandard != null)
            {
               if (!CompanyStandard.IsDeleted)
               {
                  return MessageCatalog.Lookup("Dashboard", new object[] { TypeDisp });
               }
            }
         }
         return string.Empty;
      }

      /// <summary>
      /// Guid.Empty when no company standard is attached.
      /// </summary>
      public Guid OwnerDefinitionId => CompanyStandard?.GlobalId ?? Guid.Empty;

      public ILinkedOwner GetOwner()
      {
         return CompanyStandard;
      }

      /// <summary>
      /// Name and UserName are checked by a DashboardHolder built around this instance; any other
      /// property returns null, meaning no validation.
      /// </summary>
      public override ValidationResultDto GetValidation(string propertyName)
      {
         var helper = new DashboardHolder(this);
         switch (propertyName)
         {
            case nameof(Name):
               return helper.ValidateName();
            case nameof(UserName):
               return helper.ValidateUserName();
            default:
               return null;
         }
      }

      #endregion Methods

      /// <summary>
      /// A new empty list on each read; together with NeverChanged below, no property of a
      /// dashboard counts as a configuration change.
      /// </summary>
      public override List<string> ConfigurationProperties => new List<string>();

      public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
      {
         return service.NeverChanged();
      }
   }
}
