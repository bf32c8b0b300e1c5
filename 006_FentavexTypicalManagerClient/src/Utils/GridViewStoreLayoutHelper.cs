/*
 * Restores saved grid layouts from XML streams, upgrades layouts written under older layout
 * versions, and sets the options under which layouts are stored. SetGridViewLayoutStoreOptions
 * stamps each view with the current layout version, 1.3. On restore, a GridView gets a per-call
 * instance whose BeforeLoadLayout handler compares the stream's stored version with the current
 * one. Depending on how old the layout is, the handler cancels the load, asks for a second load
 * with default layout options, or captures column sort modes that AfterLoadLayout puts back. The
 * handler rereads the same stream as XML, so the stream has to support Length and Position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Provides methods for processing gridview layouts.
    /// </summary>
    internal partial class GridViewStoreLayoutHelper
    {
        /// <summary>
        /// Version thresholds: a stored version below each one triggers the matching upgrade step
        /// in GridView_BeforeLoadLayout.
        /// </summary>
        private static readonly Version GridVersion1_0 = new Version(1, 0);
        private static readonly Version GridVersion1_2 = new Version(1, 2);
        private static readonly Version GridVersion1_3 = new Version(1, 3);
        private static readonly Version GridVersionCurrent = GridVersion1_3;

        /// <summary>
        /// Sets the gridview layout store options.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        internal static void SetGridViewLayoutStoreOptions(GridView gridView)
        {
            // The version written here is what e.PreviousVersion reports when the layout is loaded
            // again.
            gridView.OptionsLayout.LayoutVersion = GridVersionCurrent.ToString();
            gridView.OptionsLayout.StoreAllOptions = true;
            gridView.OptionsLayout.StoreVisualOptions = false;
            gridView.OptionsLayout.StoreAppearance = true;
            gridView.OptionsLayout.StoreDataSettings = true;

            gridView.OptionsLayout.Columns.StoreAllOptions = true;
            gridView.OptionsLayout.Columns.AddNewColumns = true;
            // When a layout is loaded, new columns of the view are kept and columns missing from
            // it are dropped.
            gridView.OptionsLayout.Columns.RemoveOldColumns = true;
            gridView.OptionsLayout.Columns.StoreLayout = true;
            gridView.OptionsLayout.Columns.StoreAppearance = true;
        }

        /// <summary>
        /// Restores layout options.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="stream">The stream.</param>
        internal static void RestoreLayoutFromStream(BaseView view, Stream stream)
        {
            // A null or empty stream leaves the current layout untouched; views other than
            // GridView load without the upgrade checks.
            if (stream == null || stream.Length == 0)
            {
                return;
            }
            var gridView = view as GridView;
            if (gridView != null)
            {
                RestoreLayoutFromStream(gridView, stream);
            }
            else
            {
                view.RestoreLayoutFromStream(stream);
            }
        }

		/// <summary>
		/// Restores layout from a stream.
		/// </summary>
		/// <param name="gridView">The grid view.</param>
		/// <param name="stream">The stream.</param>
		/// <remarks>
		/// The reason why such a way is used to load layouts:
		/// Sorting might cause inconsistency when ColumnSortMode = SortMode.Custom.
		/// The following error will occur:
		/// "Cannot change SortMode = Custom. It can only be assigned in the BeforeColumnSortingHandler or ColumnClickHandler event.
		/// BeforeColumnSortingHandler is a predecessor of it that gives a hand to warn us beforehand.
		/// By default the current sorting is removed when loading layout:
		/// if we have SortMode = Value in a stored layout it will be overwritten with Value-mode.
		/// So, to prevent these two issues, we disable sort, change SortMode and enable sort back.
		/// </remarks>
		private static void RestoreLayoutFromStream(GridView gridView, Stream stream)
		{
		    try
		    {
		        // Sorting is suspended for the whole restore and resumed in finally, even when
		        // loading throws.
		        gridView.BeginSort();
		        var updater = new GridViewStoreLayoutHelper(gridView, stream);
		        // The handler is attached only around this one load, so the instance's state
		        // belongs to this stream alone.
		        gridView.BeforeLoadLayout += updater.GridView_BeforeLoadLayout;
		        gridView.RestoreLayoutFromStream(stream);
		        gridView.BeforeLoadLayout -= updater.GridView_BeforeLoadLayout;
		        updater.AfterLoadLayout();
                if (updater.RestoreWithDefaultSettings)
                {
                    // The handler and the first load both read the stream, so it is rewound before
                    // the second load. That load uses fresh OptionsLayoutGrid defaults instead of
                    // the view's own store options.
                    stream.Position = 0;
                    gridView.RestoreLayoutFromStream(stream, new OptionsLayoutGrid());
                }

		        // Reapplied after loading so that later saves use the current version and store
		        // options, whatever the stream set.
		        SetGridViewLayoutStoreOptions(gridView);
		    }
		    finally
		    {
		        gridView.EndSort();
		    }
		}

        /// <summary>
        /// Sort modes keyed by column FieldName, captured before a pre-1.2 layout loads; null for
        /// newer layouts.
        /// </summary>
        private Dictionary<string, ColumnSortMode> fSortModes;

        private GridViewStoreLayoutHelper(GridView view, Stream stream)
        {
            CurrentStream = stream;
            CurrentView = view;
        }

        private Stream CurrentStream { get; }

        private GridView CurrentView { get; }

        private bool RestoreWithDefaultSettings { get; set; }

        private void GridView_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
        {
            // A missing version reads as 0.0, so all three upgrade steps can apply. For example, a
            // stored "1.2" skips the first two and runs only the caption check.
            Version previousGridVersion = !String.IsNullOrEmpty(e.PreviousVersion) ? new Version(e.PreviousVersion) : new Version(0, 0);
            if (previousGridVersion == GridVersionCurrent)
            {
                return;
            }

            var view = sender as GridView;
            if (view != null)
            {
                if (previousGridVersion < GridVersion1_0)
                {
                    // Layouts older than 1.0 without stored column options are not loaded
                    // normally, and the flag makes the caller load again with default options.
                    // Returning here also skips the sort-mode capture.
                    if (RequiresRestoreWithDefaultSettings())
                    {
                        e.Allow = false;
                        RestoreWithDefaultSettings = true;
                        return;
                    }
                }

                if (previousGridVersion < GridVersion1_2)
                {
                    InitializeUpdate1_1(view);
                }

                if (previousGridVersion < GridVersion1_3)
                {
                    if (HasEmptyCaptionsStored())
                    {
                        // Cancelling the load leaves the view's current layout, including its
                        // captions, as it was.
                        e.Allow = false;
                    }
                }
            }
        }

        private void AfterLoadLayout()
        {
            // Runs for every layout, but does nothing unless InitializeUpdate1_1 captured sort
            // modes.
            Update1_1(CurrentView);
        }

        private bool RequiresRestoreWithDefaultSettings()
        {
            // True when the root has no property named OptionsLayout, or that property has no
            // direct child property named Columns.
            bool requiresRestoreWithDefaultSettings = HandleStreamContent(() =>
            {
                CurrentStream.Position = 0;
                XElement optionsLayoutElement = XDocument.Load(CurrentStream).Root.Elements()
                  .FirstOrDefault(x => x.Name == "property" && x.Attributes().Any(att => att.Name == "name" && att.Value == "OptionsLayout"));
	            return optionsLayoutElement == null || optionsLayoutElement.Elements().FirstOrDefault(x => x.Name == "property" && x.Attributes().Any(att => att.Name == "name" && att.Value == "Columns")) == null;
            });
            return requiresRestoreWithDefaultSettings;
        }

        private bool HasEmptyCaptionsStored()
        {
            bool hasEmptyCaptions = HandleStreamContent(() =>
            {
                CurrentStream.Position = 0;
                // Looks for any property named Caption anywhere under the root's Columns property;
                // the method returns true when none is found.
                var emptyCaptionsExist = XDocument.Load(CurrentStream).Root.Elements()
                  .FirstOrDefault(x => x.Name == "property" && x.Attributes().Any(att => att.Name == "name" && att.Value == "Columns"))
                  .Descendants().Any(x => x.Name == "property" && x.Attributes().Any(att => att.Name == "name" && att.Value == "Caption"));
                return !emptyCaptionsExist;
            });
            return hasEmptyCaptions;
        }

        private void InitializeUpdate1_1(GridView gridView)
        {
            // Records every column whose SortMode is not Default before the load overwrites it.
            // ToDictionary throws ArgumentException if two such columns share a FieldName.
            var sortableColumns = gridView.Columns.Where(x => x.SortMode != ColumnSortMode.Default);
            fSortModes = sortableColumns.ToDictionary(x => x.FieldName, x => x.SortMode);
        }

        private void Update1_1(GridView gridView)
        {
            if (fSortModes != null && fSortModes.Any())
            {
                foreach (var item in fSortModes)
                {
                    // Matching is by FieldName, and columns absent after the load are skipped.
                    var column = gridView.Columns.FirstOrDefault(x => x.FieldName == item.Key);
                    if (column != null)
                    {
                        column.SortMode = item.Value;
                    }
                }
            }
        }
    }
}
