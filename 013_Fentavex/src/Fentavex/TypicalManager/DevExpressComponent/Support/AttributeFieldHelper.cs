/*
 * Keeps shared static state for one report at a time: its row type, its panel, project and
 * company-standard IDs, attribute rows keyed by string, and per-module dictionaries of such rows
 * keyed by Guid. ClearAttributeFieldHelper resets all of it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    internal static class AttributeFieldHelper
    {
        /// <summary>
        /// 当前报表类型
        /// </summary>
        internal static ReportAttributeField.DataRowType DataType { get; set; }

# region 自身属性值
        /// <summary>
        /// 报表对应的业务ID,比如当前
        /// </summary>
        internal static Guid PanelId { get; set; }
        /// <summary>
        /// 报表隶属项目ID
        /// </summary>
        internal static Guid ProjectId { get; set; }
        /// <summary>
        /// 报表隶属公司标准Id
        /// </summary>
        internal static Guid CompanyStandardId { get; set; }
        /// <summary>
        /// 属性数据信息,这里由于存在循环加载的机制,故先加载列信息,在进行数据赋值.
        /// </summary>
        internal static Dictionary<string, DataRow> AttributeValues { get; set; }
# endregion

# region 模组属性值
        /// <summary>
        /// 模组属性Id-属性值
        /// </summary>
        internal static Dictionary<Guid, Dictionary<string, DataRow>> ModuleAttributeValues { get; set; }
# endregion

        /// <summary>
        /// 清除当前帮助器中缓存信息
        /// </summary>
        internal static void ClearAttributeFieldHelper()
        {
            DataType = ReportAttributeField.DataRowType.UnKnown;
            // Guid.Empty stands for no current ID.
            PanelId = Guid.Empty;
            ProjectId = Guid.Empty;
            CompanyStandardId = Guid.Empty;
            // The ?. lets clearing run before the dictionaries are ever assigned; they are emptied
            // in place rather than set to null, so any reference already held stays valid.
            AttributeValues?.Clear();
            ModuleAttributeValues?.Clear();
        }
    }
}
