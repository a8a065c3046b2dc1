/*
 * Holds one MenuDept row as plain properties, which MenuDeptService fills from reader columns of
 * the same names and binds as SQL parameters.
 */
using System;

namespace ClsModel
{
    public class ClsMenuDeptModel
    {
        public int MenuDeptID { get; set; }
        public int ProductLevelID { get; set; }
        public int MenuGroupID { get; set; }
        public string MenuDeptName_0 { get; set; }
        public string MenuDeptName_1 { get; set; }
        public string MenuDeptName_2 { get; set; }
        public int MenuDeptOrdering { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
