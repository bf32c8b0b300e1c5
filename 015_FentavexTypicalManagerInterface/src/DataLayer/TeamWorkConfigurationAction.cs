namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// Describes what happens to the ProjectEquipment set linked to a whole configuration after a
    /// team work change.
    /// </summary>
    public enum TeamWorkConfigurationAction
    {
        /**
         * The entire configuration gets an empty set of ProjectEquipment
         */
        NoCalculationChange,

        /**
         * The entire configuration gets a new ProjectEquipment set (calculated)
         */
        NewCalculation,

        /**
         * The entire configuration gets an ProjectEquipment set (calculated) is invalidated (no ProjectEquipment set is linked)
         */
        InValidStateChange
    }
}
