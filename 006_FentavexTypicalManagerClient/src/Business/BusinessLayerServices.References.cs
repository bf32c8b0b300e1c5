namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The reference search of the find-references dialog.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private IReferenceService fReferenceService;

        public IReferenceService ReferenceService
        {
            get { return this.fReferenceService ?? (this.fReferenceService = ServiceLocator.Get<IReferenceService>()); }
        }
    }
}
