using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    /// <summary>
    /// Base contract of persistent records, with change notification and validation hooks.
    /// </summary>
    public interface IFentavexBase : IEntityBase, INotifyPropertyChanged, IType
    {
        /// <summary>
        /// Wird der Wert nicht aus der Datenbank geladen, true
        /// </summary>
        bool IsNew { get; }

        /// <summary>
        /// Checks the member values of the record.
        /// </summary>
        void ValidateMembers();

        /// <summary>
        /// Null, wenn keine Fehler vorhanden sind.
        /// </summary>
        string GetValidationTextOnSave();

        /// <summary>
        /// Null, wenn keine Fehler vorhanden sind.
        /// </summary>
        string ValidateDelete();

        /// <summary>
        /// Marks the record changed for the given property name, raising change notification.
        /// </summary>
        void SetChanged(string propertyName);
    }
}
