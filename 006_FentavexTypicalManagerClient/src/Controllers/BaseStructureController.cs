/*
 * Gives product structure controllers a guard for replacing a product in a tree cell. It lets
 * non-product values pass and cancels when the linker rejects the pair or the definition is
 * unchanged. It asks before any real replacement. Only a confirmed replacement of an existing
 * product reaches ChangeProductInProductDetails.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Captions = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	public class BaseStructureController<TStructureBase> : BaseController<TStructureBase> where TStructureBase : ProductStructureBase
	{
		public BaseStructureController() : base()
		{ }

		public BaseStructureController(Common.UI.GuiSupport.GuiView guiView) : base(guiView)
		{ }

		protected void BeforeSetProductCellValue(BeforeTreeSetCellValueEventArgs e)
		{ 
			// A new value that is not a product passes with no checks.
			if (!(e.NewValue is IProduct hostProduct))
			{ 
				return;
			} 
			// Only project product nodes are checked by the linker; a rejection cancels and shows
			// the linker's message.
			if (e.FentavexNode is ProjectProduct projectProduct && !BusinessServices.Linker.Accepts(projectProduct, hostProduct)) 
			{
				e.Cancel = true;
				FormDialog.ShowErrorDialog(BusinessServices.Linker.FailMessage);
				return;
			}
			if (e.OldValue is IProduct oldProduct)
			{
				// Same definition means no real change, so the edit is cancelled without asking.
				if (hostProduct.DefinitionId == oldProduct.DefinitionId)
				{
					e.Cancel = true;
					return;
				}
				// The question shows the old and new ids; any answer other than OK cancels the
				// edit.
				if (FormDialog.ShowWarningCancelableDialog(string.Format(Captions.Question_SureToChangeProduct, oldProduct.Id, hostProduct.Id)) != DialogResult.OK)
					e.Cancel = true;
			}
			else
			{
				// An empty cell gets its first product without a prompt and without the details
				// update.
				return;
			}

			if (!e.Cancel)
			{ 
				// Runs only after a confirmed replacement and passes null, not the node.
				ChangeProductInProductDetails(null);
			}
		}

		protected virtual void ChangeProductInProductDetails(IProductStructureBase productStructureBase)
		{
			// The base throws, so a subclass using BeforeSetProductCellValue must override this or
			// a confirmed replacement throws NotSupportedException.
			throw new NotSupportedException();
		}
	}
}
