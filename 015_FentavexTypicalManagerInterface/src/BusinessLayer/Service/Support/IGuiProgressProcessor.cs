/*
 * Reports progress from inside a long action. One SetAction method picks percentage steps, a
 * single step or a counted number of steps, and SetCurrentStep moves progress on, with an optional
 * sub-name. IsCancelled lets the worker check for a cancel request.
 */
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support
{
    
    public interface IGuiProgressProcessor
    {
        bool IsCancelled { get; }
        void SetActionInPercentageSteps(WaitAction actionName);
        void SetCurrentStep(int currentStep, string subName = null);
        void SetActionInSingleStep(WaitAction actionName);
        void SetActionInNumbersSteps(WaitAction actionName, int totalSteps);
        void HideCancel();
    }
}
