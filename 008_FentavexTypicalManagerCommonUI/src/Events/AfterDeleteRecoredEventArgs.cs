namespace Fentavex.TypicalManager.Common.UI.Events
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    /// <summary>
    /// Carries the records affected by a delete to handlers that run after the delete.
    /// </summary>
    public class AfterDeleteRecoredEventArgs : MultiItemsEventArg<IFentavexBase>
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AfterDeleteRecoredEventArgs"/> class.
        /// </summary>
        /// <param name="collection">data to be deleted</param>
        public AfterDeleteRecoredEventArgs(IList<IFentavexBase> collection)
            : base(collection)
        {
        }

        #endregion Constructors
    }
}
