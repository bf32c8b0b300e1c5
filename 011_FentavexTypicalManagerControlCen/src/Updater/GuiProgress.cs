/*
 * Builds progress text for a database update and passes it to OnChange subscribers. SetTotalSteps
 * resets the counter; each later StepUpdate increments it, formats a step-of-total line and hands
 * it to Update. Update writes the localized heading with DatabaseName on the same line, then the
 * message.
 */
using System.Text;
using Lang = Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties.LangRes;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;

public class GuiProgress
{
    public event DatabaseProgressEventHandler OnChange;

    int fCurrentStep;
    int fTotalSteps;

    public string DatabaseName { get; set; }

    internal void Update(string message, string updateDetail = null)
    {
        // With no subscriber nothing is built. A null detail skips both the blank separator line
        // and the detail.
        if (OnChange != null)
        {
            var text = new StringBuilder(Lang.UpdateDataBase_UpdatingDataBase);
            text.AppendLine(DatabaseName);
            text.AppendLine(message);
            if (updateDetail != null)
            {
                text.AppendLine(string.Empty);
                text.AppendLine(updateDetail);
            }

            OnChange.Invoke(text.ToString());
        }
    }

    internal void SetTotalSteps(int totalSteps)
    {
        fCurrentStep = 0;
        fTotalSteps = totalSteps;
    }

    internal void StepUpdate(string updateDetail)
    {
        fCurrentStep++;
        var msg = string.Format(Lang.UpdateDatabase_Step_Of_Total, fCurrentStep, fTotalSteps);
        Update(msg, updateDetail);
    }
}
