namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// State shared by the link rules: the reason of the last refusal and the guard against re-entry
    /// while derived links are processed.
    /// </summary>
    internal abstract class LinkRuleBase
    {
        public string FailureMessage { get; protected set; }

        public bool IsFailure => !string.IsNullOrEmpty(FailureMessage);

        protected bool IsProcessingDerived { get; set; }

        protected void ResetFailureMessage()
        {
            FailureMessage = null;
        }

        protected void VerifyState() => ResetFailureMessage();
    }
}
