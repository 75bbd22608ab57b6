/*
 * A settings panel that connects to a database through OLE DB, creates a main table of line and
 * number rows, and manages a detail table whose optional columns the user switches on and off. The
 * list of possible detail columns is kept in Settings.Default.ItemTable as '#'-separated records
 * of '-'-separated fields, which insertTable and RowTable seed and Loadtable and CheckedChanged
 * keep in step with the real table. Showing the control runs SetDatabase, then LoadDatabase, which
 * fills cmbTable and calls Loadtable to rebuild the checkboxes from the table's columns. At run
 * time InsertMainTable returns a new id, and InsertSecTable and both UpdateSecTable overloads
 * write the detail row under that id. All of these share the one OleCon connection and branch on
 * whether Provider contains "SQL" or "Microsoft", so Provider must be read from the connection
 * before they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using System.Linq;
using Fenrarel.Properties;
using TildaCIDHID.Public;

namespace Fenrarel
{
    public partial class GeneralSetting : UserControl
    {
        /// <summary>
        /// The one connection every method uses. OpenConnection replaces it, and its StateChange
        /// event drives grbmain.Enabled through CheckoleState.
        /// </summary>
        OleDbConnection OleCon;
        /// <summary>
        /// Provider name read from OleCon. A value containing "SQL" selects SQL Server syntax
        /// (nvarchar, IDENTITY, sysobjects). A value containing "Microsoft" selects Access-style
        /// DDL types (Counter, YesNo, Text). If it contains neither, most commands are skipped.
        /// </summary>
        string Provider = null;
        /// <summary>
        /// True when the selected detail table has both a line and a number column. It is also set
        /// from the new-table dialog's checkbox, and reset to false when no detail table is
        /// selected.
        /// </summary>
        internal bool tablefirst = false;
        /// <summary>
        /// Parsed column list that createcheckbox draws from. insertTable and Loadtable reassign
        /// it.
        /// </summary>
        internal List<tableItem> tableSource = new List<tableItem>();
        private List<tableInsert> tablecach = new List<tableInsert>();
        #region constractor

        /// <summary>
        /// InitializeComponent has to run first because the next lines and insertTable touch
        /// controls and settings. Seeding the column list here means tableSource is filled before
        /// the control is ever shown.
        /// </summary>
        public GeneralSetting()
        {
            InitializeComponent();
            // Stays disabled until a connection reaches a non-Closed state and CheckoleState turns
            // it on.
            grbmain.Enabled = false;
            groupBox1.Visible = false;
            insertTable();
        }
        #endregion

        /// <summary>
        /// Builds one column record and appends its serialized form to Settings.Default.ItemTable
        /// without saving. RowTable saves once after all appends. tablename becomes the column
        /// suffix and name is the caption. tb is 1 for the fixed main-table fields shown as labels,
        /// and 2 for optional detail columns shown as checkboxes. type is a CLR type name that
        /// CheckedChanged later resolves with Type.GetType.
        /// </summary>
        internal tableItem addtbl(string tablename,string name, bool ch ,byte tb, string type)
        {
            tableItem tbl = new tableItem();
            tbl.Name = name;
            tbl.TableName = tablename;
            tbl.Type = type;
            tbl.show = ch;
            tbl.table = tb;
            // Appending means a second call for the same column adds a duplicate record, which is
            // why RowTable empties the setting first.
            Settings.Default.ItemTable += convertTableitemtoString(tbl);
            return tbl;
        }

        /// <summary>
        /// Turns the stored string into items. The empty segment after the trailing '#' makes
        /// Fillitems return null, and that null is skipped. For example,
        /// "&lt;caption&gt;-Rings-System.String-False-2#" splits into that record plus "", giving a
        /// list of one item.
        /// </summary>
        internal List<tableItem> convertStringtoTableitem(string item)
        {
            List<tableItem> list = new List<tableItem>();
            string[] rows = getrows(item);
            foreach (string row in rows)
            {
                tableItem obj = Fillitems(row);
                if (obj != null) list.Add(obj);
            }
            return list;
        }

        internal string[] getrows(string item)
        {
            // There is no escaping, so captions, column names and type names must not contain '#'
            // or '-', or a record would split into the wrong fields.
            return item.Split('#');
        }

        /// <summary>
        /// Field order is Name (caption), TableName, Type, show, table, matching what
        /// convertTableitemtoString writes. bool.Parse or byte.Parse throw on a malformed field,
        /// and the caller's catch receives the exception.
        /// </summary>
        internal tableItem Fillitems(string item)
        {
            tableItem obj = new tableItem();
            string[] fields = item.Split('-');
            // Records with fewer than five fields become null. Any fields after the fifth are
            // ignored.
            if (fields.Length >4)
            {
                obj.Name = fields[0];
                obj.TableName = fields[1];
                obj.Type = fields[2];
                obj.show = bool.Parse(fields[3]);
                obj.table = byte.Parse(fields[4]);
            }
            else obj = null;
            return obj;
        }

        /// <summary>
        /// Writes the same record format as convertTableitemtoString, one record per item, each
        /// ending in '#'. bool.ToString writes "True"/"False", which bool.Parse in Fillitems reads
        /// back.
        /// </summary>
        internal string convertListtabletoString(List<tableItem> item)
        {
            string result = "";
            foreach(tableItem obj in item)
            {
                result += obj.Name + '-' + obj.TableName + '-' + obj.Type + '-' + obj.show.ToString() + '-' + obj.table.ToString()+'#';
            }
            return result;
        }

        internal string convertTableitemtoString(tableItem item)
        {
            return item.Name + '-' + item.TableName + '-' + item.Type +'-'+ item.show.ToString()+'-'+item.table.ToString()+'#';
        }

        /// <summary>
        /// Resets the column list to the fifteen defaults. LineNumber and Number have table 1 and
        /// become labels. The other thirteen have table 2 and start unchecked.
        /// </summary>
        internal void RowTable()
        {
         try{
            // Cleared and saved before the adds because addtbl only appends. Without this, every
            // call would duplicate the whole list.
            if (Settings.Default.ItemTable != null)
            {
                    Settings.Default.ItemTable = "";
                    Settings.Default.Save();
            }
                addtbl("LineNumber", "شماره خط", true, 1, typeof(string).ToString());
                addtbl("Number", "شماره تلفن ورودی", true, 1, typeof(string).ToString());
            addtbl("DialNumber", "شماره تلفن خروجی", false, 2, typeof(string).ToString());
            addtbl("PersianDate", "تاریخ شمسی", false, 2, typeof(string).ToString());
            addtbl("Date", "تاریخ میلادی", false, 2, typeof(string).ToString());
           addtbl("Time", "زمان", false, 2, typeof(string).ToString());
            addtbl("Rings", "تعداد زنگ ", false, 2, typeof(string).ToString());
            // Hookoff and Hookon are the only Boolean columns. TypeToDbType maps them to bit on
            // SQL Server and YesNo on Access. Every other column maps to a text type.
            addtbl("Hookoff", "برداشتن گوشی", false, 2, typeof(bool).ToString());
            addtbl("Hookon", "گذاشتن گوشی", false, 2, typeof(bool).ToString());
            addtbl("Duration", "زمان مکالمه", false, 2, typeof(string).ToString());
            addtbl("Recordfile", "مسیر و نام فایل ضبط شده", false, 2, typeof(string).ToString());
            addtbl("Recording", "وضعیت ضبط", false, 2, typeof(string).ToString());
            addtbl("Filename", "نام فایل", false, 2, typeof(string).ToString());
            addtbl("Status", "وضعیت خط", false, 2, typeof(string).ToString());
            addtbl("onoff", "وضعیت اتصال کالرآیدی", false, 2, typeof(string).ToString());
            // One save persists all fifteen appended records.
            Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Unexpected exception");
            }
        }

        internal void insertTable()
        {
            try
            {

                // The main table name is forced to NumberList every time, so any other stored
                // value is overwritten.
                Settings.Default.mainTable = "NumberList";
                Settings.Default.Save();
                // Defaults are rebuilt only when no detail table is chosen. A chosen table keeps
                // its saved show flags until Loadtable resyncs them.
                if (string.IsNullOrEmpty(Settings.Default.SecTable)) RowTable();
                tableSource = convertStringtoTableitem(Settings.Default.ItemTable);
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), "Unexpected exception"); }
        }

        /// <summary>
        /// Copies the saved connection string into txtconnstring, which also refreshes txtshow
        /// through TextChanged, then opens it. Returns false with a message when nothing is saved
        /// or opening throws.
        /// </summary>
        internal bool SetDatabase()
        {
            try
            {
                if (!String.IsNullOrEmpty(Settings.Default.Connection))
                {
                    txtconnstring.Text = Settings.Default.Connection;
                    return OpenConnection();
                }
                else
                {
                    MessageBox.Show("اتصال انجام نشد. تنظیمات دیتابیس انجام دهید");
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Connect Database Error!");
                return false;
            }
        }

        /// <summary>
        /// Each call makes a fresh connection and hooks CheckoleState, so state changes on the new
        /// object still update grbmain.
        /// </summary>
        internal void newconnection()
        {
            OleCon = new OleDbConnection();
            OleCon.StateChange += new StateChangeEventHandler(CheckoleState);

        }
        /// <summary>
        /// Always starts from a new connection object, closing any open one first. The text in
        /// txtconnstring goes through ConnectionInfo.databackpassword before use, while
        /// button1_Click stores text after ConnectionInfo.datapassword.
        /// </summary>
        internal Boolean OpenConnection()
        {
            if (OleCon != null) { if (OleCon.State != ConnectionState.Closed) OleCon.Close(); }
            newconnection();
            OleCon.ConnectionString = ConnectionInfo.databackpassword(txtconnstring.Text);
            try
            {
                OleCon.Open();
                return true;
            }
            catch (Exception ex)
            {
                // Matching on the exception message selects the server-not-found message. Any
                // other failure gets the general message. Both paths return false.
                if (ex.Message.Contains("SQL Server does not exist or access denied."))
                {
                    MessageBox.Show("SQL SERVER وجود ندارد و یا دسترسی امکان پذیر نیست.");

                }
                else MessageBox.Show("اتصال انجام نشد. تنظیمات را بدرستی انجام دهید");
                return false;
            }
        }
        /// <summary>
        /// Reuses OleCon when it exists and only reopens it if its state is exactly Closed. A new
        /// connection is made only when OleCon is null, and in that case txtconnstring.Text is
        /// assigned directly rather than through databackpassword. Open failures show the message
        /// and return false.
        /// </summary>
        internal Boolean CheckConnection()
        {
            if (OleCon == null)
            {
                newconnection();
                OleCon.ConnectionString = txtconnstring.Text;
            }
            try
            {
                if (OleCon.State == ConnectionState.Closed) OleCon.Open();
                return true;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
        }
        /// <summary>
        /// Every Open and Close in this file passes through here. That is why grbmain briefly
        /// disables and re-enables when Loadtable closes and reopens the connection.
        /// </summary>
        internal void CheckoleState(object sender, StateChangeEventArgs ev)
        {
            grbmain.Enabled = !(ev.CurrentState == ConnectionState.Closed);
        }

        /// <summary>
        /// Rebuilds cmbTable with "&lt;No table&gt;" at index 0, the database's tables next, and
        /// the new-table item last. It then restores the saved SecTable, sets btnmain and calls
        /// Loadtable. Errors from any step are shown in one message box.
        /// </summary>
        internal void LoadDatabase()
        {
            try
            {
                if (txtconnstring.Text != "")
                {
                    if (CheckConnection())
                    {
                        if (OleCon.State == ConnectionState.Open)
                        {
                            // The selection is cleared before the item list is replaced.
                            cmbTable.SelectedIndex = -1;
                            Provider = OleCon.Provider;
                            // SQL Server branch. The four restrictions for the Tables schema are
                            // catalog, schema, table name and table type, so only dbo base tables
                            // are listed. In the result rows, column 2 is the table name and
                            // column 3 its type.
                            if (Provider.Contains("SQL"))
                            {
                                txtdatabase.Text = OleCon.Database;
                                string[] restrictions = new string[4];
                                restrictions[1] = "dbo";
                                restrictions[3] = "TABLE";
                                DataTable dt = OleCon.GetSchema("Tables", restrictions);
                                cmbTable.Items.Clear();
                                cmbTable.Items.Add("<No table>");
                                foreach (DataRow row in dt.Rows)
                                    if (0 <= string.Compare(row[3].ToString(), "TABLE"))
                                        cmbTable.Items.Add(row[2].ToString());
                                cmbTable.Items.Add("<جدول جدید>");
                                // The handler is detached so the programmatic selection below does
                                // not save SecTable, call Loadtable, or open the new-table dialog.
                                // SelectionChangeCommitted fires only on user action, so only
                                // SelectedIndexChanged needs removing.
                                cmbTable.SelectedIndexChanged -= new EventHandler(cmbTable_SelectionChangeCommitted);
                                // FindStringExact gives -1 if the saved table no longer exists,
                                // and the next check then falls back to "<No table>".
                                if (!string.IsNullOrEmpty(Settings.Default.SecTable)) cmbTable.SelectedIndex = cmbTable.FindStringExact(Settings.Default.SecTable);
                                if (cmbTable.SelectedIndex== -1)
                                {
                                    cmbTable.SelectedIndex = 0;
                                }
                                cmbTable.SelectedIndexChanged += new EventHandler(cmbTable_SelectionChangeCommitted);

                            }
                            else if (Provider.Contains("Microsoft"))
                            {
                                // Access branch. Only the table-type restriction is set, because
                                // there is no dbo schema to filter on.
                                string[] restrictions = new string[4];
                                restrictions[3] = "Table";
                                DataTable dt = OleCon.GetSchema("Tables", restrictions);
                                cmbTable.Items.Clear();
                                cmbTable.Items.Add("<No table>");
                                foreach (DataRow row in dt.Rows)
                                    if (0 <= string.Compare(row[3].ToString(), "TABLE"))
                                        cmbTable.Items.Add(row[2].ToString());
                                cmbTable.Items.Add("<جدول جدید>");
                                cmbTable.SelectedIndexChanged -= new EventHandler(cmbTable_SelectionChangeCommitted);
                                if (!string.IsNullOrEmpty(Settings.Default.SecTable)) cmbTable.SelectedIndex = cmbTable.FindStringExact(Settings.Default.SecTable);
                                if (cmbTable.SelectedIndex == -1)
                                {
                                    cmbTable.SelectedIndex = 0;
                                }
                                cmbTable.SelectedIndexChanged += new EventHandler(cmbTable_SelectionChangeCommitted);
                            }
                            
                        }
                    }
                    // Redraws the list after it has been repopulated.
                    cmbTable.Refresh();
                }
                // The button is enabled only when NumberList is not among the listed tables and
                // the connection is open. Its EnabledChanged handler then shows groupBox1 exactly
                // when the button is disabled. For example, once NumberList is listed,
                // FindStringExact returns its index, btnmain becomes disabled and the detail panel
                // appears.
                btnmain.Enabled = cmbTable.FindStringExact(Settings.Default.mainTable) == -1 && OleCon.State != ConnectionState.Closed;
                // Runs even when no connection was made, so the checkboxes are still rebuilt, from
                // the default list in that case.
                Loadtable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Get data from database Error!");
            }
        }

        /// <summary>
        /// Removes the labels and checkboxes made by the previous call, then lays out new ones.
        /// Labels go in grbmain (table 1) and checkboxes in groupBox1 (table 2). ToList takes a
        /// snapshot so removing controls does not change the collection being enumerated. btnmain
        /// and pnltable are not labels or checkboxes, so they stay.
        /// </summary>
        internal void createcheckbox(int NumberOfRecords, List<tableItem> tableItems)
        {
            foreach(Control cont in grbmain.Controls.Cast<Control>().ToList())
            {
                if (cont is Label) grbmain.Controls.Remove(cont);
            }
            grbmain.Refresh();
            foreach (Control cont in groupBox1.Controls.Cast<Control>().ToList())
            {
                if (cont is CheckBox) groupBox1.Controls.Remove(cont);
            }
            groupBox1.Refresh();
            int i = 1;//beginning of line for number
            int Number = 1;//beginning of line for number
            // rows counts every item, including the table-1 ones. With the fifteen defaults, rows
            // is 7. At the designer sizes (groupBox1 360 high, pnltable 37), tableheight is
            // (360-37-50)/8 = 34 in integer division.
            int rows = NumberOfRecords / 2;
            int tablewidth = groupBox1.Width;
            int tableheight =(groupBox1.Height-pnltable.Height-50)/ (rows + 1);
            foreach (tableItem obj in tableItems)
            {
                if (obj.table == 1)
                {
                    
                    Label label = new Label();
                    label.Tag = Number.ToString();
                    label.Text = obj.Name;
                    label.AutoSize = true;
                    label.RightToLeft = RightToLeft.Yes;
                    // Only the first two table-1 items get a position: number 1 right of centre
                    // and number 2 left of centre, vertically centred above btnmain. A third would
                    // keep the default location.
                    if (Number == 1) label.Location = new Point(grbmain.Width / 2 + 150, (grbmain.Height-btnmain.Height) / 2 );
                    else if (Number == 2) label.Location = new Point(grbmain.Width / 2 - 150, (grbmain.Height - btnmain.Height) / 2);
                    grbmain.Controls.Add(label);
                    Number++;
                }
                if (obj.table == 2)
                {
                   
                    CheckBox checkBox1 = new CheckBox();
                    // Checkboxes 1 to rows go in the right column at y = i*tableheight + pnltable
                    // height. Later ones go in the left column, restarting from row 1. With the
                    // defaults, checkbox 8 lands at (width/2-150, 1*34+37).
                    checkBox1.Tag = i.ToString();
                    checkBox1.Text = obj.Name;
                    // Name is set to the column name so Loadtable can find the checkbox with
                    // Controls.Find and CheckedChanged can match it back to its record.
                    checkBox1.Name = obj.TableName;
                    checkBox1.Checked = obj.show;
                    // Attached after Checked is set, so the initial state does not fire an ALTER
                    // TABLE.
                    checkBox1.CheckedChanged += new EventHandler(CheckedChanged);
                    checkBox1.AutoSize = true;
                    checkBox1.RightToLeft = RightToLeft.Yes;
                    if (i <= rows) checkBox1.Location = new Point(tablewidth / 2 + 150, i * tableheight+pnltable.Height);
                    else checkBox1.Location = new Point(tablewidth / 2 - 150, (i - rows) * tableheight+pnltable.Height);
                    checkBox1.Anchor = AnchorStyles.Right;
                    groupBox1.Controls.Add(checkBox1);
                    i++;
                }
            }
            grbmain.Refresh();
            groupBox1.Refresh();
        }

        /// <summary>
        /// Rebuilds the checkboxes and, when a real table is selected, makes each column's show
        /// flag match whether a "CO"+TableName column actually exists. It also sets tablefirst from
        /// the presence of line and number columns. The corrected list is saved. A marquee progress
        /// bar is visible while this runs.
        /// </summary>
        internal void Loadtable()
        {
         try
            {
            progressBar1.Visible = true;
            progressBar1.Style = ProgressBarStyle.Marquee;
                // With "<No table>" or nothing selected, the list returns to the defaults before
                // drawing.
                if (cmbTable.SelectedIndex == -1 || cmbTable.SelectedIndex==0)
                {
                    RowTable();
                   tableSource= convertStringtoTableitem( Settings.Default.ItemTable);
                }

            createcheckbox(tableSource.Count, tableSource);
            if (cmbTable.SelectedIndex > 0)
                {

                    if (OleCon != null) if (OleCon.State != ConnectionState.Closed)
                        {
                            if (cmbTable.SelectedIndex != -1)
                            {
                                Boolean hasNumber = false;
                                Boolean hasLine = false;
                                tablefirst = false;
                                String TableName = cmbTable.SelectedItem.ToString();
                                // Column-schema restrictions are catalog, schema, table name and
                                // column name. Only the table name is given, so every column of
                                // that table is returned.
                                DataTable table = OleCon.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
                                new object[] { null, null, TableName, null });
                                int i1;
                                for (i1 = 0; i1 <= table.Rows.Count - 1; i1++)
                                {
                                    if (table.Rows[i1]["COLUMN_NAME"].ToString().ToLower() == "line") hasLine = true;
                                    if (table.Rows[i1]["COLUMN_NAME"].ToString().ToLower() == "number") hasNumber = true;
                                    // Stops scanning as soon as both names are found. Names are
                                    // compared in lower case, so "Line" and "NUMBER" also count.
                                    if (hasNumber && hasLine && !this.tablefirst)
                                    {
                                        tablefirst = true;
                                        break;
                                    }
                                }
                                foreach (tableItem obj in tableSource)
                                {
                                    // Each flag is reset and then recomputed from the table, so
                                    // the real columns override whatever the settings held.
                                    obj.show = false;
                                    for(i1=0;i1<table.Rows.Count;i1++)
                                    {
                                        // Detail columns are created as "CO" + TableName, so the
                                        // prefix is added before comparing. For example,
                                        // "COStatus" matches "Status".
                                        if (("CO" + obj.TableName).ToLower()==table.Rows[i1]["COLUMN_NAME"].ToString().ToLower())
                                        {
                                            obj.show = true;
                                        }
                                    }

                                    // Searches groupBox1 and its children by Name. The type and
                                    // name checks below skip anything that is not the matching
                                    // checkbox.
                                    var ctrls = groupBox1.Controls.Find(obj.TableName, true);
                                    if (ctrls.Length > 0)
                                    {
                                        Control x = ctrls[0];
                                        if (x is CheckBox && x.Name == obj.TableName)
                                        {
                                            (x as CheckBox).CheckedChanged -= new EventHandler(CheckedChanged);
                                            (x as CheckBox).Checked = obj.show;
                                            (x as CheckBox).CheckedChanged += new EventHandler(CheckedChanged);
                                        }
                                    }
                                }
                                // Persists the flags as read from the table, so CheckedChanged
                                // later starts from the same state the user sees.
                                Settings.Default.ItemTable = convertListtabletoString(tableSource);
                                Settings.Default.Save();
                            }
                            // Closing and reopening fires StateChange twice, turning grbmain off
                            // and back on.
                            OleCon.Close();
                            CheckConnection();
                        }
                }
                else
                {
                    // No detail table is selected, so the flag is cleared.
                    this.tablefirst = false;
                }
                progressBar1.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs when the user toggles a detail checkbox. Checking adds a column named "CO" plus the
        /// record's TableName and unchecking drops it. On SQL Server, checking Status runs "ALTER
        /// TABLE [t] ADD COStatus nvarchar(255)". On Access, checking Hookoff runs "ALTER TABLE [t]
        /// ADD COHookoff YesNo". Success saves the new flag. An OleDbException reverts the
        /// checkbox.
        /// </summary>
        internal void CheckedChanged(object sender, EventArgs e)
        {
            // Stays 0 when the provider matches neither name, and TypeToDbType then returns
            // "Integer".
            byte TableType = 0;
            OleDbCommand ComPlus = new OleDbCommand("", OleCon);
            CheckBox checkBox = sender as CheckBox;
            if (CheckConnection())
            {
                // The list is re-read from settings rather than taken from tableSource, so the
                // saved string is the one that gets updated.
                List<tableItem> items = convertStringtoTableitem(Settings.Default.ItemTable);
               
                tableItem item=items.Find(x => x.TableName == checkBox.Name);
                // Provider must already be set by LoadDatabase or a table check, since it is read
                // here without a null check.
                if (Provider.Contains("SQL")) TableType = 1;
                else if (Provider.Contains("Microsoft")) TableType = 2;
                if (item != null)
                {
                    if (checkBox.Checked)
                    {
                        // nvarchar from TypeToDbType has no length on SQL Server, so one is added
                        // here: 1000 for Recordfile, 255 otherwise. Access types come back
                        // complete, for example text(255).
                        if (TableType == 1 && TypeToDbType(Type.GetType(item.Type), TableType) == "nvarchar")
                        {
                            if (checkBox.Name == "Recordfile" && TypeToDbType(Type.GetType(item.Type), TableType) == "nvarchar")
                                ComPlus.CommandText = "ALTER TABLE [" + cmbTable.Text + "] ADD CO" + item.TableName + " " + TypeToDbType(Type.GetType(item.Type), TableType) + "(1000)";
                            else ComPlus.CommandText = "ALTER TABLE [" + cmbTable.Text + "] ADD CO" + item.TableName + " " + TypeToDbType(Type.GetType(item.Type), TableType) + "(255)";
                        }
                        else ComPlus.CommandText = "ALTER TABLE [" + cmbTable.Text + "] ADD CO" + item.TableName + " " + TypeToDbType(Type.GetType(item.Type), TableType);
                    }
                    else ComPlus.CommandText = "ALTER TABLE [" + cmbTable.Text + "] DROP COLUMN CO" + item.TableName;
                    // CheckConnection has already tried to open the connection. This only guards
                    // against a state other than Open.
                    if (OleCon.State == ConnectionState.Open)
                    {
                        try
                        {
                            ComPlus.ExecuteNonQuery();
                            item.show = checkBox.Checked;
                            Settings.Default.ItemTable = convertListtabletoString(items);
                            Settings.Default.Save();
                        }
                        catch (OleDbException x)
                        {
                            checkBox.CheckedChanged -= new EventHandler(CheckedChanged);
                            // The handler is detached while the box is flipped back, so the revert
                            // does not issue the opposite ALTER TABLE. Settings are not saved on
                            // this path, so the stored flag keeps its old value.
                            checkBox.Checked = !checkBox.Checked;
                            item.show = checkBox.Checked;
                            checkBox.CheckedChanged += new EventHandler(CheckedChanged);
                            MessageBox.Show(x.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show("check change Error!");
                    }
                }
            }
            ComPlus.Dispose();
        }

        #region static function

        /// <summary>
        /// typep 1 gives SQL Server type names and 2 gives Access names. Any other type or typep
        /// falls through to "Integer". The SQL string type is returned without a length, which
        /// callers add.
        /// </summary>
        public static string TypeToDbType(Type T, byte typep)
        {
            if(typep==1)
            switch (T.FullName)
            {
                case "System.Int64": return "Integer"; 
                case "System.Int32": return "Integer";
                case "System.Int16": return "Integer";
                case "System.Boolean": return "bit";
                case "System.String": return "nvarchar";
                case "System.DateTime": return "DateTime";

            }
            else
                if (typep == 2)
                switch (T.FullName)
                {
                    case "System.Int64": return "Integer";
                    case "System.Int32": return "Integer";
                    case "System.Int16": return "Integer";
                    case "System.Boolean": return "YesNo"; 
                    case "System.String": return "text(255)";
                    case "System.DateTime": return "DateTime";

                }
            return "Integer";
        }

        /// <summary>
        /// Gives the OleDbType for command parameters, used by UpdateSecTable. Int16 maps to
        /// Integer, DateTime to DBTimeStamp, and any unlisted type to Integer.
        /// </summary>
        public static OleDbType TypeToDbType(Type T)
        {
            switch (T.FullName)
            {
                case "System.Int64": return OleDbType.BigInt;
                case "System.Int32": return OleDbType.Integer;
                case "System.Int16": return OleDbType.Integer;
                case "System.Boolean": return OleDbType.Boolean;
                case "System.String": return OleDbType.VarChar;
                case "System.DateTime": return OleDbType.DBTimeStamp;

            }
                return OleDbType.Integer;
        }

        #endregion

        /// <summary>
        /// Builds one checkbox per public property of CalllogDetail, found by reflection. It uses
        /// the same two-column layout as createcheckbox but without the pnltable offset. For each
        /// property name that differs from Settings.Default.SettingsKey, a settings property of
        /// that type is registered and saved.
        /// </summary>
        private void LoadDll()
        {
            Type pType = typeof(CalllogDetail);
            PropertyInfo[] prop = pType.GetProperties();
            int i = prop.Length;
            CheckBox checkBox1;
            int Number = 1;//beginning of line for number
            // With 10 properties, rows is 5 and each row is (height-50)/6 pixels apart. Numbers 1
            // to 5 go right and 6 to 10 go left.
            int rows = i / 2;
            int tablewidth = groupBox1.Width;
            int tableheight = (groupBox1.Height - 50) / (rows + 1);
            foreach(PropertyInfo inf in prop)
            {
                string propertyName = inf.Name;
                checkBox1 = new CheckBox();
                checkBox1.Tag = Number.ToString();
                checkBox1.Text = propertyName;
                checkBox1.CheckedChanged += new EventHandler(CheckedChanged);
                checkBox1.AutoSize = true;
                checkBox1.RightToLeft = RightToLeft.Yes;
                if (Number <= rows) checkBox1.Location = new Point(tablewidth / 2 + 150, Number * tableheight);
                else checkBox1.Location = new Point(tablewidth / 2 - 150, (Number - rows) * tableheight);
                checkBox1.Anchor = AnchorStyles.Right;
                groupBox1.Controls.Add(checkBox1);
                if (Settings.Default.SettingsKey != propertyName)
                {
                    SettingsProperty settingsProperty = new SettingsProperty(propertyName);
                    settingsProperty.PropertyType = System.Type.GetType(inf.PropertyType.FullName);
                    Settings.Default.Properties.Add(settingsProperty);
                    Settings.Default.Save();
                }
                Number++;
            }
        }

        /// <summary>
        /// Returns true only when a table named Settings.Default.mainTable exists. SQL Server
        /// queries sysobjects for a user table (xtype 'U'), while Access scans the Tables schema.
        /// Any non-OleDb exception is swallowed and reported as false.
        /// </summary>
        internal Boolean checkMainTable()
        {
            try
            {
                if (!string.IsNullOrEmpty(Settings.Default.mainTable))
                {
                    if (!string.IsNullOrEmpty(txtconnstring.Text))
                    {
                        if (CheckConnection())
                        {
                            OleDbCommand ComPlus = new OleDbCommand();
                            ComPlus.Connection = OleCon;
                            Provider = OleCon.Provider;
                            if (Provider.Contains("SQL"))
                            {
                                // OLE DB uses positional '?' placeholders, so the parameter name
                                // below is only a label and the order of Add calls is what binds
                                // the value.
                                ComPlus.CommandText = "select * from sysobjects where name=? and xtype='U'";
                                ComPlus.Parameters.Add("@paramName", OleDbType.VarWChar, 255).Value = Settings.Default.mainTable;
                                if (OleCon.State == ConnectionState.Open)
                                {
                                    try
                                    {
                                        // The using blocks dispose the command and reader even
                                        // when returning true from inside them.
                                        using (ComPlus)
                                        using (OleDbDataReader reader = ComPlus.ExecuteReader())
                                            if (reader.HasRows) return true;
                                    }
                                    catch (OleDbException x)
                                    {

                                        MessageBox.Show(x.Message);
                                        // Closing on error fires StateChange, which disables
                                        // grbmain.
                                        OleCon.Close();
                                        return false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("check Main Table Error!");
                                }
                            }
                            else if (Provider.Contains("Microsoft"))
                            {
                                string[] restrictions = new string[4];
                                restrictions[3] = "Table";
                                if (OleCon.State == ConnectionState.Open)
                                {
                                    try
                                    {
                                        DataTable dt = OleCon.GetSchema("Tables", restrictions);
                                        foreach (DataRow row in dt.Rows)
                                            if (0 <= string.Compare(row[3].ToString(), "TABLE"))
                                                if (row[2].ToString() == Settings.Default.mainTable) return true;
                                    }
                                    catch (OleDbException x)
                                    {
                                        MessageBox.Show(x.Message);
                                        OleCon.Close();
                                        return false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("check Main Table Error!");
                                }
                               
                            }
                            // Reached only when the table was not found.
                            ComPlus.Dispose();
                        }
                    }
                }
            }
            catch (Exception) { } 
            return false;
        }
        /// <summary>
        /// Same existence check as checkMainTable, for Settings.Default.SecTable. There is no outer
        /// try here, so exceptions other than OleDbException reach the caller.
        /// </summary>
        internal Boolean checkSecTable()
        {

            if (!string.IsNullOrEmpty(Settings.Default.SecTable))
            {
                if (CheckConnection())
                {
                    OleDbCommand ComPlus = new OleDbCommand();
                    ComPlus.Connection = OleCon;
                    Provider = OleCon.Provider;
                    if (Provider.Contains("SQL"))
                    {
                        ComPlus.CommandText = "select * from sysobjects where name=? and xtype='U'";
                        ComPlus.Parameters.Add("@paramName", OleDbType.VarWChar, 255).Value = Settings.Default.SecTable;
                        if (OleCon.State == ConnectionState.Open)
                        {
                            try
                            {
                                using (ComPlus)
                                using (OleDbDataReader reader = ComPlus.ExecuteReader())
                                    if (reader.HasRows)
                                        return true;
                            }
                            catch (OleDbException x)
                            {
                                MessageBox.Show(x.Message);
                                OleCon.Close();
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("check Secound Table Error!");
                        }
                    }
                    else if (Provider.Contains("Microsoft"))
                    {
                        string[] restrictions = new string[4];
                        restrictions[3] = "Table";
                        if (OleCon.State == ConnectionState.Open)
                        {
                            try
                            {
                                DataTable dt = OleCon.GetSchema("Tables", restrictions);
                                foreach (DataRow row in dt.Rows)
                                    if (0 <= string.Compare(row[3].ToString(), "TABLE"))
                                        if (row[2].ToString() == Settings.Default.SecTable) return true;
                            }
                            catch (OleDbException x)
                            {
                                MessageBox.Show(x.Message);
                                OleCon.Close();
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("check Secound Table Error!");
                        }
                    }
                    ComPlus.Dispose();
                }
            }
            return false;
        }
        /// <summary>
        /// Inserts one line/number row into the main table and returns its new id. It returns 0
        /// when the connection fails, the provider matches neither branch, or the insert throws.
        /// That id is what InsertSecTable and UpdateSecTable key detail rows on.
        /// </summary>
        internal int InsertMainTable(int Ln, string Num)
        {
            OleDbCommand ComPlus;
         
            try
            {
                if(CheckConnection()){
                ComPlus = new OleDbCommand();
                ComPlus.Connection = OleCon;
            if (Provider.Contains("SQL"))
                        {
                            // On SQL Server, the insert and SELECT @@IDENTITY go in one batch, and
                            // the scalar result is converted through its string form to int.
                            ComPlus.CommandText = "INSERT INTO [" + Settings.Default.mainTable + "] ([line],[Number]) VALUES(?,?);Select @@IDENTITY as newId; ";
                            ComPlus.Parameters.Add("@paramLine", OleDbType.Integer, 2).Value = Ln;
                            ComPlus.Parameters.Add("@paramNumber", OleDbType.VarChar, 255).Value = Num;
                            try
                            {
                                return Convert.ToInt32(ComPlus.ExecuteScalar().ToString());
                            }
                            catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }

                        }
                        else if (Provider.Contains("Microsoft"))
                        {
                            // For Access, the identity is fetched by a second command on the same
                            // connection, since @@Identity is scoped to the connection that did
                            // the insert.
                            ComPlus.CommandText = "INSERT INTO [" + Settings.Default.mainTable + "] ([line],[Number]) VALUES(?,?)";
                            ComPlus.Parameters.Add("@paramLine", OleDbType.Integer, 2).Value = Ln;
                            ComPlus.Parameters.Add("@paramNumber", OleDbType.VarChar, 255).Value = Num;
                            try
                            {
                                ComPlus.ExecuteNonQuery();
                                ComPlus.CommandText = "Select @@Identity";
                                return (int)ComPlus.ExecuteScalar();
                            }
                            catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }
                        }
                        }
            }
            catch (OleDbException ex) { MessageBox.Show(ex.Message, "InsertMainTable"); }
            return 0;
        }
       
        /// <summary>
        /// Returns true when the detail table has both line and number columns, compared in lower
        /// case. InsertSecTable then copies those values. This method does not open the connection,
        /// so OleCon must already be open.
        /// </summary>
        internal Boolean MaintableinSec()
        {
            DataTable table = OleCon.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
         new object[] { null, null, Settings.Default.SecTable, null });
            bool hasLine = false;
            bool hasNumber = false;
            for (int i = 0; i <= table.Rows.Count - 1; i++)
            {
                if (table.Rows[i]["COLUMN_NAME"].ToString().ToLower() == "line") hasLine = true;
                if (table.Rows[i]["COLUMN_NAME"].ToString().ToLower() == "number") hasNumber = true;
                if (hasNumber && hasLine) return true;
                
            }
            return false;
        }

        /// <summary>
        /// Writes a detail row whose id equals the main row's id, first deleting any row already
        /// holding that id. Calling it twice for id 42 still leaves one row. If the count query
        /// fails, Rows stays 0 and the delete is skipped. A failed delete returns false before any
        /// insert.
        /// </summary>
        internal Boolean InsertSecTable(tableInsert tblmain)
        {
            Int32 Rows;
            OleDbCommand ComPlus;
            try {
                if (CheckConnection())
                {
                    Rows = 0;
                    ComPlus = new OleDbCommand("SELECT Count(*) FROM [" + Settings.Default.SecTable + "] Where Id=" + tblmain.id, OleCon);
                    try { Rows = (int)ComPlus.ExecuteScalar(); }
                    catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }
                    ComPlus.Dispose(); ComPlus = null;
                    if (Rows > 0)
                    {
                        ComPlus = new OleDbCommand("DELETE FROM [" + Settings.Default.SecTable + "] WHERE [ID]=" + tblmain.id, OleCon);
                        try { ComPlus.ExecuteScalar();} catch (OleDbException ex)
                        { MessageBox.Show(ex.Message, "Error Message"); return false; }
                        ComPlus.Dispose(); ComPlus = null;
                    }
                    ComPlus = new OleDbCommand();
                    ComPlus.Connection = OleCon;
                    // Line and Number are copied only when the detail table has those columns,
                    // matching the layout createSectable builds when maintbl is true.
                    if (MaintableinSec())
                    {
                        ComPlus.CommandText = "INSERT INTO [" + Settings.Default.SecTable + "] ([ID],[Line],[Number]) VALUES(?,?,?)";
                        ComPlus.Parameters.Add("@paramID", OleDbType.Integer, 2).Value = tblmain.id;
                        ComPlus.Parameters.Add("@paramLine", OleDbType.Integer, 2).Value = tblmain.Ln;
                        ComPlus.Parameters.Add("@paramNum", OleDbType.VarChar, 255).Value = tblmain.Number;
                    }
                    else
                    {
                        ComPlus.CommandText = "INSERT INTO [" + Settings.Default.SecTable + "] ([ID]) VALUES(?)";
                        ComPlus.Parameters.Add("@paramID", OleDbType.Integer, 2).Value = tblmain.id;

                    }
                    try
                    {
                        ComPlus.ExecuteNonQuery();
                        return true;
                    }
                    catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }
                }
                }
            catch (OleDbException ex) { MessageBox.Show(ex.Message, "InsertSecTable"); }
            return false;
        }

        /// <summary>
        /// Sets column "CO"+ColumName on the row with the highest id in the detail table. It does
        /// nothing and returns false when the table is empty, or when the column is not marked as a
        /// shown detail column in the saved list. Callers can therefore pass any column name and
        /// only enabled columns are written.
        /// </summary>
        internal Boolean UpdateSecTable(string ColumName,string Data,Type ty)
        {
            Int32 Rows;
            OleDbCommand ComPlus;
            try
            {
                if (CheckConnection())
                {
                    Rows = 0;
                    ComPlus = new OleDbCommand("SELECT Count(*) FROM [" + Settings.Default.SecTable + "]", OleCon);
                    try { Rows = (int)ComPlus.ExecuteScalar(); }
                    catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }
                    ComPlus.Dispose(); ComPlus = null;
                    if (Rows > 0)
                    {
                        List<tableItem> table = convertStringtoTableitem(Settings.Default.ItemTable).FindAll(x => x.table == 2 &&x.show==true);
                        if (table.Find(tn=>tn.TableName==ColumName) != null)
                        { 
                        ComPlus = new OleDbCommand();
                        ComPlus.Connection = OleCon;
                            ComPlus.CommandText = "UPDATE  [" + Settings.Default.SecTable + "] SET CO"+ColumName+" = ? WHERE id= (SELECT MAX(id) FROM ["+ Settings.Default.SecTable +"])";
                            // The parameter type comes from ty through the OleDbType overload. For
                            // example, typeof(bool) gives OleDbType.Boolean, while Data is always
                            // passed as a string.
                            ComPlus.Parameters.Add("@param1", TypeToDbType(ty)).Value = Data;
                        try
                            {ComPlus.ExecuteNonQuery();return true;}
                            catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }
                        }
                    }
                }
            }
                catch (OleDbException ex) { MessageBox.Show(ex.Message, "UpdateSecTable"); }
            return false;
        }
        /// <summary>
        /// Updates one column of the detail row for a specific id, creating that row through
        /// InsertSecTable first if it is missing. An id of 0 returns false at once. Unlike the
        /// other overload, this one does not check the saved column list, so an absent column
        /// surfaces as an OleDbException message.
        /// </summary>
        internal Boolean UpdateSecTable(tableInsert tableid,string ColumName, string Data, Type ty)
        {
            OleDbCommand ComPlus;
            try
            {
                if (tableid.id != 0)
                {
                    if (CheckConnection())
                    {
                        ComPlus = new OleDbCommand();
                        ComPlus.Connection = OleCon;
                        ComPlus.CommandText = "SELECT * FROM [" + Settings.Default.SecTable + "] WHERE (id=?)";
                        ComPlus.Parameters.Add("@Con", OleDbType.Integer, 2).Value = tableid.id;
                        try
                        {
                            bool found;
                            // The using closes the reader before InsertSecTable runs its own
                            // commands on the same connection.
                            using (OleDbDataReader reader = ComPlus.ExecuteReader()) found = reader.HasRows;
                            if (!found) InsertSecTable(tableid);
                        }
                        catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }
                        ComPlus.Parameters.Clear();
                        ComPlus = new OleDbCommand();
                        ComPlus.Connection = OleCon;
                        ComPlus.CommandText = "UPDATE ["+Settings.Default.SecTable+"] SET CO"+ColumName+ " = ? WHERE id=?";
                        ComPlus.Parameters.Add("@paramColum", TypeToDbType(ty)).Value = Data;
                        ComPlus.Parameters.Add("@Con", OleDbType.Integer, 2).Value = tableid.id;
                        try { ComPlus.ExecuteNonQuery();return true; }
                        catch (OleDbException ex) { MessageBox.Show(ex.Message, "Error Message"); }

                    }
                }
            }
            catch (OleDbException ex) { MessageBox.Show(ex.Message, "UpdateSecTable"); }
            return false;
        }

        /// <summary>
        /// Creates the NumberList table with an auto-numbered id plus line and Number columns. On
        /// success, LoadDatabase relists the tables, which disables btnmain now that the table
        /// exists. Provider and an open OleCon are required.
        /// </summary>
        public void createMaintable()
        {
            string tablename = Settings.Default.mainTable;
            OleDbCommand ComPlus;
            
            if (Provider.Contains("SQL"))
            {
                 ComPlus = new OleDbCommand();
                 ComPlus.Connection = OleCon;
                // The IF NOT EXISTS guard makes the SQL Server version harmless if the table
                // already exists. The connection is closed before LoadDatabase, whose
                // CheckConnection reopens it.
                ComPlus.CommandText = "IF NOT EXISTS (select * from sysobjects where name='" + tablename + "' and xtype='U')CREATE TABLE  " + tablename + "([id] INT IDENTITY(1,1) PRIMARY KEY , [line] Integer,[Number] [nvarchar](255))";
                if (OleCon.State == ConnectionState.Open)
                {
                    try
                    {
                        ComPlus.ExecuteNonQuery();
                        MessageBox.Show("جدول جدید با موفقیت ساخته شد");
                        OleCon.Close();
                        LoadDatabase();
                    }
                    catch (OleDbException x)
                    {

                        MessageBox.Show(x.Message);
                        OleCon.Close();
                    }
                }
                else
                {
                    MessageBox.Show("create Main table Error!");
                }

                ComPlus.Dispose();
            }
            else if (Provider.Contains("Microsoft"))
            {
                 ComPlus = new OleDbCommand();
                ComPlus.Connection = OleCon;
                // The Access statement has no existence guard, so an existing table makes it fail.
                // The failure is shown as a message and the connection is closed.
                ComPlus.CommandText = "CREATE TABLE " + tablename + " ([id] Counter Primary Key , [line] Integer,[Number] Text(255))";
                if (OleCon.State == ConnectionState.Open)
                {
                    try
                    {
                        ComPlus.ExecuteNonQuery();
                        MessageBox.Show("جدول جدید با موفقیت ساخته شد");
                        LoadDatabase();
                    }
                    catch (OleDbException x)
                    {

                        MessageBox.Show(x.Message);
                        OleCon.Close();
                    }
                }
                else
                {
                    MessageBox.Show("create Main table Error!");
                }

                ComPlus.Dispose();
            }

        }

        /// <summary>
        /// Creates the detail table with a plain integer primary key rather than an identity,
        /// because its ids are copied from the main table by InsertSecTable. With maintbl true it
        /// also gets line and Number columns, which MaintableinSec then detects. On success the
        /// name is saved as SecTable and LoadDatabase refreshes the list.
        /// </summary>
        public void createSectable(string tableName, bool maintbl)
        {
            if (OleCon.State == ConnectionState.Closed) OleCon.Open();
            OleDbCommand ComPlus = new OleDbCommand();
            ComPlus.Connection = OleCon;
            if (Provider.Contains("SQL"))
            {
                if (maintbl) ComPlus.CommandText = "CREATE TABLE " + tableName +" ([id] INTEGER PRIMARY KEY , [line] Integer,[Number] [nvarchar](255))";
                else ComPlus.CommandText = "CREATE TABLE " + tableName + " ([id] INTEGER PRIMARY KEY )";
                if (OleCon.State == ConnectionState.Open)
                {
                    try
                    {
                        ComPlus.ExecuteNonQuery();
                        MessageBox.Show("جدول جدید با موفقیت ساخته شد");
                       Settings.Default.SecTable = tableName;
                        Settings.Default.Save();

                        LoadDatabase();
                    }
                    catch (OleDbException x)
                    {

                        MessageBox.Show(x.Message);
                        OleCon.Close();
                    }
                }
                else
                {
                    MessageBox.Show("Create Secound table Error!");
                }
            }
            else if (Provider.Contains("Microsoft"))
            {
                if (maintbl) ComPlus.CommandText = "CREATE TABLE " + tableName + "([id] Integer Primary Key, [line] Integer ,[Number] Text(255))";
                else ComPlus.CommandText = "CREATE TABLE " + tableName+"([id] Integer Primary Key)";
                if (OleCon.State == ConnectionState.Open)
                {
                    try
                    {
                        ComPlus.ExecuteNonQuery();
                        MessageBox.Show("جدول جدید با موفقیت ساخته شد");
                        Settings.Default.SecTable = tableName;
                        Settings.Default.Save();
                        LoadDatabase();
                    }
                    catch (OleDbException x)
                    {

                        MessageBox.Show(x.Message);
                        OleCon.Close();
                    }
                }
                else
                {
                    MessageBox.Show("Create Secound table Error!");
                }
            }
            ComPlus.Dispose();
        }
      
        /// <summary>
        /// Attached to both SelectionChangeCommitted and SelectedIndexChanged, so it runs for user
        /// picks and for index changes made in code. Setting SelectedIndex inside it re-enters the
        /// handler. Choosing the last item opens FrmTableDialog to create a table, choosing the
        /// main table is refused, and any other choice is saved as SecTable before Loadtable runs.
        /// </summary>
        private void cmbTable_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbTable.SelectedIndex != -1)
            {
                if (cmbTable.SelectedItem.ToString() == "<جدول جدید>")
                {

                    FrmTableDialog frm = new FrmTableDialog();

                    DialogResult result = frm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The typed name is wrapped in brackets for the CREATE TABLE statement.
                        // The list is then searched for the unbracketed name.
                        string table = '[' + frm.txttable.Text + ']';

                        this.tablefirst = frm.chmaintable.Checked;
                        createSectable(table, tablefirst);
                        cmbTable.Refresh();
                        cmbTable.SelectedIndex = cmbTable.FindStringExact(frm.txttable.Text);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Cancelling the dialog returns to "<No table>", and that re-entrant
                        // change clears SecTable.
                        cmbTable.SelectedIndex = 0;
                    }

                }
                if (cmbTable.SelectedItem != null)
                {
                    // The comparison ignores case, so picking "numberlist" is refused too and the
                    // selection resets to index 0.
                    if(cmbTable.SelectedItem.ToString().ToLower()==Settings.Default.mainTable.ToLower())
                    {
                        MessageBox.Show("جدول اصلی قابل تغییر نمی باشد");
                        cmbTable.SelectedIndex = 0;
                    }
                    // Index 0 means no detail table, which is stored as an empty string.
                    // insertTable treats that as the cue to rebuild the defaults.
                    if (cmbTable.SelectedIndex == 0) Settings.Default.SecTable = "";
                    else Settings.Default.SecTable = cmbTable.SelectedItem.ToString();
                    Settings.Default.Save();
                    Loadtable();
                }

            }
        }
        private void GeneralSetting_VisibleChanged(object sender, EventArgs e)
        {
            
            // Only the transition to visible reloads. On hiding, nothing is closed or cleared.
            if (this.Visible)
            {
                if (SetDatabase())
                {
                    LoadDatabase();
                }
                else
                {
                    grbmain.Enabled = false;
                    groupBox1.Visible = false;
                }
                
            }
        }

        /// <summary>
        /// Opens the OLE DB Data Link dialog: a new connection when the box is empty, otherwise an
        /// edit of the current one. The result goes through ConnectionInfo.datapassword, is saved,
        /// opened and loaded. The save and reload also run after the dialog throws, using whatever
        /// text is in the box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            MSDASC.DataLinks dataLinks = new MSDASC.DataLinks();
            ADODB._Connection cn;

            if (txtconnstring.Text == string.Empty)
            {
                try
                {
                    cn = (ADODB._Connection)dataLinks.PromptNew();
                    txtconnstring.Text = cn.ConnectionString.ToString();
                }
                catch
                {
                    MessageBox.Show("به دیتابیسی متصل نشد");
                }
            }
            else
            {
                string ConnectionString = ConnectionInfo.databackpassword(txtconnstring.Text);
                cn = new ADODB.Connection();
                cn.ConnectionString = ConnectionString;
                object o = cn;
                try
                {
                    // PromptEdit returns false when the user backs out, and the databackpassword
                    // text is then put back before being passed through datapassword again below.
                    if (dataLinks.PromptEdit(ref o))
                    {
                        txtconnstring.Text = cn.ConnectionString;

                    }
                    else txtconnstring.Text = ConnectionString;
                }
                catch
                {
                    MessageBox.Show("به دیتابیسی متصل نشد");
                }
            }
            txtconnstring.Text = ConnectionInfo.datapassword(txtconnstring.Text);
            Settings.Default.Connection = txtconnstring.Text;
            Settings.Default.Save();
            OpenConnection();
            LoadDatabase();



        }

        private void txtdatabase_TextChanged(object sender, EventArgs e)
        {
            // An empty database name hides the box, and its VisibleChanged handler then hides the
            // label as well.
            txtdatabase.Visible = txtdatabase.Text != "";
        }

        private void txtdatabase_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the label in step with the box whenever its visibility changes.
            lblDatabase.Visible = txtdatabase.Visible;
        }

        private void btnmain_Click(object sender, EventArgs e)
        {
            createMaintable();
        }

        private void btnmain_EnabledChanged(object sender, EventArgs e)
        {
            // The detail panel is shown only when btnmain is disabled (the main table exists, or
            // there is no open connection) and a connection object has been created.
            groupBox1.Visible = !btnmain.Enabled && OleCon != null;
        }

        private void txtconnstring_TextChanged(object sender, EventArgs e)
        {
            // Shows only the part before the first ';'. For example, "Provider=SQLOLEDB;Data
            // Source=x" shows "Provider=SQLOLEDB", and text without ';' is shown whole.
            int end = txtconnstring.Text.IndexOf(";");
            txtshow.Text = end >= 0 ? txtconnstring.Text.Substring(0, end) : txtconnstring.Text;
        }
    }
}
