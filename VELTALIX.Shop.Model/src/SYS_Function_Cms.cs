/*
 * Serializable record for one CMS function entry, holding its code, name and URL, a TemplateID,
 * status, ad and order integers, and common memo, flag and version fields; no logic.
 */
using System;

namespace VELTALIX.Shop.Model
{
    /// <summary>
    /// CMS 功能项
    /// </summary>
    [Serializable]
    public class SYS_Function_Cms
    {
        public int CommID { get; set; }
        public string FuncCode { get; set; }
        public string FuncName { get; set; }
        public string FuncURL { get; set; }
        public int TemplateID { get; set; }
        public int FuncStatus { get; set; }
        public int FuncAD { get; set; }
        public int FunOrder { get; set; }
        public string CommMemo { get; set; }
        public int CommFlag { get; set; }
        public string CommVer { get; set; }
    }
}
