namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties
{
    /// <summary>
    /// The database update's progress texts by key.
    /// </summary>
    internal static class LangRes
    {
        internal static string UpdateDataBase_UpdatingDataBase => AppResources.Get(nameof(UpdateDataBase_UpdatingDataBase));
        internal static string UpdateDatabase_Step_Of_Total => AppResources.Get(nameof(UpdateDatabase_Step_Of_Total)) + " {0}/{1}";
    }
}
