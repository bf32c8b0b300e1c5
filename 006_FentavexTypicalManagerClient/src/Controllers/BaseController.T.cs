/*
 * Adds the typed layer that concrete controllers derive from. The typed overloads' defaults allow
 * every delete with a confirmation question and allow every copy. They refuse every drop, do
 * nothing on add or row change, and copy through the entity's own Copy. Single objects are
 * converted with direct casts, so an argument of another type throws InvalidCastException, while
 * null still reaches the typed overload.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Typed layer. Each sealed override turns the IFentavexBase arguments into TEntity and forwards
    /// them to a virtual TEntity overload, which subclasses override instead.
    /// </summary>
    public abstract class BaseController<TEntity> : BaseController where TEntity : FentavexBase, IFentavexBase, ICopyable
	{
		/// <summary>
		/// Without a view argument the controller opens in list view.
		/// </summary>
		protected BaseController() : base(GuiView.List)
		{ }

		protected BaseController(GuiView view) : base(view)
		{}

		/// <summary>
		/// Sealed, like the other bridges here, so a subclass can only override the TEntity
		/// overload and the conversion always runs first.
		/// </summary>
		sealed protected override bool BeforeDelete(List<IFentavexBase> entities, object sourceRow)
		{
			return BeforeDelete(entities.ToTEntities<TEntity>(), sourceRow);
		}

		public virtual bool BeforeDelete(List<TEntity> entities, object sourceRow)
		{
			// By default nothing blocks a delete.
			return true;
		}
		sealed public override void DoCopy(IFentavexBase source, IFentavexBase destination)
		{
			DoCopy((TEntity)source, (TEntity)destination);
		}

		public virtual void DoCopy(TEntity source, TEntity destination)
		{ 
			// A null source does nothing; otherwise the work is handed to the entity's Copy with
			// destination as the argument.
			source?.Copy(destination);
		}
		sealed public override void DoOnChanged(GridView gridView, IFentavexBase entity)
		{
			DoOnChanged(gridView, (TEntity)entity);
		}

		/// <summary>
		/// The focused-row hook does nothing unless overridden.
		/// </summary>
		public virtual void DoOnChanged(GridView gridView, TEntity entity)
		{ }
		sealed public override void DoAddBase(IFentavexBase fentavexObject)
		{ 
			DoAddBase((TEntity)fentavexObject);
		}

		public virtual void DoAddBase(TEntity entity)
		{ }

		sealed public override void DoAddSequenceBase(IFentavexBase fentavexObject, int sequenceTargetNumber)
		{ 
			// The sequence number is passed through unchanged; only the object is cast.
			DoAddSequenceBase((TEntity)fentavexObject, sequenceTargetNumber); 
		}


		public virtual void DoAddSequenceBase(TEntity entity, int sequenceTargetNumber)
		{ }

		sealed public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
		{
			// Only the sources list is converted; the target is cast, so a target of another
			// entity type throws here before any override runs.
			return DoAcceptsObjects(sender, e.XpoSources.ToTEntities<TEntity>(), (TEntity)e.Target);
		}

		public virtual bool DoAcceptsObjects(object sender, List<TEntity> entities, TEntity target)
		{
			// By default no drop is accepted.
			return false;
		}
		sealed public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
		{
			return DoAllowDelete(entities.ToTEntities<TEntity>(), out showDeleteQuestion);
		}

		public virtual bool DoAllowDelete(List<TEntity> entities, out bool showDeleteQuestion)
		{
			// The default allows the delete and asks for the delete question to be shown.
			showDeleteQuestion = true;
			return true;
		}

		sealed protected override bool DoAllowCopy(IFentavexBase entity)
		{
			return DoAllowCopy((TEntity)entity);
		}

		/// <summary>
		/// Every entity may be copied unless overridden.
		/// </summary>
		public virtual bool DoAllowCopy(TEntity entity)
		{
			return true;
		}
	}
}
