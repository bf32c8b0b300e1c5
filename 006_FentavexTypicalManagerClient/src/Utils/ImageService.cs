/*
 * Maps type display strings to small icons from the resource bundle. It also builds project view
 * images with a status overlay and maps menu item types to resource image names. The fixed
 * dictionary is the only shared state, and the lookups only read it. Unknown keys give a null
 * image rather than an exception. Status variants are separate keys made by appending a suffix
 * such as "Green", "Orange" or "OrangeOpen" to a base display string, so a caller picks a status
 * icon by concatenating. The menu item method returns names ending in "_16", and none of those
 * appear as dictionary keys.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Utils
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;

	using Interfaces;
	using Interface.BusinessLayer.Enum;
	using Interface.DataLayer;
	using Properties;

	internal sealed class ImageService : IImageService
	{
        /// <summary>
        /// Keys are compared case-sensitively with the default string comparer, so "Scada" and
        /// "scada" differ. A repeated key would make the initializer's Add throw when the service
        /// is constructed, so every new key must be unique. Several keys share one image: "Io",
        /// "Module I/O" and all the "I/O" keys use the IO icon. The location level keys are the
        /// enum member names from ToString, so LocationLevel.Level3 becomes "Level3".
        /// </summary>
        private readonly Dictionary<string, Image> fImageDictionary = new Dictionary<string, Image>
        {
            { "Attribute", Resources.Attributes_16 },
            { "Electrical", Resources.Electrical_16 },
            { "Logical", Resources.Logical_16 },
            { "Scada", Resources.Scada_16 },
            { "Io", Resources.IO_16 },
            { "ProductInterface", Resources.Interfaces_16 },
            { "Document", Resources.Document_16 },
            { "Module I/O", Resources.IO_16 },
            { "Product", Resources.Products_16 },
            { "Logical module", Resources.Module_Yellow_16 },
            { "Scada module", Resources.Module_Orange_16 },
            { "Electrical module", Resources.Module_Red_16 },
            { "Document module", Resources.Module_Blue_16 },
            { "Selection Typical Electrical", Resources.Typical_Red_16 },
            { "Selection Typical Logical", Resources.Typical_Yellow_16 },
            { "Selection Typical Scada", Resources.Typical_Orange_16  },
            { "Selection Typical Document", Resources.Typical_Blue_16  },
            { "Typical variable", Resources.Typical_Green_16 },
            { "Value set", Resources.Value_Set_16 },
            { "VisitorFolder", Resources.folder_16 },
            { "Project product base", Resources.Row_Status_Default_16 },
            { "Project product baseOrange", Resources.Row_Status_Warning_Filled_16 },
            { "Project product baseOrangeOpen", Resources.Row_Status_Warning_Open_16 },
            { "Project product baseGreen", Resources.Row_Status_OK_16 },
            { "Project", Resources.Project_16 },
            { LocationLevel.Level1.ToString(), Resources.Tree_Level1_16 },
            { LocationLevel.Level2.ToString(), Resources.Tree_Level2_16 },
            { LocationLevel.Level3.ToString(), Resources.Tree_Level3_16 },
            { LocationLevel.Level4.ToString(), Resources.Tree_Level4_16 },
            { LocationLevel.Level5.ToString(), Resources.Tree_Level5_16 },
            { LocationLevel.Level6.ToString(), Resources.Tree_Level6_16 },
            { LocationLevel.Level7.ToString(), Resources.Tree_Level7_16 },
            { LocationLevel.Level8.ToString(), Resources.Tree_Level8_16 },
            { LocationLevel.Level9.ToString(), Resources.Tree_Level9_16 },
            { LocationLevel.Level10.ToString(), Resources.Tree_Level10_16 },
            { "Template logical", Resources.Template_Yellow_16 },
            { "Template scada", Resources.Template_Orange_16 },
            { "Template electrical", Resources.Template_Red_16 },
            { "DocumentTypical", Resources.Template_Blue_16 },

            { "Panel", Resources.Panel_16 },
            { "I/O station", Resources.IO_16 },
            { "I/O unit utility", Resources.IO_16 },
            { "I/O unit", Resources.IO_16 },
            { "I/O unit CPU", Resources.IO_16 },

            { "IO Channel", Resources.Row_Status_Default_16 },

            { "Selection Product Interface", Resources.Interfaces_16 },
            { "Selection Product Interface Attribute", Resources.Attributes_16 },

            { "IO ChannelGreen", Resources.Row_Status_OK_16 },
            { "IO ChannelOrange", Resources.Row_Status_Warning_Filled_16 },

            { "I/O stationGreen", Resources.Row_Status_OK_16 },
            { "I/O unitGreen", Resources.Row_Status_OK_16 },
            { "I/O unit CPUGreen", Resources.Row_Status_OK_16 },

            { "Help", Resources.help_16 },

            { "PanelOK", Resources.Panel_OK_16 },
            { "PanelWarningOpen", Resources.Panel_Warning_Open_16 },

            { "IOWarningOK", Resources.IO_OK_16 },
            { "IOWarningOpen", Resources.IO_Warning_Open_16 },
            { "IOWarningFilled", Resources.IO_Warning_Filled_16 },

            { "ElectricalTemplateWarningOpen", Resources.Template_Red_Warning_Open_16 },
            { "ElectricalTypicalWarningClosed", Resources.Typical_Red_Warning_Closed_16 },

            { "ProductNotSelected", Resources.cross_16 }
        };

        /// <summary>
        /// Returns null for an unknown key instead of throwing. A null argument makes ContainsKey
        /// throw ArgumentNullException.
        /// </summary>
        Image IImageService.GetImageByTypeDisplayString(string typeDisplayString)
        {
	        if (!fImageDictionary.ContainsKey(typeDisplayString))
	        {
		        return null;
	        }

	        return fImageDictionary[typeDisplayString];
        }

        /// <summary>
        /// Forwards to the private overload, which GetImageList also uses as its per-item
        /// projection.
        /// </summary>
        KeyValuePair<string, Image> IImageService.GetImageKeyValuePair(string typeDisplayString)
		{
			return GetImageKeyValuePair(typeDisplayString);
		}

        /// <summary>
        /// Always yields a pair whose key is the requested string, so callers can tell which
        /// lookups failed; the image is null when the key is missing, e.g. "Unknown" gives
        /// ("Unknown", null).
        /// </summary>
        private KeyValuePair<string, Image> GetImageKeyValuePair(string typeDisplayString)
        {
            if(!fImageDictionary.ContainsKey(typeDisplayString))
            {
                return new KeyValuePair<string, Image>(typeDisplayString, null);
            }

            // First scans the entries linearly with ordinal equality. The ContainsKey check above
            // guarantees a match, so First cannot throw here.
            return fImageDictionary.First(x => x.Key == typeDisplayString);
        }

        /// <summary>
        /// A null array makes ToList throw ArgumentNullException.
        /// </summary>
        List<KeyValuePair<string, Image>> IImageService.GetImageList(string[] typeDisplayString)
		{
			return GetImageList(typeDisplayString.ToList());
		}

		/// <summary>
		/// Gives one pair per input string in the same order, keeping duplicates and unknown
		/// strings; {"Panel", "X", "Panel"} gives three pairs, the middle one with a null image.
		/// </summary>
		private List<KeyValuePair<string, Image>> GetImageList(List<string> typeDisplayStrings)
		{
			return typeDisplayStrings.Select(GetImageKeyValuePair).ToList();
		}

        /// <summary>
        /// The three status methods differ only in the status icon overlaid on the same project
        /// view base image.
        /// </summary>
        Image IImageService.GetProjectViewValidImage()
        {
            return GetProjectViewImage(Resources.ProjectView_Valid_16);
		}

        Image IImageService.GetProjectViewRefreshImage()
        {
            return GetProjectViewImage(Resources.ProjectView_Refresh_16);
        }

        Image IImageService.GetProjectViewBusyCalculatingImage()
        {
            return GetProjectViewImage(Resources.ProjectView_Hourglass_16);
        }

        /// <summary>
        /// A new ImageBuilder is created on every call. It starts from the project view base image
        /// and overlays the status icon anchored to the right and bottom edges, and the method
        /// returns the builder's image after the overlay.
        /// </summary>
        private static Image GetProjectViewImage(Bitmap statusImage)
        {
            ImageBuilder imageBuilder = new ImageBuilder();
            imageBuilder.SetImage(Resources.ProjectView_32);
            imageBuilder.OverlayImage(statusImage, 0, ImageBuilder.XPositionImage.Right, ImageBuilder.YPositionImage.Bottom);

            return imageBuilder.Image;
        }

        /// <summary>
        /// Returns a resource image name, not an image. Several menu types share a name:
        /// Engineering, Logical and Scada all give "Engineering_16", while LogicalModules and
        /// ScadaModules get their own icons. Any type without a case yields an empty string, so
        /// callers must handle that value.
        /// </summary>
        string IImageService.GetImageStringByMenuItemType(MenuItemType menuItem)
		{
			switch (menuItem)
			{
				//Explorer folder types

				case MenuItemType.Dashboards:
					return "Dashboard_16";

                case MenuItemType.Documents:
					return "Document_16";

                case MenuItemType.Electrical:
				case MenuItemType.ElectricalModules:
					return "Electrical_16";

                case MenuItemType.Engineering:
				case MenuItemType.Logical:
				case MenuItemType.Scada:
			        return "Engineering_16";

                case MenuItemType.IO:
				case MenuItemType.IOModules:
				case MenuItemType.IOTemplates:
                case MenuItemType.IOTypicals:
				case MenuItemType.ModuleIOItems:
				case MenuItemType.TemplateIOItems:
				case MenuItemType.TypicalIOItems:
				case MenuItemType.LibraryData_IOFormatItems:
				case MenuItemType.LibraryData_IOModuleItems:
				case MenuItemType.LibraryData_IOTemplateItems:
					return "IO_16";

                case MenuItemType.Panel:
                case MenuItemType.TemplatePanel:
				    return "Panel_16";

				case MenuItemType.ProjectProductsStructure:
                    return "ProjectStructure_16";

                case MenuItemType.Projects:
                case MenuItemType.Project:
			        return "Project_16";

                case MenuItemType.Queries:
                case MenuItemType.Query:
					return "Report_16";

				case MenuItemType.LogicalModules:
			        return "Logical_16";

                case MenuItemType.ScadaModules:
                    return "Scada_16";

                //Data folder types

                case MenuItemType.LibraryData_ArticleAttributeListItems:
		            return "Attributes_16";

                case MenuItemType.LibraryData_ArticleItems:
		            return "Article_16";

                case MenuItemType.LibraryData_ArticleFilterItems:
		            return "attribute_filter_16";

                case MenuItemType.LibraryData_ArticleSelectionListItems:
                    return "selectionlist_16";

                // Shares the dashboard icon with the explorer Dashboards entry.
                case MenuItemType.LibraryData_Dashboard:
					return "Dashboard_16";

                // Library entries follow one colour per domain: Blue for document, Red for
                // electrical, Yellow for logical and Orange for scada, the same colours the
                // dictionary uses for modules, templates and typicals.
                case MenuItemType.LibraryData_DocumentFormatItems:
					return "Location_Format_Blue_16";

                case MenuItemType.LibraryData_DocumentModuleItems:
					return "Module_Blue_16";

				case MenuItemType.LibraryData_DocumentTemplateItems:
					return "Template_Blue_16";

                case MenuItemType.LibraryData_DocumentTypeItems:
					return "Template_Type_Blue_16";

                case MenuItemType.LibraryData_DocumentTypicalItems:
					return "Typical_Blue_16";

                case MenuItemType.LibraryData_ElectricalFormatItems:
					return "Location_Format_Red_16";

                case MenuItemType.LibraryData_ElectricalModuleItems:
					return "Module_Red_16";

				case MenuItemType.LibraryData_ElectricalTemplateItems:
					return "Template_Red_16";

                case MenuItemType.LibraryData_ElectricalTypeItems:
					return "Template_Type_Red_16";

                case MenuItemType.LibraryData_ElectricalTypicalItems:
					return "Typical_Red_16";

                case MenuItemType.LibraryData_Language:
					return "Language_16";

                case MenuItemType.LibraryData_Library:
					return "Library_Data_16";

                case MenuItemType.LibraryData_LogicalFormat:
					return "Location_Format_Yellow_16";

                case MenuItemType.LibraryData_LogicalModuleItems:
					return "Module_Yellow_16";

				case MenuItemType.LibraryData_LogicalTemplateItems:
					return "Template_Yellow_16";

                case MenuItemType.LibraryData_LogicalTypeItems:
					return "Template_Type_Yellow_16";

                case MenuItemType.LibraryData_LogicalTypicalItems:
					return "Typical_Yellow_16";

				// Both protocol item types use the value set icon.
				case MenuItemType.LibraryData_ProtocolItems:
				case MenuItemType.LibraryData_ProtocolItemsItems:
			        return "Value_Set_16";

				case MenuItemType.LibraryData_ProductInterfaceItems:
					return "Interfaces_16";

                case MenuItemType.LibraryData_ProductNameItems:
					return "Product_Names_16";

                case MenuItemType.LibraryData_ProductsItems:
					return "Products_16";

                case MenuItemType.LibraryData_ScadaFormatItems:
					return "Location_Format_Orange_16";

                case MenuItemType.LibraryData_ScadaModuleItems:
					return "Module_Orange_16";

				case MenuItemType.LibraryData_ScadaTemplateItems:
					return "Template_Orange_16";

                case MenuItemType.LibraryData_ScadaTypeItems:
					return "Template_Type_Orange_16";

                case MenuItemType.LibraryData_ScadaTypicalItems:
					return "Typical_Orange_16";

                // Both symbol item types share the tag icon.
                case MenuItemType.LibraryData_SymbolItems:
                case MenuItemType.LibraryData_SymbolTextItems:
					return "Tag_16";

                default:
					return string.Empty;
			}
		}
	}
}
