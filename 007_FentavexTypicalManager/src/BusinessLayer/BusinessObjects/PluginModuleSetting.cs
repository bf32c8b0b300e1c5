/*
 * Holds one plugin module setting as a persisted DevExpress XPO object: a name, a module
 * permission, six begin/end tag strings, file extensions and a template file expression. It owns
 * an aggregated collection of TypicalPlugin objects through an association. Whether that
 * collection has any items decides InUse, which blocks removal. Per-property validation passes the
 * six tags, in a fixed order, to separate validators. Copy builds a new object in the same session
 * and transfers the fields into it. At construction, DefinitionId is set from GlobalId.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Represents typical plugin module setting.
	/// </summary>
	public class PluginModuleSetting : FentavexOid, IPluginModuleSetting, ICopyable
	{
		/// <summary>
		/// Returned by TypeDisp and inserted into the message given when a fixed setting is
		/// removed.
		/// </summary>
		private const string TYPE_DISPLAY_STRING = "Plugin Module Setting";
		internal const string TYPE_ID_STRING = "PLGINMDSET";

		#region fields
		/// <summary>
		/// Each private field maps to the named column, and each public property reaches its field
		/// through PersistentAlias.
		/// </summary>
		[Persistent("Name")]
		private String fName;
		[Persistent("ModulePermission")]
		private ModulePermission fModulePermission;
		[Persistent("DefinitionId")]
		private Guid fDefinitionId;
		/// <summary>
		/// In XPO, Size(-1) gives an unlimited-length column, so long expressions are not cut off.
		/// </summary>
		[Persistent("TemplateFileExpression"), Size(-1)]
		private String fTemplateFileExpression = String.Empty;
		[Persistent("CadFieldBeginTag")]
		private String fCadFieldBeginTag = String.Empty;
		[Persistent("CadFieldEndTag")]
		private String fCadFieldEndTag = String.Empty;
		[Persistent("InsertPointBeginTag")]
		private String fInsertPointBeginTag = String.Empty;
		[Persistent("InsertPointEndTag")]
		private String fInsertPointEndTag = String.Empty;
		[Persistent("FileExtensions")]
		private String fFileExtensions = String.Empty;
		[Persistent("SectionStartBeginTag")]
		private String fSectionStartBeginTag = String.Empty;
		[Persistent("SectionStartEndTag")]
		private String fSectionStartEndTag = String.Empty;

		#endregion fields

		/// <summary>
		/// Internal, so code outside this assembly cannot create the object directly; Copy() uses
		/// it.
		/// </summary>
		internal PluginModuleSetting(Session session) : base(session) { }

		#region properties

		public override String TypeDisp
		{
			get { return TYPE_DISPLAY_STRING; }
		}

		public override String TypeId
		{
			get { return TYPE_ID_STRING; }
		}

		[PersistentAlias("fName")]
		public String Name
		{
			get { return fName; }
			// SetPropertyValue stores the value and raises the property change notification.
			set { SetPropertyValue(nameof(Name), ref fName, value); }
		}

		[PersistentAlias("fModulePermission")]
		public ModulePermission ModulePermission
		{
			get { return fModulePermission; }
			// Assigns the field directly, so no change notification is raised for this property.
			internal set { fModulePermission = value; }
		}

		[PersistentAlias("fCadFieldBeginTag")]
		public String CadFieldBeginTag
		{
			get { return fCadFieldBeginTag; }
			// Trims before storing, so "  <%" is stored as "<%"; a null value throws at Trim.
			set { SetPropertyValue(nameof(CadFieldBeginTag), ref fCadFieldBeginTag, value.Trim()); }
		}

		[PersistentAlias("fCadFieldEndTag")]
		public String CadFieldEndTag
		{
			get { return fCadFieldEndTag; }
			set { SetPropertyValue(nameof(CadFieldEndTag), ref fCadFieldEndTag, value.Trim()); }
		}

		[PersistentAlias("fInsertPointBeginTag")]
		public String InsertPointBeginTag
		{
			get { return fInsertPointBeginTag; }
			set { SetPropertyValue(nameof(InsertPointBeginTag), ref fInsertPointBeginTag, value.Trim()); }
		}

		[PersistentAlias("fInsertPointEndTag")]
		public String InsertPointEndTag
		{
			get { return fInsertPointEndTag; }
			set { SetPropertyValue(nameof(InsertPointEndTag), ref fInsertPointEndTag, value.Trim()); }
		}

		[PersistentAlias("fSectionStartBeginTag")]
		public String SectionStartBeginTag
		{
			get { return fSectionStartBeginTag; }
			set { SetPropertyValue(nameof(SectionStartBeginTag), ref fSectionStartBeginTag, value.Trim()); }
		}

		[PersistentAlias("fSectionStartEndTag")]
		public String SectionStartEndTag
		{
			get { return fSectionStartEndTag; }
			set { SetPropertyValue(nameof(SectionStartEndTag), ref fSectionStartEndTag, value.Trim()); }
		}

		[PersistentAlias("fFileExtensions")]
		public String FileExtensions
		{
			get { return fFileExtensions; }
			set
			{
				if (StringChecks.IsBlank(value))
				{
					value = value.ToUpper().Trim();
				}
				// The value is upper-cased and trimmed only when StringChecks.IsBlank returns
				// true; otherwise it is stored as given.
				SetPropertyValue(nameof(FileExtensions), ref fFileExtensions, value);
			}
		}

		[PersistentAlias("fTemplateFileExpression")]
		public String TemplateFileExpression
		{
			get { return fTemplateFileExpression; }
			// Stored exactly as given, with no trimming, unlike the tag properties.
			set { SetPropertyValue(nameof(TemplateFileExpression), ref fTemplateFileExpression, value); }
		}

		public bool InUse
		{
			// True once at least one TypicalPlugin is associated; reading it loads the collection.
			get { return TypicalsPlugin.Any(); }
		}

		/// <summary>
		/// Aggregated means XPO deletes the associated plugins together with this setting.
		/// </summary>
		[Association("PluginModuleSetting-TypicalPlugin"), Aggregated]
		public XPCollection<TypicalPlugin> TypicalsPlugin => GetCollection<TypicalPlugin>(nameof(TypicalsPlugin));

		#endregion properties

		#region methods

		public override void AfterConstruction()
		{
			base.AfterConstruction();

			// Runs after base initialization, so GlobalId is available; a new setting's
			// DefinitionId equals its own GlobalId.
			DefinitionId = GlobalId;
		}

		protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo transferInfo)
		{
			// Both arguments are cast to this type before the base class transfers its own fields.
			PluginModuleSetting sourceSetting = ArgumentGuard.CastAs<PluginModuleSetting>(source, false);
			PluginModuleSetting destinationSetting = ArgumentGuard.CastAs<PluginModuleSetting>(destination, false);

			base.TransferFields(sourceSetting, destinationSetting, transferInfo);

			// Writes the backing fields directly, which skips the setters' trimming and
			// notifications; fDefinitionId and the TypicalsPlugin collection are not transferred.
			destinationSetting.fName = sourceSetting.fName;
			destinationSetting.fModulePermission = sourceSetting.fModulePermission;
			destinationSetting.fTemplateFileExpression = sourceSetting.fTemplateFileExpression;
			destinationSetting.fCadFieldBeginTag = sourceSetting.fCadFieldBeginTag;
			destinationSetting.fCadFieldEndTag = sourceSetting.fCadFieldEndTag;
			destinationSetting.fInsertPointBeginTag = sourceSetting.fInsertPointBeginTag;
			destinationSetting.fInsertPointEndTag = sourceSetting.fInsertPointEndTag;
			destinationSetting.fFileExtensions = sourceSetting.fFileExtensions;
			destinationSetting.fSectionStartBeginTag = sourceSetting.fSectionStartBeginTag;
			destinationSetting.fSectionStartEndTag = sourceSetting.fSectionStartEndTag;
		}

		public override ValidationResultDto GetValidation(string propertyName)
		{
			// Each property has its own validator; the tag validators all get the full list from
			// GetTagList, and FileExtensions passes its own value to the collision check.
			switch (propertyName)
			{
				case nameof(Name):
					return ValidationResultDto.Create(this.ValidateSourceModuleSettingNameCollision());
				case nameof(CadFieldBeginTag):
					return ValidationResultDto.Create(this.ValidateCadFieldTagFilled(GetTagList()));
				case nameof(InsertPointBeginTag):
					return ValidationResultDto.Create(this.ValidateInsertionPointTagFilled(GetTagList()));
				case nameof(SectionStartBeginTag):
					return ValidationResultDto.Create(this.ValidateSectionStartTagFilled(GetTagList()));
				case nameof(SectionStartEndTag):
					return ValidationResultDto.Create(this.ValidateSectionTagsMalformed(GetTagList()));
				case nameof(FileExtensions):
					return ValidationResultDto.Create(this.ValidateSourceModuleSettingNameCollision(FileExtensions));
				case nameof(CadFieldEndTag):
					return ValidationResultDto.Create(this.ValidateCadFieldSubsetWithFileName(GetTagList()));
				case nameof(InsertPointEndTag):
					return ValidationResultDto.Create(this.ValidateInsertionPointEndMalformed(GetTagList()));
			}

			// Properties without a case have no validation result.
			return null;
		}

		[PersistentAlias("fDefinitionId")]
		public Guid DefinitionId
		{
			get { return fDefinitionId; }
			private set { SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }
		}

		/// <summary>
		/// The setting of the given drawing tool with the given permission, as the current session holds it.
		/// </summary>
		public static IPluginModuleSetting GetSessionBased(string name, ModulePermission permission)
		{
			// Resolves the provider from the service locator on every call and returns whatever it
			// finds.
			return ServiceLocator.Get<IPluginModuleSettingsProvider>().FindModuleSetting(name, permission);
		}

		public void Remove()
		{
			String description = ValidateRemove();
			// Throws FunctionalException with the description when StringChecks.IsBlank returns
			// true for it; otherwise the object is deleted.
			if (StringChecks.IsBlank(description))
			{
				throw new FunctionalException(description);
			}

			PerformDelete();
		}

		public String ValidateRemove()
		{
			// Checks run in order and the first message found is returned: a fixed setting gets
			// the type message even if it is also in use.
			if (IsFixed)
			{
				return MessageCatalog.Lookup("Uses may not delete a {0}. Module info is not an authong module setting.", new object[] { TypeDisp });
			}

			if (InUse)
			{
				return MessageCatalog.Lookup("Uses of this module setting is detected. The module setting can not be deleted.");
			}

			return ValidateDelete();
		}

		public override String ValidateDelete()
		{
			// Always empty, so when not fixed and not in use, ValidateRemove returns an empty
			// string.
			return String.Empty;
		}

		public override string GetValidationTextOnSave()
		{
			// Only new objects are checked for name collisions on save; saved ones return empty
			// text.
			if (!IsNew)
			{
				return String.Empty;
			}

			return this.ValidateSourceModuleSettingNameCollision();
		}

		private IReadOnlyList<string> GetTagList()
		{
			// A new list on each call, in pairs (cad field, insert point, section start), each
			// pair ordered begin then end; validators receive this fixed order.
			return new List<string>() {
				CadFieldBeginTag,
				CadFieldEndTag,
				InsertPointBeginTag,
				InsertPointEndTag,
				SectionStartBeginTag,
				SectionStartEndTag,
			};
		}

		public ICopyable Copy()
		{
			// Creates the target in the same session, then fills it through Copy(destination).
			return Copy(new PluginModuleSetting(this.Session));
		}

		public ICopyable Copy(ICopyable destination)
		{
			var destinationPluginTypeSetting = ArgumentGuard.CastAs<PluginModuleSetting>(destination, false);

			// The transfer runs inside a Copy-mode TransferSession, which is disposed once the
			// fields are copied.
			using (var transferInfo = new TransferSession(ToggleState.Copy, this))
			{
				TransferFields(this, destinationPluginTypeSetting, transferInfo);
			}

			return destinationPluginTypeSetting;
		}

		public override List<string> ConfigurationProperties
		{
			// Returns a new empty list on each call, so no properties are listed here.
			get { return new List<string>(); }
		}

		public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService changeRegisterService)
		{
			// The result comes from AlwaysChanged on the given service.
			return changeRegisterService.AlwaysChanged();
		}
		#endregion

	}
}
