/*
 * Manages one OleDb connection to SQL Server for writing call records into the Pos_Calls table.
 * The connection string is built from a ConnectionInfo loaded from a config file under
 * SepidzFilePath, so that path must be set before the first build. The string is saved to
 * application settings with its password encrypted. openConnection closes and reopens the shared
 * sqlCon on every call. InserttoTable gets the next id from MaxId and inserts a callsepidz row,
 * and checkTable verifies that the table exists.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Net;

namespace Fenrarel
{
    public class Sepidz
    {
        private const string _SepidzFileName = "Server_Config.dll";
        private const string _SepidzTableName = "Pos_Calls";
        private string Provider;
        private  string _SepidzConStr;
        private string _SepidzFilePath;
        private ConnectionInfo _dbInfo;

        public string SepidzConStr
        {
            get { return _SepidzConStr; }
        }
        internal string SepidzFilePath
        {
            get
            {return _SepidzFilePath;}
            // Adds a trailing backslash when missing so that SepidzFilePath + SepidzFileName forms
            // a file path; a null value throws on Trim.
            set {
                if (value.Trim().EndsWith("\\"))
                    _SepidzFilePath = value;
                else
                    _SepidzFilePath = value + "\\";
            }
        }
        internal string SepidzFileName
        {
            get { return _SepidzFileName; }
        }
        internal string SepidzTableName
        {
            get { return _SepidzTableName; }
        }

        internal ConnectionInfo ConnectionInfoobject
        {
            get { return _dbInfo; }
            set { _dbInfo = value; }
        }

        /// <summary>
        /// Shared by every command in this class, and closed and reopened by openConnection on each
        /// use.
        /// </summary>
        OleDbConnection sqlCon = new OleDbConnection();

        public Sepidz()
        {
            _dbInfo = new ConnectionInfo();
        }

        /// <summary>
        /// An instance name that parses as an IP address gets port 1433 and the TCP/IP network
        /// library appended, so X becomes "X,1433;Network Library=DBMSSOCN". Host names and named
        /// instances are returned as they are.
        /// </summary>
        internal String IP(string InstanceName)
        {
            string  Result;
            IPAddress ip;
            if (IPAddress.TryParse(InstanceName, out ip))
                Result =  InstanceName + "," + "1433" + ";Network Library=DBMSSOCN";
            else
                Result = InstanceName;

            return Result;
            
        }

        internal string getConnectionString()
        {
            string constring = "";

            // The config file is read only while no instance name is loaded, so later calls reuse
            // the values already held in _dbInfo.
            if (string.IsNullOrEmpty(_dbInfo.InstanceName))
                _dbInfo.getInfoConnection(_SepidzFilePath + _SepidzFileName);
            
            // Mode 1 builds a SQL login string with user and password, and mode 0 uses Windows
            // authentication. Any other mode leaves constring empty, and that empty value is still
            // saved and returned.
            if (_dbInfo.aMode == 1) //This is SQL Server and user
                 constring= "Provider=" + "SQLOLEDB" + ";" + "Persist Security Info=True;Password=" + _dbInfo.PassWord
                                 + ";User ID="+ _dbInfo.UserName + ";" + "Initial Catalog=" + _dbInfo.DataBaseName + ";" + "Data Source=" + _dbInfo.InstanceName+";";

            else if (_dbInfo.aMode == 0) //This is SQL Server and integrated security

                constring = "Provider=" +"SQLOLEDB.1" + ";" + "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog= "
                          + _dbInfo.DataBaseName + ";Data Source=" + _dbInfo.InstanceName+";";

            //Write Connection string in settings
            Fenrarel.Properties.Settings.Default.Connection = ConnectionInfo.datapassword(constring);
            // Persists the copy whose password datapassword encrypted. The returned constring
            // keeps the plain password for immediate use, and checkTable later decrypts the saved
            // copy.
            Fenrarel.Properties.Settings.Default.Save();

            return constring;
        }//End of Get Connection String

        /// <summary>
        /// Always closes an open sqlCon first, then rebuilds the connection string when newcon is
        /// true or none is set yet. On success it copies the string in use to SepidzConStr and
        /// returns true. On failure it shows a message box, with its own text when the error says
        /// the server does not exist or access is denied, and returns false.
        /// </summary>
        internal bool openConnection(bool newcon)
        {
            if (sqlCon != null)
            {
                if (sqlCon.State != ConnectionState.Closed)
                    sqlCon.Close();
            }
            if (newcon)
                sqlCon.ConnectionString = getConnectionString();

            if (string.IsNullOrEmpty(sqlCon.ConnectionString))
                sqlCon.ConnectionString = getConnectionString();

            try
            {
                sqlCon.Open();
                _SepidzConStr = sqlCon.ConnectionString;
                return true;
            }
            catch (Exception Ex)
            {
                if (Ex.Message.Contains("SQL Server does not exist or access denied."))
                {
                    MessageBox.Show("SQL SERVER وجود ندارد و یا دسترسی امکان پذیر نیست.");
                }
                else
                    MessageBox.Show("اتصال انجام نشد. تنظیمات را بدرستی انجام دهید");
                return false;
            }
        }//End of Open Connection

        /// <summary>
        /// Returns the new row's IdNumber. It returns -1 if the connection cannot be opened or any
        /// step throws, showing the exception message first.
        /// </summary>
        internal int InserttoTable(string tableName, callsepidz calldetail)
        {
            try
            {
                OleDbCommand Cmd = new OleDbCommand();
                Cmd.CommandText = "Insert INTO " + tableName + " (IdNumber,LineNumber,TotalNumber,TarYY,TarMM,TarDD,Time) Values (?,?,?,?,?,?,?)";
                // The id is worked out as MAX+1 before the insert and written back into
                // calldetail; it is -1 if MaxId cannot connect.
                calldetail.IdNumber = MaxId(tableName);

                // OleDb binds '?' placeholders by position and ignores these names, so the calls
                // must stay in the column order of the INSERT.
                Cmd.Parameters.AddWithValue("@IdNumber", calldetail.IdNumber);
                Cmd.Parameters.AddWithValue("@LineNumber", calldetail.LineNumber);
                Cmd.Parameters.AddWithValue("@TotalNumber", calldetail.TotalNumber);
                Cmd.Parameters.AddWithValue("@TarYY", calldetail.TarYY);
                Cmd.Parameters.AddWithValue("@TarMM", calldetail.TarMM);
                Cmd.Parameters.AddWithValue("@TarDD", calldetail.TarDD);
                Cmd.Parameters.AddWithValue("@Time", calldetail.Time);

                Cmd.CommandType = CommandType.Text;
                Cmd.Connection = sqlCon;

                // MaxId has already opened sqlCon, but openConnection closes and reopens it here.
                if (openConnection(false))
                {
                    Cmd.ExecuteNonQuery();
                }
                else return -1;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return -1;
            }
            return calldetail.IdNumber;
        }

        /// <summary>
        /// Returns MAX(IdNumber)+1, so a maximum of 41 gives 42. An empty table yields DBNull,
        /// whose ToString is empty, so the first id is 1. Returns -1 when the connection cannot be
        /// opened.
        /// </summary>
        internal int MaxId(string tableName)
        {
            int curId = -1;
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.CommandText = "select Max(IdNumber) From " + tableName+" " ;
            Cmd.CommandType = CommandType.Text;
            Cmd.Connection = sqlCon;
            if (openConnection(false))
            {
                string r = Cmd.ExecuteScalar().ToString();
                if (string.IsNullOrEmpty(r))
                    curId = 1;
                else
                    curId = Convert.ToInt32(r) + 1;
            }
            return curId;
        }

        internal bool CheckExistFile(string FileName)
        {
            return File.Exists(FileName);
        }
        /// <summary>
        /// Returns true only when a user table named Pos_Calls exists under a provider whose name
        /// contains "SQL"; other providers get false without a query. If no connection string is
        /// saved yet, getConnectionString builds and saves one first. The saved string is decrypted
        /// before use. It replaces sqlCon's string only while the connection is closed, because
        /// OleDbConnection refuses a new string while open.
        /// </summary>
        internal bool checkTable()
        {
            try
            {
                if (string.IsNullOrEmpty(ConnectionInfo.databackpassword(Properties.Settings.Default.Connection))) getConnectionString();
                if (!string.IsNullOrEmpty(ConnectionInfo.databackpassword(Properties.Settings.Default.Connection)))
                {

                    if (sqlCon.State == ConnectionState.Closed)
                        sqlCon.ConnectionString = ConnectionInfo.databackpassword(Properties.Settings.Default.Connection);

                    OleDbCommand Cmd = new OleDbCommand("", sqlCon);
                    Provider = sqlCon.Provider;
                    if (Provider.Contains("SQL"))
                    {
                        // sysobjects rows with xtype 'U' are user tables, so any returned row
                        // means the table exists.
                        Cmd.CommandText = "select * from sysobjects where name='" + SepidzTableName + "' and xtype='U'";
                        if (openConnection(false))
                        {
                            try
                            {
                                using (OleDbDataReader Dr = Cmd.ExecuteReader())
                                    if (Dr.HasRows)
                                        return true;
                            }
                            catch (OleDbException ex)
                            {
                                MessageBox.Show(ex.Message);
                                sqlCon.Close();
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("check Main Table Error!");
                        }
                    }
                    Cmd.Dispose();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            return false;
        }
    }
}
