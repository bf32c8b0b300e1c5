/*
 * Binds data through a grid control that normalises the assigned data source and registers an
 * extra view type. Each value passed to DataSource goes through GetCorrectDataSource, which may
 * raise the nesting depth of an entity collection or wrap a generic enumerable in an
 * EntityCollection. If the result is a list and OnDataSourceSet has subscribers, the list is
 * passed to them and the collection left in the event arguments is what gets bound.
 * FentavexGridInfoRegistrator lets the grid build FentavexGridView, its view info and its handler
 * by the name "FentavexGridView".
 */
using System;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Components.GridControl
{
    public partial class FentavexGridControl : DevExpress.XtraGrid.GridControl
    {
        public FentavexGridControl()
        {
        }

        /// <summary>
        /// Adds FentavexGridView to the base views so a view can be created by that name.
        /// </summary>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new FentavexGridInfoRegistrator());
        }

        /// <summary>
        /// Property nesting depth handed to data sources on assignment; set it before DataSource so
        /// the value is applied.
        /// </summary>
        internal int DataSourcePropertyDepth { get; set; }
        public override object DataSource
        {
            get => base.DataSource;
            set
            {
                object result = GetCorrectDataSource(value);
                // Without subscribers, or when the normalised value is not an IList, the value is
                // bound directly.
                if (OnDataSourceSet != null && result is System.Collections.IList list)
                {
                    DataSetEventArgs datasetArgs = new DataSetEventArgs(list);
                    OnDataSourceSet.Invoke(this, datasetArgs);

                    // Binds whatever datasetArgs.Collection holds after the handlers ran, not
                    // necessarily the list passed in.
                    base.DataSource = datasetArgs.Collection;
                }
                else
                {
                    base.DataSource = result;
                }
            }
        }

        private object GetCorrectDataSource(object value)
        {
            switch(value)
            {
                // Checked first so an entity collection is never wrapped a second time by the
                // IEnumerable case below.
                case Client.Interfaces.IEntityCollection collection:
                    {
                        // Depth is only ever raised: a collection at depth 1 with
                        // DataSourcePropertyDepth 3 becomes 3, while one at depth 5 stays 5.
                        if (collection.PropertyNestingDepth < DataSourcePropertyDepth)
                        {
                            collection.PropertyNestingDepth = DataSourcePropertyDepth;
                        }

                        return value;
                    }
                // Typed lists already describe their own properties and are bound unchanged.
                case System.ComponentModel.ITypedList typedList:
                    {

                        return value;
                    }
                case System.Collections.IEnumerable enumerable:
                {
                    Type valueType = value.GetType();
                    // Takes the element type from the first implemented IEnumerable<T> interface,
                    // or null when there is none.
                    Type typeArgument = valueType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>))?.GetGenericArguments()[0];
                    // A generic enumerable is wrapped using its element type, so a
                    // List<Customer> becomes EntityCollection<Customer> with the current depth.
                    // Non-generic enumerables are bound unchanged.
                    if (valueType.IsGenericType && typeArgument != null)
                    {
                        // The IsGenericType check on the value's own type means a Customer[]
                        // array, or a string, is not generic and falls through unchanged.
                        return Activator.CreateInstance(typeof(Client.Utils.EntityCollection<>)
                            .MakeGenericType(typeArgument), enumerable, DataSourcePropertyDepth); 
                    }

                    return value;
                }
                default:
                {
                    return value;
                }
            }
            
        }

        public bool LockCustomSynchronize { get; set; }
    }

    public class FentavexGridInfoRegistrator : GridInfoRegistrator
    {
        public FentavexGridInfoRegistrator()
        {
        }

        /// <summary>
        /// This name is the key that lets the grid find this registrator when a FentavexGridView is
        /// requested.
        /// </summary>
        public override string ViewName => "FentavexGridView";
        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            return new FentavexGridView(grid);
        }
        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The view is passed with an as cast, so it arrives as null when the view is not a
            // FentavexGridView.
            return new FentavexGridViewInfo(view as FentavexGridView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new FentavexGridHandler(view as GridView);
        }
    }
}
