/*
 * Fluent builder contract for a DevExpress SuperToolTip: each With call returns an ITooltipBuilder
 * so calls chain, and Build produces the tooltip.
 */
using DevExpress.Utils;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITooltipBuilder
  {
    ITooltipBuilder Default();

    SuperToolTip Build();

    ITooltipBuilder WithMaxWidth(int maxWidth);

    ITooltipBuilder WithCaption(string caption);

    ITooltipBuilder WithContent(params string[] lines);

    ITooltipBuilder WithItem(ToolTipItem item);

    ITooltipBuilder WithFooter(string footer);

    ITooltipBuilder WithSeparator();
  }
}
