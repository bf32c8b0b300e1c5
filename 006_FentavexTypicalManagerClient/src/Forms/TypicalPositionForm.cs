namespace Fentavex.TypicalManager.Client.Forms
{
  using System;
  using System.Windows.Forms;

  using Fentavex.TypicalManager.Client.UserControls.Base;
  using Fentavex.TypicalManager.Client.Utils;
  using Fentavex.TypicalManager.Common.UI;

  /// <summary>
  /// Position in document for typicals.
  /// </summary>
  [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(AbstractCommunicatorProvider))]
  public partial class TypicalPositionForm : BaseOKCancelForm
  {
    /// <summary>
    /// Create form.
    /// </summary>
    /// <param name="xPosition">X position in document.</param>
    /// <param name="yPosition">Y position in document.</param>
    public TypicalPositionForm(double xPosition, double yPosition)
      : base(TmForms.TypicalPositionForm)
    {
      // InitializeComponent creates the editors, so it must run before EditValue is assigned.
      this.InitializeComponent();

      // If the value is edited as text, it is parsed with the current culture when read back.
      this.textEditXPosition.EditValue = xPosition;
      this.textEditYPosition.EditValue = yPosition;
    }

    /// <summary>
    /// Y document position.
    /// </summary>
    public double YPosition => Convert.ToDouble(this.textEditYPosition.EditValue);

    /// <summary>
    /// X document position.
    /// </summary>
    public double XPosition => Convert.ToDouble(this.textEditXPosition.EditValue);

    /// <summary>
    /// OK button click.
    /// </summary>
    protected override void ButtonOKClick()
    {
      // DialogResult is set before Close so ShowDialog returns OK and the caller reads both
      // positions.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Cancel button click.
    /// </summary>
    protected override void ButtonCancelClick()
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// Focuses EditX field at form showing time.
    /// </summary>
    private void TypicalPositionForm_Shown(object sender, EventArgs e)
    {
      // Focus is set in Shown, not the constructor, because a control cannot take focus before the
      // form is visible.
      this.textEditXPosition.Focus();
    }
  }
}
