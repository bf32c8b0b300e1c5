namespace TypicalManager.ImportExport
{
    using System;

    /// <summary>
    /// Takes a single string argument, but the constructor body does nothing with it.
    /// </summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyInfoAttribute"/> class.
        /// </summary>
        /// <param name="str"></param>
        public AssemblyInfoAttribute(string str)
        {
        }

        #endregion // Constructors
    }
}
