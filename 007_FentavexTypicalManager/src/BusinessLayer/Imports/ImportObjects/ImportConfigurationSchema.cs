namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The node kinds of an imported typical configuration (root, typical, instance, variable); each node takes its children as an array.
    /// </summary>
    public static class ImportConfigurationSchema
    {
        public interface IConfigurationRoot
        {
            void SetTypicalInstances(IConfigurationTypicalNode[] array);
        }

        public interface IConfigurationTypicalNode
        {
            void SetInstances(IConfigurationInstanceNode[] array);
        }

        public interface IConfigurationInstanceNode
        {
            void SetConfigurationVariables(IConfigurationVariableNode[] array);
        }

        public interface IConfigurationVariableNode
        {
        }
    }
}
