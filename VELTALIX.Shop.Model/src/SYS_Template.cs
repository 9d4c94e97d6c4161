/*
 * Serializable page template record: T_Body holds the template text alongside page type, page
 * number, note and common memo, flag and version fields; no logic.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// 页面模板
    /// </summary>
    [Serializable]
    public class SYS_Template
    {
        public int T_ID { get; set; }
        public int T_PageType { get; set; }
        public string T_PageTypeCN { get; set; }
        public string T_Note { get; set; }
        public int T_PageNo { get; set; }
        public string T_Body { get; set; }
        public string CommMemo { get; set; }
        public int CommFlag { get; set; }
        public string CommVet { get; set; }
    }
}
