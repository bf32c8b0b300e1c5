/*
 * Collects the shared look of the UI: enums that name views, layout positions and drag-and-drop
 * modes, a holder for saved layout bytes, one default color scheme, font helpers, and saving and
 * restoring a form's window bounds. The static Appearance property is built once from the private
 * color helpers and then read by every caller, and because its setters are private nobody outside
 * can change it. Its Shape and Connector members write colors into DevExpress AppearanceObject
 * instances. Shape.SetReadonly only dims colors that are already set, so it has to run after one
 * of the Shape color setters. GetFormLayoutSettings and RestoreFormLayoutSettings form a pair: the
 * first captures location, size and state, and the second applies them in full only when the saved
 * location still lies on a screen.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraLayout;

using Fentavex.TypicalManager.Common.UI.Properties;

namespace Fentavex.TypicalManager.Common.UI
{
    public static class GuiSupport
    {
        /// <summary>
        /// Names without an initializer count up from Maintenance = 0 in order of declaration.
        /// Inserting a name anywhere before the aliases therefore changes the number of every later
        /// name.
        /// </summary>
        public enum GuiView
        {
            Maintenance, MaintenanceEmpty, Select, ReadOnly, ManualReadOnly, ManualEditable,
            BaseGridUC, DELETE, DetailView, FormReadonly, FormReadonlyTree, FrontendWithoutHostingStorage, Full,
            GuiDocuments, Import, IoFormatGridTableView, ListView, Main, NotDefined, PopUp, Project,
            ProjectProductImportUserControl, ReportDefinition, SelectCompanyStandardUC, SelectPopUp, SelectSpareIo,
            SelectionListValueUC, Show, SingleEdit, SmallSelect, SubGrid, UserAttributeStatus, Global,
            MasterDetail, ProjectSettings, LibraryProductPage, ProductStructure,
            All, ChildForm, CurrentProject, EditIoFormatClientView, General, GridEditor, GridView, InstanceView, IoPanel,
            IoPosition, Library, LibraryDetail, Model, OneForm, PannelView, ProductView, Tree,
            Deployment, Edit, WorkingArea, EngineeringData, ArticleNaming, Normal,
            // The names the client's R–Z controllers use.
            Active, Attributes, ByTypicalTypeDocument, EditView, EntryLevel, LAU, MultipleFormNonSDI,
            NoView, ParentForm, ProjectTree, PropertyManager, Quentis, SmallWindow, TypicalConfigurationViewElectrical, Update,
            ValueSet, View, Zero, Data,
            // The module, template and panel screens' views.
            ModuleElectrical, LibraryIoSide, LibraryView, ProjectPanelsView, AttributePanelLibraryView, WindowsForm, BaseForm, Dimmed, ActiveView,
            GeneralEditable, GeneralSelection, ProjectPopup,
            LAU3P,
            GeneralTabGridView, Occasional,
            // The electrical location screen's names.
            MultiView, Add, ElectricalLocationView, ElectricalLocationParametersView,
            Default, PropertiesView, Desktop,
            AttributeRelation,
            // The hardware configuration screen's names.
            TreeControl, TabUserControl,
            /// <summary>
            /// Each alias shares the value of the name it points to, so List == ListView is true. A
            /// switch can't have case labels for both, and ToString on such a value may return
            /// either name.
            /// </summary>
            READONLY = ReadOnly, Readonly = ReadOnly, List = ListView, Detail = DetailView, MainForm = Main,
            None = NotDefined, PopupView = PopUp, MainView = Main,
            Details = DetailView, Read = ReadOnly,
            Engineering = EngineeringData
        };

        /// <summary>
        /// Resolved from the kernel by the document module screen when the screen is made.
        /// </summary>
        public sealed class PolicyEnforcer
        {
        }

        /// <summary>
        /// As in GuiView, names count up from Content = 0, and each alias at the end shares the
        /// value of its target, so Below equals Lower.
        /// </summary>
        public enum Position
        {
            Content, Detail, Image, Information,
            Bottom, BottomLeft, CenterFill, CentralLower, CentralUpper, Default, Divisible, Left, LeftTop, LeftTopLeft,
            Lower, Master, Middle, None, NotVisited, One, PARENT, Project, PropertyBottomLeft, Right, RightBottom,
            SameAsParent, Second, Show, Single, Top, TopLeft, Unknown, Upper, Center,
            // The tree view's name for the lower place.
            Below = Lower,
            // The module and template screens' names: the central lower place, the upper left and the lower left.
            CenterLower = CentralLower, Linksoben = LeftTop, LinksungerundOut = BottomLeft
        };

        /// <summary>
        /// Drag = 1 and Drop = 2 are set by hand, with DragDrop = 3 as their sum. The names after
        /// DragDrop go on counting from 4 (AcceptOnly = 4, All = 5 and so on), so they don't
        /// combine with the first four as bits.
        /// </summary>
        public enum DragDropMode
        {
            None = 0,
            Drag = 1,
            Drop = 2,
            DragDrop = 3,
            AcceptOnly, All, AttributeFilter, BeginAndEndDrag, Copy, CopyAndMove, CopyForFixListAccurate, CopyFromDetail,
            Create, Cutting, DataSource, DragOnlyMultiple, DragSource, Draggable, DropModule, Enabled, Engineering,
            FromFilter, FromSourceAndFilter, Group, Internal, Item, KeepBaseViewActive,
            LibraryGridSelectionDragDropLibraryPanelSpecification, Move,
            OnlyFromLibrariyOrView, PerDataSource, ReSorting, ReceivedTarget,
            SourceExceptTarget, BothDragDrop = DragDrop, Source = Drag, Target = Drop, SourceTarget = DragDrop,
            /// <summary>
            /// SourceAndTarget takes CopyFromDetail's value: counting from AcceptOnly = 4 gives
            /// CopyFromDetail = 11, so SourceAndTarget is 11 and compares equal to CopyFromDetail,
            /// not to DragDrop (3).
            /// </summary>
            SourceAndTarget = CopyFromDetail, SourceAndDestination = DragDrop, LibrarySingleDragLibrarySingleCopy = DragDrop,
            MoveFromTreeList = DragDrop,
            DragAndDrop = DragDrop, DragOnly = Drag, NONE = None, NoDragDrop = None, Both = DragDrop, OnlySource = Drag,
            OnlyTarget = Drop, DragDropBetweenGrids = DragDrop, Typical = DragDrop
        }

        /// <summary>
        /// Pairs a saved layout blob with the form, control and setting names it belongs to, and
        /// only the bytes can change after construction. The constructor keeps the caller's array
        /// itself, not a copy, so later changes to that array show through Layout.
        /// </summary>
        public class LayoutSetting
        {
            private byte[] fSetting;

            public LayoutSetting( string formName, string controlName, string settingName, byte[] setting )
            {
                SettingName = settingName;
                ControlName = controlName;
                FormName = formName;
                fSetting = setting;
            }

            public byte[]       Layout
            {
                get { return fSetting; }
                set { fSetting = value; }
            }

            /// <summary>
            /// Converts between bytes and text as UTF-8 on each access, and setting it replaces the
            /// array. Reading it while Layout is null makes Encoding.GetString throw
            /// ArgumentNullException.
            /// </summary>
            public string       SettingText
            {
                get { return BytesToText(Layout); }
                set { fSetting = TextToBytes(value); }
            }

            /// <summary>
            /// A character outside ASCII takes more than one byte; "é" becomes two bytes, so the
            /// byte count can exceed the text length.
            /// </summary>
            public static string    BytesToText( byte[] array ) { return System.Text.Encoding.UTF8.GetString(array); }
            public static byte[]    TextToBytes( string settingText ) { return System.Text.Encoding.UTF8.GetBytes(settingText); }

            /// <summary>
            /// False both for a null array and for an empty one, so a setting saved from an empty
            /// string counts as absent.
            /// </summary>
            public bool         HasSetting
            {
                get { return fSetting != null && fSetting.Length > 0; }
            }

            public string       SettingName { get; }
            public string       ControlName { get; }
            public string       FormName { get; }

            public override string ToString()
            {
                // Gives for example "Grid - gridControl1 - MainForm: Has setting True", and any
                // null name shows as empty text.
                return string.Format("{0} - {1} - {2}: Has setting {3}", SettingName, ControlName, FormName, HasSetting);
            }
        }


        /// <summary>
        /// Holds one named color per UI use. The constructor and every setter are private, so the
        /// only instances come from GetDefaultAppearance, and their values are fixed once it
        /// returns.
        /// </summary>
        public class FentavexAppearance
        {
            /// <summary>
            /// Shape and Connector are get-only, so they can only be created here; the colors are
            /// set afterwards by the object initializer in GetDefaultAppearance.
            /// </summary>
            FentavexAppearance()
            {
                Shape = new Shape();
                Connector = new Connector();
            }

            public Color FontColor { get; private set; }
            public Color FontWarningColor { get; private set; }

            public Color ItemDefaultColor { get; private set; }
            public Color ItemDisabledColor { get; private set; }

            public Color ItemSelectedColor { get; private set; }
            public Color ItemEditModeColor { get; private set; }
            public Color ItemNewColor { get; private set; }
            public Color ItemNotExistsColor { get; private set; }
            public Color ItemValueSetKeyColor { get; private set; }
            public Color ItemRelatedColor { get; private set; }
            public Color ItemHighlightColor { get; private set; }

            public Color StatusWrongColor { get; private set; }
            public Color StatusWarningColor { get; private set; }

            public Color ImportWrongColor { get; private set; }
            public Color ImportUnknownColor { get; private set; }
            public Color ImportChangedColor { get; private set; }
            public Color ImportOkColor { get; private set; }
            public Color ImportObsoleteColor { get; private set; }
            public Color ImportUnchangedColor { get; private set; }

            public Color AutoFilterRowColor { get; private set; }

            public Color ProductConfigurationDefaultBackgroundColor { get; private set; }
            public Color ProductConfigurationFontOkColor { get; private set; }
            public Color ProductConfigurationFontNotOkColor { get; private set; }
            public Color ProductConfigurationSelectedColor { get; private set; }
            public Color ProductConfigurationUnselectedColor { get; private set; }
            public Color ProductConfigurationFontUnselectedColor { get; private set; }
            public Color ProductConfigurationItemNotSelectedColor { get; private set; }
            public Color ProductConfigurationHighlightedTokenColor { get; private set; }

            public Color ProjectViewUpdatedNotificationColor { get; private set; }

            public string FontFamilyName { get; private set; }

            /// <summary>
            /// Several uses share one color. ItemDefaultColor, ItemEditModeColor,
            /// AutoFilterRowColor and two ProductConfiguration colors are all white, and
            /// ItemNewColor equals ImportOkColor. Changing a helper such as GetRedColor changes
            /// every property that calls it. FontFamilyName is only a name, and no Font is built
            /// from it here.
            /// </summary>
            internal static FentavexAppearance GetDefaultAppearance()
            {
                return new FentavexAppearance
                {
                    ItemDefaultColor = GetWhiteColor(),
                    FontColor = GetBlackColor(),
                    ItemDisabledColor = GetGrayColor(),
                    ItemSelectedColor = GetLightYellowColor(),
                    ItemEditModeColor = GetWhiteColor(),
                    ItemNewColor = GetGreenColor(),

                    ItemNotExistsColor = GetLightGreenColor(),
                    ItemValueSetKeyColor = GetLightBlueSetColor(),
                    ItemRelatedColor = GetLightOrangeColor(),
                    ItemHighlightColor = GetHighlightColor(),
                    StatusWrongColor = GetRedColor(),
                    StatusWarningColor = GetOrangeColor(),
                    ImportWrongColor = GetRedColor(),
                    ImportUnknownColor = GetOrangeColor(),
                    ImportChangedColor = GetBlueColor(),
                    ImportOkColor = GetGreenColor(),
                    ImportUnchangedColor = GetGrayColor(),
                    ImportObsoleteColor = GetPurpleColor(),

                    AutoFilterRowColor = GetWhiteColor(),
                    FontWarningColor = GetRedColor(),
                    ProjectViewUpdatedNotificationColor = GetYellowColor(),

                    ProductConfigurationDefaultBackgroundColor = GetWhiteColor(),
                    ProductConfigurationUnselectedColor = GetWhiteColor(),
                    ProductConfigurationFontOkColor = GetForestGreenColor(),
                    ProductConfigurationFontNotOkColor = GetRedColor(),
                    ProductConfigurationSelectedColor = GetYellowColor(),
                    ProductConfigurationFontUnselectedColor = GetBlackColor(),
                    ProductConfigurationItemNotSelectedColor = GetDarkGrayColor(),
                    ProductConfigurationHighlightedTokenColor = GetIndirectSelectedColor(),

                    FontFamilyName = "Calibri",
                };
            }

            public Shape Shape { get; }
            public Connector Connector { get; }
        }
        /// <summary>
        /// Built once, when GuiSupport's static members are first used, and shared by every caller
        /// for the life of the process.
        /// </summary>
        public static FentavexAppearance Appearance { get; } = FentavexAppearance.GetDefaultAppearance();

        /// <summary>
        /// Same as the two-argument form with increaseSize true: bold and 2 units larger.
        /// </summary>
        public static void SetFontToTitleFont(this BaseStyleControl control)
        {
            SetFontToTitleFont(control, true);
        }

        /// <summary>
        /// A null control is ignored. Otherwise the control gets a new bold Font built from its
        /// current one, so each call grows it again: with increaseSize true, an 8.25 point font
        /// becomes 10.25 after one call and 12.25 after two.
        /// </summary>
        public static void SetFontToTitleFont(this BaseStyleControl control, bool increaseSize)
        {
            if (control != null)
                control.Font = GetTitleFont(control.Font, increaseSize);
        }

        /// <summary>
        /// Keeps the family, unit and GDI settings of originalFont but replaces its style with Bold
        /// alone, so italic or underline is dropped. originalFont must not be null.
        /// </summary>
        public static Font GetTitleFont(Font originalFont, bool increaseSize)
        {
            return new Font(originalFont.FontFamily, originalFont.Size + (increaseSize ? 2 : 0), FontStyle.Bold, originalFont.Unit, originalFont.GdiCharSet, originalFont.GdiVerticalFont);
        }

        /// <summary>
        /// Unlike GetTitleFont, this keeps the font's style. A negative offset shrinks the font,
        /// and a resulting size of zero or less makes the Font constructor throw ArgumentException.
        /// </summary>
        public static Font IncreaseSize(this Font font, float offset)
        {
            return new Font(font.FontFamily, font.Size + offset, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
        }

        /// <summary>
        /// Restores the size, location and window state of a windows form to the corresponding state
        /// given by <see cref="FormLayoutSettings"/>
        /// </summary>
        /// <param name="uiStateOfFormLayoutSettings">The <see cref="FormLayoutSettings"/></param>
        /// <param name="form">The <see cref="Form"/> to which the settings should be applied</param>
        public static void RestoreFormLayoutSettings(FormLayoutSettings uiStateOfFormLayoutSettings, Form form)
        {
            // Nothing is restored when either argument is missing or when the saved state is
            // Minimized.
            if (uiStateOfFormLayoutSettings == null || form == null || uiStateOfFormLayoutSettings.WindowState == FormWindowState.Minimized)
                return;

            // SuspendLayout and ResumeLayout bracket the changes so the form lays out once at the
            // end. The state is forced to Normal so the saved bounds apply to the normal window.
            // Manual start position makes the form keep the Location set here instead of placing
            // itself.
            form.SuspendLayout();
            form.WindowState = FormWindowState.Normal;
            form.StartPosition = FormStartPosition.Manual;
            
            // Only the top-left point is tested, so a form whose corner lies just off every
            // working area is treated as off-screen, for example at (-5, 10) on one monitor whose
            // area starts at (0, 0). In this branch the saved WindowState isn't applied, so a form
            // saved as Maximized comes back in Normal state.
            if (IsOnScreen(uiStateOfFormLayoutSettings.FormLocation))
            {
                if (uiStateOfFormLayoutSettings.HasValidLocation)
                {
                    form.DesktopLocation = uiStateOfFormLayoutSettings.FormLocation;
                    form.Location = uiStateOfFormLayoutSettings.FormLocation;
                }
                if (uiStateOfFormLayoutSettings.HasValidSize)
                {
                    form.Size = uiStateOfFormLayoutSettings.FormSize;
                }
            }
            else if (uiStateOfFormLayoutSettings.WindowState != FormWindowState.Normal)
            {
                // The saved location is off every screen here. When the saved state is Maximized,
                // the location is set first and the state applied after it; a saved Normal state
                // leaves the form's current location and size unchanged.
                form.Location = uiStateOfFormLayoutSettings.FormLocation;
                form.WindowState = uiStateOfFormLayoutSettings.WindowState;
            }
            form.ResumeLayout();
        }

        /// <summary>
        /// Gets the <see cref="Form"/> size, location and window sate as a <see cref="FormLayoutSettings"/> object
        /// </summary>
        /// <param name="form">The <see cref="Form"/> from which the layout settings should be retrieved</param>
        public static FormLayoutSettings GetFormLayoutSettings(Form form)
        {
            // Returns null for a minimized form, and RestoreFormLayoutSettings does nothing with
            // null, so such a save restores nothing. form must not be null.
            if (form.WindowState == FormWindowState.Minimized)
                return null;

            // DesktopLocation is relative to the screen's working area, and
            // RestoreFormLayoutSettings writes this point back to both DesktopLocation and
            // Location.
            return new FormLayoutSettings(form.DesktopLocation, form.Size, form.WindowState);
        }

        /// <summary>
        /// Checks wether the given form location is on one of the available screens
        /// </summary>
        /// <param name="formLocation">The position of the form</param>
        private static bool IsOnScreen(Point formLocation)
        {
            // True when any screen's working area contains the point; working areas leave out
            // taskbars and docked bars. Rectangle.Contains counts the left and top edges as inside
            // and the right and bottom edges as outside.
            return Screen.AllScreens.Any(screen => screen.WorkingArea.Contains(formLocation));
        }

        /// <summary>
        /// Nice light gray.
        /// </summary>
        private static Color GetGrayColor()
        {
            return Color.FromArgb(230, 230, 230);
        }

        private static Color GetLightGreenColor()
        {
            return Color.FromArgb(226, 239, 218);
        }

        /// <summary>
        /// Nice light yellow, better range to black.
        /// </summary>
        private static Color GetLightYellowColor()
        {
            // Shape.GetForeColor uses the same RGB value for the text of an empty, editable value.
            return Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// Nice orange.
        /// </summary>
        private static Color GetOrangeColor()
        {
            return Color.FromArgb(255, 204, 51);
        }

        /// <summary>
        /// Nice light orange.
        /// </summary>
        private static Color GetLightOrangeColor()
        {
            return Color.FromArgb(255, 222, 179);
        }

        private static Color GetDarkGrayColor()
        {
            return Color.Gray;
        }

        private static Color GetRedColor()
        {
            return Color.Red;
        }

        private static Color GetBlueColor()
        {
            return Color.CornflowerBlue;
        }

        private static Color GetLightBlueSetColor()
        {
            return Color.LightBlue;
        }

        private static Color GetGreenColor()
        {
            return Color.GreenYellow;
        }

        private static Color GetForestGreenColor()
        {
            return Color.ForestGreen;
        }

        private static Color GetPurpleColor()
        {
            return Color.MediumPurple;
        }

        private static Color GetBlackColor()
        {
            return Color.Black;
        }

        private static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Shared by ProductConfigurationSelectedColor, ProjectViewUpdatedNotificationColor, and
        /// the fill, border and empty-value text of a selected Shape.
        /// </summary>
        private static Color GetYellowColor()
        {
            return Color.FromArgb(246, 219, 50);
        }

        private static Color GetIndirectSelectedColor()
        {
            // Shape.SetSelectedIndirect writes the same value as a literal rather than calling
            // this helper, so changing one leaves the other as it was.
            return Color.FromArgb(255, 242, 154);
        }

        /// <summary>
        /// Alpha 100 of 255 makes this color partly transparent so what lies beneath shows through;
        /// every other helper here returns an opaque color.
        /// </summary>
        private static Color GetHighlightColor()
        {
            return Color.FromArgb(100, 100, 149, 237);
        }

        public static Image GetSelectSignBitmap()
        {
            return Properties.Resources.ok_16;
        }

        public static Image GetCompleteBitmap()
        {
            return Properties.Resources.ok_black_16;
        }
        /// <summary>
        /// Writes back, border and fore colors into a shape's AppearanceObject. The constructor is
        /// internal, so code outside this assembly reaches an instance through Appearance.Shape.
        /// </summary>
        public class Shape
        {
            internal Shape()
            { }

            /// <summary>
            /// Fill and border use GetYellowColor. The text stays black when there is a value;
            /// otherwise GetForeColor picks it.
            /// </summary>
            public void SetSelected(AppearanceObject appearance, bool hasEmptyValue, bool isReadOnly)
            {
                SetShapeAppearance(appearance, GetYellowColor(), GetYellowColor(), GetForeColor(hasEmptyValue, isReadOnly));
            }

            /// <summary>
            /// Text is black when there is a value and GetYellowColor when there isn't.
            /// </summary>
            public void SetSelectedIndirect(AppearanceObject appearance, bool hasEmptyValue)
            {
                SetShapeAppearance(appearance, Color.FromArgb(255, 242, 154), Color.FromArgb(255, 242, 154), hasEmptyValue ? GetYellowColor() : Color.Black);
            }

            public void SetDefault(AppearanceObject appearance, bool hasEmptyValue)
            {
                SetShapeAppearance(appearance, Color.LightGray, Color.LightGray, hasEmptyValue ? Color.DimGray : Color.Black);
            }

            /// <summary>
            /// Only changes the alpha of colors already set, so call it after SetSelected,
            /// SetSelectedIndirect or SetDefault, because they overwrite all three colors with
            /// opaque ones. For example, an opaque LightGray back color drops to alpha 150 with
            /// isReadonly true and returns to 255 with false.
            /// </summary>
            public void SetReadonly(AppearanceObject appearance, bool isReadonly)
            {
                var newAlpha = isReadonly ? 150 : 255;
                appearance.BackColor = SetAlphaIfNotTransparent(newAlpha, appearance.BackColor);
                appearance.BorderColor = SetAlphaIfNotTransparent(newAlpha, appearance.BorderColor);
                appearance.ForeColor = SetAlphaIfNotTransparent(newAlpha, appearance.ForeColor);
            }

            /// <summary>
            /// Empty values get DimGray when read-only and light yellow (255, 255, 192) when
            /// editable.
            /// </summary>
            private static Color GetForeColor(bool hasEmptyValue, bool isReadOnly)
            {
                if (!hasEmptyValue) return Color.Black;

                return isReadOnly ? Color.DimGray : Color.FromArgb(255, 255, 192);
            }

            /// <summary>
            /// A fully transparent color (A = 0) is returned unchanged so it stays invisible; any
            /// other color keeps its RGB and takes the new alpha.
            /// </summary>
            private static Color SetAlphaIfNotTransparent(int alpha, Color color)
            {
                return color.A == 0 ? color : Color.FromArgb(alpha, color);
            }
            private static void SetShapeAppearance(AppearanceObject appearance, Color backColor, Color borderColor, Color foreColor)
            {
                appearance.BackColor = backColor;
                appearance.BorderColor = borderColor;
                appearance.ForeColor = foreColor;
            }
        }

        /// <summary>
        /// Sets only a connector's border color, black when selected and light gray by default, and
        /// leaves back and fore colors as they are.
        /// </summary>
        public class Connector
        {
            internal Connector()
            { }

            public void SetSelected(AppearanceObject appearance)
            {
                SetConnectorAppearance(appearance, Color.Black);
            }

            public void SetDefault(AppearanceObject appearance)
            {
                SetConnectorAppearance(appearance, Color.LightGray);
            }

            private static void SetConnectorAppearance(AppearanceObject appearance, Color borderColor)
            {
                appearance.BorderColor = borderColor;
            }
        }
    }
}
