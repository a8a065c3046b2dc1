/*
 * Reads and writes rows of the MySQL MenuDept table over an open connection that the caller
 * supplies and keeps ownership of. Each column maps to the ClsMenuDeptModel property of the same
 * name. The two reads wrap their results in lists. Insert and update loop over a list and pass
 * each model, with their own SQL text, to executeMenuDept, so both statements share one
 * parameter-binding path.
 */
using System;
using System.Collections.Generic;

//database
using MySql.Data.MySqlClient;

//POSMySQL
using POSMySQL.POSControl;

//ClsModel
using ClsModel;

namespace ClsService
{
    public class MenuDeptService
    {
        public List<ClsMenuDeptModel> getMaxMenuDeptID(CDBUtil db, MySqlConnection conn)
        {
            List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>();
            ClsMenuDeptModel menuDeptModel = new ClsMenuDeptModel();

            // IFNULL turns an empty table's NULL into 0, so Convert.ToInt32 always gets a number;
            // with ids 3 and 7 stored, the result is 7.
            MySqlCommand cmd = new MySqlCommand("SELECT IFNULL(MAX(MenuDeptID), 0) FROM MenuDept", conn);
            menuDeptModel.MenuDeptID = Convert.ToInt32(cmd.ExecuteScalar());

            // The list always holds exactly one model, and only MenuDeptID is set; the other
            // properties keep their defaults.
            menuDeptList.Add(menuDeptModel);
            return menuDeptList;
        }

        public List<ClsMenuDeptModel> getMenuDept(CDBUtil db, MySqlConnection conn, int id)
        {
            List<ClsMenuDeptModel> menuDeptList = new List<ClsMenuDeptModel>();

            // The id is bound as a parameter, not spliced into the SQL; when no row matches, the
            // loop never runs and an empty list is returned.
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM MenuDept WHERE MenuDeptID = @MenuDeptID", conn);
            cmd.Parameters.AddWithValue("@MenuDeptID", id);

            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    ClsMenuDeptModel menuDeptModel = new ClsMenuDeptModel();
                    // Convert.ToInt32 and Convert.ToDateTime throw on a DBNull column, while
                    // DBNull.ToString gives an empty string, so only the name columns tolerate
                    // NULL.
                    menuDeptModel.MenuDeptID = Convert.ToInt32(reader["MenuDeptID"]);
                    menuDeptModel.ProductLevelID = Convert.ToInt32(reader["ProductLevelID"]);
                    menuDeptModel.MenuGroupID = Convert.ToInt32(reader["MenuGroupID"]);
                    menuDeptModel.MenuDeptName_0 = reader["MenuDeptName_0"].ToString();
                    menuDeptModel.MenuDeptName_1 = reader["MenuDeptName_1"].ToString();
                    menuDeptModel.MenuDeptName_2 = reader["MenuDeptName_2"].ToString();
                    menuDeptModel.MenuDeptOrdering = Convert.ToInt32(reader["MenuDeptOrdering"]);
                    menuDeptModel.UpdateDate = Convert.ToDateTime(reader["UpdateDate"]);
                    menuDeptList.Add(menuDeptModel);
                }
            }
            return menuDeptList;
        }

        public void insertMenuDept(CDBUtil db, MySqlConnection conn, List<ClsMenuDeptModel> menuDeptList)
        {
            // Each model runs as its own command with no transaction, so an exception stops the
            // loop and leaves earlier rows already executed; an empty list does nothing.
            foreach (ClsMenuDeptModel menuDeptModel in menuDeptList)
            {
                executeMenuDept(conn, menuDeptModel, "INSERT INTO MenuDept (MenuDeptID, ProductLevelID, MenuGroupID, MenuDeptName_0, MenuDeptName_1, MenuDeptName_2, MenuDeptOrdering, UpdateDate) " +
                                                     "VALUES (@MenuDeptID, @ProductLevelID, @MenuGroupID, @MenuDeptName_0, @MenuDeptName_1, @MenuDeptName_2, @MenuDeptOrdering, @UpdateDate)");
            }
        }

        public void updateMenuDept(CDBUtil db, MySqlConnection conn, List<ClsMenuDeptModel> menuDeptList)
        {
            foreach (ClsMenuDeptModel menuDeptModel in menuDeptList)
            {
                // MenuDeptID appears only in the WHERE clause, so it selects the row and is never
                // changed; an id that matches no row changes nothing and raises no error.
                executeMenuDept(conn, menuDeptModel, "UPDATE MenuDept SET ProductLevelID = @ProductLevelID, MenuGroupID = @MenuGroupID, MenuDeptName_0 = @MenuDeptName_0, MenuDeptName_1 = @MenuDeptName_1, " +
                                                     "MenuDeptName_2 = @MenuDeptName_2, MenuDeptOrdering = @MenuDeptOrdering, UpdateDate = @UpdateDate WHERE MenuDeptID = @MenuDeptID");
            }
        }

        /// <summary>
        /// Binds all eight parameters for every statement, so the placeholder names in sql must
        /// match these names exactly; both the INSERT and the UPDATE text use all eight.
        /// </summary>
        protected void executeMenuDept(MySqlConnection conn, ClsMenuDeptModel menuDeptModel, string sql)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("@MenuDeptID", menuDeptModel.MenuDeptID);
            cmd.Parameters.AddWithValue("@ProductLevelID", menuDeptModel.ProductLevelID);
            cmd.Parameters.AddWithValue("@MenuGroupID", menuDeptModel.MenuGroupID);
            cmd.Parameters.AddWithValue("@MenuDeptName_0", menuDeptModel.MenuDeptName_0);
            cmd.Parameters.AddWithValue("@MenuDeptName_1", menuDeptModel.MenuDeptName_1);
            cmd.Parameters.AddWithValue("@MenuDeptName_2", menuDeptModel.MenuDeptName_2);
            cmd.Parameters.AddWithValue("@MenuDeptOrdering", menuDeptModel.MenuDeptOrdering);
            cmd.Parameters.AddWithValue("@UpdateDate", menuDeptModel.UpdateDate);
            cmd.ExecuteNonQuery();
        }
    }
}
