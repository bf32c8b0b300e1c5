/*
 * Column button extender contract that adds a button click event.
 */
#region

using System;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton
{
  public interface ITreeListColumnConfigStatusExtender: ITreeListColumnButtonBaseExtender
  {
    event EventHandler OnButtonClick;
  }
}
