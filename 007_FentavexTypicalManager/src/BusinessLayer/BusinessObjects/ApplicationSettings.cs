/*
 * A persisted application setting that stores an ApplicationSettingKey enum together with a string
 * value. The Value setter calls SetPropertyValue only when the new text differs by ordinal
 * comparison. The object lists no configuration properties, and its configuration-change
 * registration is handed to NeverChanged.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ApplicationSettings : FentavexOid, IApplicationSettings
    {
        /// <summary>
        /// Identifier returned by TypeId.
        /// </summary>
        private const string TypeIdString = "SETTNGAPPL";
        private const string TypeDisplayString = "SettingsApplication";

        /// <summary>
        /// Backing field for Value, written only through SetPropertyValue.
        /// </summary>
        private string fValue;

        public ApplicationSettings(Session session) : base(session) { }

        public override string TypeDisp
        {
            get { return TypeDisplayString; }
        }

        public override string TypeId
        {
            get
            {
                return TypeIdString;
            }
        }

        [Persistent]
        public ApplicationSettingKey Key { get; set; }

        [Persistent]
        public string Value
        {
            get => fValue;
            set
            {
                // The ordinal comparison is case-sensitive, so changing "abc" to "ABC" still goes
                // on to SetPropertyValue. Assigning null when the value is already null returns at
                // once.
                if (string.Equals(fValue, value, System.StringComparison.Ordinal))
                    return;

                var change = SetPropertyValue(nameof(Value), ref fValue, value);
            }
        }

        public override List<string> ConfigurationProperties
        {
            get
            {
                // A fresh empty list on each read, so there are no configuration properties.
                return new List<string>();
            }
        }

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            return configurationChangeRegisterService.NeverChanged();
        }
    }
}
