/*
 * Lets the user pick a font size and a skin for one or several users and hands the choice back
 * through events. The constructor picks one of two Load handlers by user count. With one user, the
 * current values come from the OnGetCurrentFontSize and OnGetCurrentSkin subscribers. With several
 * users, each user's stored settings are compared first, and a setting that differs is shown as
 * NotEqualSign. Both query events must be subscribed before the form loads. The OK handler turns
 * the controls back into EditLookAndFeelEventArgs and raises OnEditLookAndFeel.
 */
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Appearance;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms;

public partial class EditLookAndFeelForm : BaseOKCancelForm
{
    private readonly TmLookAndFeelHelper fLookAndFeel;
    private readonly IDatabaseInformation fDatabase;
    /// <summary>
    /// Kept for the form's whole life; read by the multi-user Load handler and passed back
    /// unchanged in the OK event args.
    /// </summary>
    private readonly List<IUser> fUsers;

    public EditLookAndFeelForm(List<IUser> users, IDatabaseInformation database)
    {
        // Set before any Load handler runs, because both handlers use it as the lookup's NullText
        // and as the marker for differing values.
        NotEqualSign = Strings.DifferentValue;
        fLookAndFeel = new TmLookAndFeelHelper();
        InitializeComponent();
        fUsers = users;
        fDatabase = database;
        button1.Click += SimpleButtonSkins_Click;
        FontSizeComboBox.Properties.DrawItem += FontSizeComboBoxEditDrawItem;
        FontSizeComboBox.Properties.MeasureItem += FontSizeComboBoxEdit_MeasureItem;

        // Exactly one user selects the single-user path. Any other count, including zero, takes
        // the multi-user path and shows the count instead of a name.
        if (fUsers.Count == 1)
        {
            textBox1.Text = fUsers.First().UserName;
            Load += EditLookAndFeelForm_OnLoadUser;
            return;
        }

        textBox1.Text = fUsers.Count.ToString();
        Load += EditLookAndFeelForm_OnLoadDatabase;
    }

    /// <summary>
    /// Text shown where users' values differ; ButtonOKClick compares control text against it to
    /// skip a setting that was not chosen.
    /// </summary>
    internal string NotEqualSign;
    internal event GetCurrentLookAndFeelFontSizeHandler? OnGetCurrentFontSize;
    internal event GetCurrentSkinTypeHandler? OnGetCurrentSkin;
    internal event EditLookAndFeelHandler? OnEditLookAndFeel;


    private void EditLookAndFeelForm_OnLoadUser(object? sender, EventArgs e)
    {
        var tooltip = new ToolTip();
        tooltip.SetToolTip(FontSizeComboBox, Strings.ExplainEqualUser);
        tooltip.SetToolTip(SkinLookUpEdit, Strings.ExplainEqualUser);

        FontSizeComboBox.EditValue = ParseCurrentFontSize();
        FontSizeComboBox.Properties.Items.AddRange(
            Enum.GetValues(typeof(FontSize)).Cast<FontSize>().Select(v => v.ToString()).ToList());
        FontSizeComboBox.Properties.DropDownRows = FontSizeComboBox.Properties.Items.Count;
        SkinLookUpEdit.Properties.DataSource = fLookAndFeel.GetAvailableSkins(fDatabase.Version);
        SkinLookUpEdit.Properties.DisplayMember = "DisplayName";
        SkinLookUpEdit.Properties.ValueMember = "Name";
        SkinLookUpEdit.Properties.NullText = NotEqualSign;
        SkinLookUpEdit.EditValue = GetCurrentSkinType() ?? TmLookAndFeelHelper.DefaultSkinName;
    }

    /// <summary>
    /// Rows grow with their index so items drawn in larger fonts still fit: index 0 is 14 pixels
    /// high, index 3 is 20.
    /// </summary>
    private static void FontSizeComboBoxEdit_MeasureItem(object sender, MeasureItemEventArgs e)
    {
        e.ItemHeight = 14 + e.Index * 2;
    }

    private static void FontSizeComboBoxEditDrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
        // The item text is read as a FontSize name, ignoring case, and its numeric value becomes
        // the point size; text that does not parse falls back to the default size.
        var defaultFontSize = Enum.TryParse(e.Item.ToString(), true, out FontSize fontSizeEnum)
            ? (int)Enum.Parse(typeof(FontSize), fontSizeEnum.ToString())
            : TmLookAndFeelHelper.DefaultFontSizeAsInt;
        var ft = new Font(e.Appearance.Font.FontFamily, defaultFontSize, FontStyle.Regular);
        e.Appearance.Font = ft;
    }

    private void EditLookAndFeelForm_OnLoadDatabase(object? sender, EventArgs e)
    {
        var tooltip = new ToolTip();
        tooltip.SetToolTip(FontSizeComboBox, Strings.ExplainEqualUsers);
        tooltip.SetToolTip(SkinLookUpEdit, Strings.ExplainEqualUsers);

        var fontsizes = new List<string>();
        var skins = new List<string>();
        foreach (IUser user in fUsers)
        {
            fontsizes.Add(UserSettingsFactory.GetUserFontSize(user as DatabaseUser));
            skins.Add(UserSettingsFactory.GetCurrentUserSkin(user as DatabaseUser));
        }

        // Distinct().Skip(1).Any() is true only when at least two users differ. When all agree,
        // the shown value still comes from the OnGetCurrentFontSize subscriber, not from the
        // collected list.
        FontSizeComboBox.EditValue = !fontsizes.Distinct().Skip(1).Any() ? ParseCurrentFontSize() : NotEqualSign;
        // A null value makes the lookup display its NullText, which is NotEqualSign.
        SkinLookUpEdit.EditValue = skins.Distinct().Skip(1).Any() ? null : GetCurrentSkinType();
        FontSizeComboBox.Properties.Items.AddRange(
            Enum.GetValues(typeof(FontSize)).Cast<FontSize>().Select(v => v.ToString()).ToList());
        FontSizeComboBox.Properties.DropDownRows = FontSizeComboBox.Properties.Items.Count;
        SkinLookUpEdit.Properties.DisplayMember = "DisplayName";
        SkinLookUpEdit.Properties.ValueMember = "Name";
        SkinLookUpEdit.Properties.NullText = NotEqualSign;
        SkinLookUpEdit.Properties.DataSource = fLookAndFeel.GetAvailableSkins(fDatabase.Version);
    }

    private object? GetCurrentSkinType()
    {
        var ea = new GetSkinTypeResultEventArgs();
        // With no subscriber the args come back untouched, so the result is whatever Value holds
        // by default.
        OnGetCurrentSkin?.Invoke(this, ea);
        return ea.Value;
    }

    private object? GetCurrentFontSize()
    {
        var ea = new GetLookAndFeelFontSizeResultEventArgs();
        OnGetCurrentFontSize?.Invoke(this, ea);
        return ea.Value;
    }


    private void SimpleButtonSkins_Click(object? sender, EventArgs e)
    {
        DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGalleryDropDown(galleryDropDown1, false);
        galleryDropDown1.GalleryItemClick += GalleryDropDown1_GalleryItemClick;
        galleryDropDown1.Manager = barManager1;
        // Limits the gallery to the skins allowed for this database version, the same version that
        // feeds the lookup's data source.
        fLookAndFeel.HideSkins(galleryDropDown1, fDatabase.Version);
        var control = (Control)sender!;
        // Opens the gallery at the button's lower-left corner in screen coordinates, so it drops
        // just below the button.
        galleryDropDown1.ShowPopup(control.PointToScreen(new Point(0, control.Height)));
    }

    private void GalleryDropDown1_GalleryItemClick(object? sender, GalleryItemClickEventArgs e)
    {
        // The item's Tag is assigned as is, so it must match a Name in the lookup's data source
        // for a skin to show.
        SkinLookUpEdit.EditValue = e.Item.Tag;
    }

    private string ParseCurrentFontSize()
    {
        var parsed = Enum.TryParse(GetCurrentFontSize()?.ToString(), true, out FontSize fontSizeEnum);

        // An unparsable or undefined value yields the default size as a number string. A valid one
        // yields the enum member's name; for example, a numeric string equal to a defined value
        // comes back as that member's name.
        return !parsed || !Enum.IsDefined(typeof(FontSize), fontSizeEnum)
            ? TmLookAndFeelHelper.DefaultFontSizeAsInt.ToString()
            : Enum.Parse(typeof(FontSize), fontSizeEnum.ToString()).ToString();
    }

    protected override void ButtonOKClick()
    {
        var ea = new EditLookAndFeelEventArgs();

        // A setting still showing NotEqualSign is left unset in the args, so only settings the
        // user actually chose are sent.
        if (FontSizeComboBox.Text != NotEqualSign)
        {
            // The selected member name is converted to its numeric value and sent as a string.
            var defaultFontSize = (int)Enum.Parse(typeof(FontSize), FontSizeComboBox.EditValue.ToString()!);
            ea.FontSize = defaultFontSize.ToString();
        }

        if (SkinLookUpEdit.Text != NotEqualSign)
            ea.Skin = SkinLookUpEdit.EditValue.ToString();

        // Users are always attached, even when neither setting was chosen.
        ea.Users = fUsers;
        OnEditLookAndFeel?.Invoke(this, ea);
    }
}
