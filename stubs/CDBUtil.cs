// Stand-in for the maker's POSMySQL library (POSMySQL.POSControl.CDBUtil), which can't be had here:
// opens a connection to the MySQL-family server as the user that start.sh creates.
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection(string ipAddr, string dbName)
        {
            MySqlConnection conn = new MySqlConnection("Server=" + ipAddr + ";Database=" + dbName + ";Uid=pos;Pwd=pos;CharSet=utf8mb4;SslMode=Disabled");
            conn.Open();
            return conn;
        }
    }
}
