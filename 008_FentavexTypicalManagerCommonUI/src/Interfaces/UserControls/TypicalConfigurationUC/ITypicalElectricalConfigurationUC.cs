/*
 * Contract for a panel that edits how a typical is placed: X and Y offsets, width, height,
 * placement direction, whether position changes are allowed, and a stamp flag. Each value has a
 * Set method that fills it in, a Changed event, and a read-only property typed as object. Paired
 * Editable and Fixed methods unlock or lock each group of inputs. The edit position button has its
 * own methods for visibility and enabled state.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC
{
    using System;
    using System.ComponentModel;
    using CommonUI = TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

    public interface ITypicalElectricalConfigurationUC : IBaseUC, IDisposable, ISynchronizeInvoke
    {
        #region Events
        event EventHandler OffSetXChanged;
        event EventHandler OffSetYChanged;
        event EventHandler WidthChanged;
        event EventHandler HeightChanged;
        event EventHandler DirectionChanged;
        event EventHandler AllowPositionChangesChanged;
        event EventHandler StampChanged;
        event EventHandler ButtonEditClicked;
        /// <summary>
        /// These DevExpress Changing events fire before the new direction or flag is committed, so
        /// a handler can cancel the change through the event args.
        /// </summary>
        event DevExpress.XtraEditors.Controls.ChangingEventHandler DirectionChanging;
        event DevExpress.XtraEditors.Controls.ChangingEventHandler AllowPositionChangesChanging;
        #endregion Events

        #region Properties

        object OffSetX { get; }

        object OffSetY { get; }

        object Width { get; }

        object Height { get; }

        object Direction { get; }

        object AllowPositionChanges { get; }

        object IsStamp { get; }

        #endregion Properties

        #region Methods

        void SetTypicalName(string typicalName); 
        void SetOffSetX(double x);
        void SetOffSetY(double y);
        void SetWidth(double width);
        void SetHeight(double height);
        void SetPlacementDirection(Direction direction);
        void SetAllowPositionChanges(bool arePositionChangesAllowed);
        void SetStamp(bool isStamp);

        void SetOffSetsEditable();
        void SetOffSetsFixed();
        void SetDimensionsEditable();
        void SetDimensionsFixed();
        void SetDirectionEditable();
        void SetDirectionFixed();
        void SetAllowedPositionChangesEditable();
        void SetAllowPositionChangesFixed();
        void SetStampEditable();
        void SetStampFixed();

        void SetEditPositionButtonVisible();
        void SetEditPositionButtonEnabled();
        void SetEditPositionButtonDisabled();
        #endregion Methods
    }
}
