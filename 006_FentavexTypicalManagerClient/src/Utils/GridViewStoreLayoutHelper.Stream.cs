using System;
using System.Xml;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal partial class GridViewStoreLayoutHelper
    {
        /// <summary>
        /// Runs a check over the stored layout; a layout that is not readable XML counts as true (restore the
        /// defaults). The stream is left at its start for the layout restore.
        /// </summary>
        private bool HandleStreamContent(Func<bool> check)
        {
            try
            {
                return check();
            }
            catch (XmlException)
            {
                return true;
            }
            finally
            {
                CurrentStream.Position = 0;
            }
        }
    }
}
