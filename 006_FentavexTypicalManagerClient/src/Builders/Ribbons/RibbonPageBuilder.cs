/*
 * Fluent builder for one DevExpress RibbonPage. The caption sets the page text and a name derived
 * from it, groups are appended in call order, and Build returns the same page object each time.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Builders.Ribbons
{
    internal sealed class RibbonPageBuilder : IRibbonPageBuilder
    {
        private readonly RibbonPage fRibbonPage = new RibbonPage();

        public RibbonPageBuilder()
        {
        }

        IRibbonPageBuilder IRibbonPageBuilder.Default()
        {
            return new RibbonPageBuilder();
        }

        RibbonPage IRibbonPageBuilder.Build()
        {
            return fRibbonPage;
        }

        IRibbonPageBuilder IRibbonPageBuilder.WithCaption([NotNull] string caption)
        {
            caption = caption ?? throw new ArgumentNullException(nameof(caption));
            // Example: caption "Home" gives the Name RibbonPageHome.
            fRibbonPage.Name = "RibbonPage" + caption;
            fRibbonPage.Text = caption;
            return this;
        }

        IRibbonPageBuilder IRibbonPageBuilder.WithGroup(RibbonPageGroup pageGroup)
        {
            // Groups are added in the order WithGroup is called, and that is their order on the
            // page.
            fRibbonPage.Groups.Add(pageGroup);
            return this;
        }
    }
}
