/*
 * Fluent builder contract for one DevExpress ToolTipItem, with text, image and monospaced options
 * and a final Build.
 */
using System.Drawing;
using DevExpress.Utils;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITooltipItemBuilder
  {
    ITooltipItemBuilder Default();

    ToolTipItem Build();

    ITooltipItemBuilder AsMonospaced();

    ITooltipItemBuilder WithText(string text);

    ITooltipItemBuilder WithImage(Bitmap image);
  }
}
