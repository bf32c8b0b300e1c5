/*
 * Clears stored per-user layout settings that an upgrade between two program versions has made
 * stale. A static rule table pairs a version with wildcard patterns for a setting's Form, Control
 * and Name. GetUserSettingsToDelete picks the rules whose version lies after the old version and
 * at or before the new one. It then collects every setting that matches all the non-blank patterns
 * of at least one such rule. UpdateUserSettings passes those matches to
 * UserSettingsFactory.DeleteUserSetting one by one, while GetUpdatedUserSettings removes them from
 * the caller's list in memory and returns that list, so both paths select settings under the same
 * rules.
 */
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils
{
    /// <summary>
    /// Holds no instance state; the only shared state is the rule table, which nothing in this
    /// class modifies after initialization, so repeated calls with the same inputs select the same
    /// settings.
    /// </summary>
    static class UserSettingsUpdateHelper
    {
        private static readonly List<UserSettingUpdate> fUserSettingUpdates = new List<UserSettingUpdate>()
        {
            new UserSettingUpdate { Version = new Version(3, 2, 0, 1), Form = "41_Content%" },
            new UserSettingUpdate { Version = new Version(3, 2, 0, 1), Form = "71_Detail_7%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 2), Form = "16%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "86_Detail_2" },
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "ImportForm_50_Content%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "19_Detail_1"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "19_%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "41_Content%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "71_Detail_7"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "71_Detail_28"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 3), Form = "83_Detail_6"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "41_Content%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "71_Detail_7"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "71_Detail_28"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "83_Detail_6"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "41_Content%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "41_Content%"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 4), Form = "BaseOKCancelForm_7"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 5), Form = "15_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 5), Form = "ImportForm_84"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 5), Form = "ImportForm_84_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "71_Detail_9"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "71_Detail_11"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "71_Detail_13"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "71_Detail_15"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "71_Detail_17"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "71_Detail_21"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "42_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 6), Form = "42_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_1"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_2"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_3"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_4"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_5"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_6"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_7"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_8"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_9"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "37_Content_10"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "ImportForm_50_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "DocumentDesignForm_12_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 7), Form = "DocumentDesignForm_12_Detail_1"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 8), Form = "39_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 8), Form = "42_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 8), Form = "16_Content_0", Name = "d_1IoChannels"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 8), Form = "ImportForm_84_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 2, 0, 8), Form = "BaseOKCancelForm_85_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "70_Content_0", Name = "MainForm"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_0", Name = "MainForm"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_1"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_2"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_3"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_4"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_5"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "37_Content_6"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "48%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "DocumentDesignForm_12_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 0), Form = "DocumentDesignForm_12_Detail_1"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "16_Detail_6"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "39_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "42_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "DocumentDesignForm_12_Detail_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "DocumentDesignForm_12_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "43_Detail_3"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "36_Detail_4"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "69_Detail_4"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "SelectSourceProductInterface_81_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "85_Detail_1"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "43_Content_0", Control = "ElectricalLocationUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "42_Content_0", Control = "BaseDBTreeListUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "41_Content_0", Control = "IoPositionUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "36_Content_0", Control = "SoftwareLocationTreeUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "69_Content_0", Control = "SoftwareLocationTreeUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "39_Content_0", Control = "ProjectIoPanelUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "71_Content_0", Control = "NewLevelTreeUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "82_Content_0", Name = "fFentavexTreeList"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "70_Content_%", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 1), Form = "37_Content_%", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "DocumentDesignForm_12_Detail_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "DocumentDesignForm_12_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "43_Detail_3"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "36_Detail_4"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "69_Detail_4"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "SelectSourceProductInterface_81_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "85_Detail_1"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "43_Content_0", Control = "ElectricalLocationUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "42_Content_0", Control = "BaseDBTreeListUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "41_Content_0", Control = "IoPositionUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "36_Content_0", Control = "SoftwareLocationTreeUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "69_Content_0", Control = "SoftwareLocationTreeUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "39_Content_0", Control = "ProjectIoPanelUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "71_Content_0", Control = "NewLevelTreeUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "82_Content_0", Name = "fFentavexTreeList"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "70_Content_%", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 2), Form = "37_Content_%", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 3), Form = "86%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 4), Form = "71_Detail_24"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 4), Form = "71_Detail_26"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_22"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_23"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_25"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_27"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_28"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_29"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_30"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "71_Detail_6"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "50_Content%", Name = "%LevelNames%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "54_Content%", Name = "%LevelNames%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 5), Form = "51_Content%", Name = "%LevelNames%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 6), Form = "82_Content%", Name = "%GridLookUpEdit_Product%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 6), Form = "ImportForm_50"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 8), Form = "ImportForm_84_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 8), Form = "ImportForm_50_Content_0"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "69_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "39_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "36_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "16_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "40_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "42_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "43_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Form = "69_Content%"},
            new UserSettingUpdate { Version = new Version(3, 3, 0, 11), Name = "NewAttributeDefinitionFormLayoutSettings"},
            new UserSettingUpdate { Version = new Version(3, 4, 0, 1), Form = "82_Content_0", Name = "fFentavexTreeList"},
            new UserSettingUpdate { Version = new Version(3, 4, 0, 5), Form = "82_Content_0", Name = "fFentavexTreeList"},
            new UserSettingUpdate { Version = new Version(3, 4, 0, 6), Form = "NewAttributeDefinitionForm_41%"},
            new UserSettingUpdate { Version = new Version(3, 4, 0, 6), Form = "FindReferencesForm%"},
            new UserSettingUpdate { Version = new Version(3, 4, 0, 13), Form = "86%", Control = "BaseTreeViewUC"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "36_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "69_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "14_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "23_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "24_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "28_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "34_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "35_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "47_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "49_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "60_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "81_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 4), Form = "87_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 6), Form = "32_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 6), Form = "64_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 0, 7), Form = "43_Detail_7"},
            new UserSettingUpdate { Version = new Version(3, 5, 1, 2), Form = "0_Content_0", Control = "BaseGridUC", Name = "gridViewBase"},
            new UserSettingUpdate { Version = new Version(3, 5, 1, 2), Form = "13_Content_%"},
            new UserSettingUpdate { Version = new Version(3, 5, 1, 12), Form = "SettingsForm_23_Content_0", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 5, 1, 13), Form = "50_Detail_1", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 5, 1, 14), Form = "ImportForm_84_Content_0", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(3, 6, 0, 4), Form = "82_%"},
            new UserSettingUpdate { Version = new Version(3, 6, 0, 7), Form = "92_%"},
            new UserSettingUpdate { Version = new Version(3, 6, 0, 8), Form = "ImportForm_84_Content_0", Control = "BaseGridUC"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 7), Form = "94_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 7), Form = "95_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 7), Form = "96_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 7), Form = "97_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 7), Form = "83_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 10), Form = "96_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 0, 10), Form = "97_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 4, 1), Form = "71_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 4, 1), Form = "82_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 4, 1), Form = "84_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 4, 1), Form = "37_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 4, 1), Form = "66_%"},
            new UserSettingUpdate { Version = new Version(4, 0, 4, 1), Form = "SelectSourceProductInterface_82%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 1), Form = "84_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "56_Detail_5"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "26_Detail_7"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "25_Detail_6"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "29_Detail_6"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "57_Detail_8"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "27_Detail_9"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "30_Detail_8"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 7), Form = "52_Detail_8"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "56_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "26_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "25_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "29_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "57_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "27_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "30_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 8), Form = "52_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 11), Form = "43_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 12), Form = "94_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 15), Form = "71_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 17), Form = "5_%"},
            new UserSettingUpdate { Version = new Version(4, 1, 0, 17), Form = "6_%"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 2), Form = "95_Detail_2"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 2), Form = "90_Content_0"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 2), Form = "56_Content_0"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 2), Form = "26_Content_0"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 2), Form = "25_Content_0"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 2), Form = "29_Content_0"},
            new UserSettingUpdate { Version = new Version(4, 2, 0, 8), Form = "39_Content_0"},
            new UserSettingUpdate { Version = new Version(4, 2, 2308, 0), Form = "39_Content_0"},
            new UserSettingUpdate { Version = new Version(5, 1, 2308, 0), Form = "39_Content_0"},
        };

        /// <summary>
        /// Tests a stored value against one rule pattern, where % acts only as a leading or
        /// trailing wildcard; all comparisons are case-sensitive. queryString must not be null,
        /// which the caller ensures by skipping blank patterns.
        /// </summary>
        private static bool CompareValues(string stringToCompare, string queryString)
        {

            // A setting with no value in this column can never satisfy a pattern, so a rule that
            // constrains Control excludes every setting whose Control is null.
            if (stringToCompare == null)
            {
                return false;
            }

            // Every % is stripped wherever it sits, while the position tests below still read the
            // original string. So "%LevelNames%" becomes the substring "LevelNames" and
            // "70_Content_%" becomes the prefix "70_Content_".
            var cleanedQueryString = queryString.Replace("%", string.Empty);
            // Wildcards on both ends give a substring match, e.g. "%GridLookUpEdit_Product%"
            // accepts any Name that contains GridLookUpEdit_Product anywhere.
            if (queryString.EndsWith("%") && queryString.StartsWith("%"))
            {
                return stringToCompare.Contains(cleanedQueryString);
            }
            else if (queryString.EndsWith("%"))
            {
                // A trailing wildcard alone gives a prefix match. "19_%" accepts "19_Detail_1" and
                // "19_Content_0", whereas "16%" has no underscore, so its prefix is just the
                // characters "16".
                return stringToCompare.StartsWith(cleanedQueryString);
            }
            else if (queryString.StartsWith("%"))
            {
                // A leading wildcard alone gives a suffix match on the stripped text.
                return stringToCompare.EndsWith(cleanedQueryString);
            }
            else
            {
                // With no wildcard, the match is exact, ordinal equality. So "71_Detail_7" does
                // not match "71_Detail_70", although the pattern "71_Detail_7%" would.
                return stringToCompare == cleanedQueryString;
            }
        }

        /// <summary>
        /// Persists the upgrade by deleting each stale setting through the factory, in the order
        /// the rules selected them. This method does not remove the deleted entries from the passed
        /// list; GetUpdatedUserSettings is the in-memory counterpart.
        /// </summary>
        internal static void UpdateUserSettings(List<DatabaseUserSetting> userSettings, Version fromVersion, Version toVersion)
        {
            var settingsToDelete = GetUserSettingsToDelete(userSettings, fromVersion, toVersion);
            // Deletions run one by one. If one throws, the exception leaves this method, earlier
            // settings stay deleted and later ones are not attempted.
            settingsToDelete.ForEach(UserSettingsFactory.DeleteUserSetting);
        }

        private static List<DatabaseUserSetting> GetUserSettingsToDelete(List<DatabaseUserSetting> userSettings, Version fromVersion, Version toVersion)
        {
            var updates = fUserSettingUpdates.Where(x => x.Version <= toVersion && x.Version > fromVersion).OrderBy(x => x.Version).ToList();

            var settingsListToDelete = new List<DatabaseUserSetting>();

            foreach (var update in updates)
            {
                // Each rule starts from the full input rather than from what earlier rules left,
                // so separate rules combine as alternatives. The filters below only reassign this
                // variable and never alter userSettings itself.
                var performedUpdates = userSettings;
                if (!string.IsNullOrWhiteSpace(update.Control))
                {
                    performedUpdates = performedUpdates.Where(x => CompareValues(x.Control, update.Control)).ToList();
                }
                if (!string.IsNullOrWhiteSpace(update.Name))
                {
                    performedUpdates = performedUpdates.Where(x => CompareValues(x.Name, update.Name)).ToList();
                }
                // Checking Form last does not change the outcome, because the three filters
                // commute. A rule with only a Name, such as
                // "NewAttributeDefinitionFormLayoutSettings", skips this step and matches that
                // Name on any form.
                if (!string.IsNullOrWhiteSpace(update.Form))
                {
                    performedUpdates = performedUpdates.Where(x => CompareValues(x.Form, update.Form)).ToList();
                }

                settingsListToDelete.AddRange(performedUpdates);
            }

            // Distinct uses the type's default equality and keeps the first occurrence, so each
            // matched setting appears once. This means the factory is not asked to delete it
            // twice, and the result follows the order of the earliest rule that matched.
            return settingsListToDelete.Distinct().ToList();
        }

        /// <summary>
        /// Applies the same selection in memory only. The matched settings are removed from the
        /// caller's list, which is changed in place and also returned, so the return value and the
        /// argument are the same object. This method makes no factory call.
        /// </summary>
        internal static List<DatabaseUserSetting> GetUpdatedUserSettings(List<DatabaseUserSetting> userSettings, Version fromVersion, Version toVersion)
        {
            var settingsToDelete = GetUserSettingsToDelete(userSettings, fromVersion, toVersion);
            // The delete list is built in full before this loop, so removing items from
            // userSettings never changes a collection that is being enumerated. Remove drops the
            // first equal element and does nothing if no equal element is present.
            settingsToDelete.ForEach(setting => userSettings.Remove(setting));
            return userSettings;
        }
    }
}
