/*
 * Drives the GeneralSetting panel against a live database through the Db and Ui helpers. Each test
 * creates a database by name and shows the panel on a connection string for it. It then clicks
 * buttons, picks combo entries or ticks boxes the way a user would. Finally it checks the message
 * boxes gathered in ui.Messages, the saved Settings, and the tables and columns left on the
 * server. Any dialog the panel opens is handed to ui.Dialog, which fills it in or closes it with
 * OK or Cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Fenrarel.Properties;
using Xunit;

namespace Fenrarel.Tests
{
    public class GeneralSettingTests
    {
        [Fact]
        public void OpeningThePanelListsTheSavedDatabasesTables()
        {
            Db.Create("fen_open", "CREATE TABLE calls (id INT)");
            using (var ui = new Ui())
            {
                var panel = Db.Show(string.Format(Db.Sql, "fen_open"));
                Assert.Empty(ui.Messages);
                // txtshow keeps only the provider part; the rest of Db.Sql, including its
                // password, is not displayed.
                Assert.Equal("Provider=SQLOLEDB.1", Ui.Find<TextBox>(panel, "txtshow").Text);
                Assert.Equal("fen_open", Ui.Find<TextBox>(panel, "txtdatabase").Text);
                // The first entry stands for no table, the database's tables follow, and the last
                // entry is the one that starts a new table, as TheNewTableItem test shows by
                // picking Items.Count - 1.
                Assert.Equal(new[] { "<No table>", "calls", "<جدول جدید>" }, Ui.Find<ComboBox>(panel, "cmbTable").Items.Cast<string>());
                Assert.True(Ui.Find<GroupBox>(panel, "grbmain").Enabled);
            }
        }

        [Fact]
        public void APanelWhoseServerRefusesShowsTheMessageAndDisablesTheGroups()
        {
            using (var ui = new Ui())
            {
                // Only the password is wrong, so the server is reached but refuses the sign-in.
                // The stub turns AccessDenied into an OleDbException, and the panel shows its own
                // message, not the exception text.
                var panel = Db.Show(string.Format(Db.Sql, "fen_open").Replace("Password=fenrarel", "Password=wrong"));
                Assert.Equal(new[] { "SQL SERVER وجود ندارد و یا دسترسی امکان پذیر نیست." }, ui.Messages);
                Assert.False(Ui.Find<GroupBox>(panel, "grbmain").Enabled);
                // groupBox1 is the detail-table group that the create test makes visible; a failed
                // connection keeps it hidden.
                Assert.False(Ui.Find<GroupBox>(panel, "groupBox1").Visible);
            }
        }

        [Fact]
        public void TheConnectionButtonSavesTheEnteredStringEncryptedAndReconnects()
        {
            Db.Create("fen_link");
            string connection = string.Format(Db.Sql, "fen_link");
            using (var ui = new Ui())
            {
                // An empty string gives exactly one message while loading, before the connection
                // button has been used.
                var panel = Db.Show("");
                Assert.Equal(new[] { "اتصال انجام نشد. تنظیمات دیتابیس انجام دهید" }, ui.Messages);
                // The dialog is answered with OK and the full connection string typed in.
                ui.Dialog = Ui.Answer(DialogResult.OK, connection);
                Ui.Find<Button>(panel, "button1").PerformClick();
                // The setting must not hold the password in clear, yet databackpassword must give
                // back the exact string typed in.
                Assert.DoesNotContain("Password=fenrarel", Settings.Default.Connection);
                Assert.Equal(connection, ConnectionInfo.databackpassword(Settings.Default.Connection));
                Assert.Equal("fen_link", Ui.Find<TextBox>(panel, "txtdatabase").Text);
                Assert.True(Ui.Find<GroupBox>(panel, "grbmain").Enabled);

                string shown = null;
                // A second click must offer the saved string decrypted in the text box. Cancelling
                // must then leave the setting as it was.
                ui.Dialog = form => { shown = form.Controls.OfType<TextBox>().First().Text; form.DialogResult = DialogResult.Cancel; };
                Ui.Find<Button>(panel, "button1").PerformClick();
                Assert.Equal(connection, shown);
                Assert.Equal(connection, ConnectionInfo.databackpassword(Settings.Default.Connection));
            }
        }

        [Fact]
        public void TheCreateButtonMakesTheMainTableAndShowsTheDetailGroup()
        {
            Db.Create("fen_main");
            using (var ui = new Ui())
            {
                var panel = Db.Show(string.Format(Db.Sql, "fen_main"));
                var button = Ui.Find<Button>(panel, "btnmain");
                // btnmain is enabled while the main table is missing and is disabled once the main
                // table has been made.
                Assert.True(button.Enabled);
                button.PerformClick();
                Assert.Equal(new[] { "جدول جدید با موفقیت ساخته شد" }, ui.Messages);
                // The default main table is NumberList, and it is made with the id, line and
                // Number columns in that order.
                Assert.Equal(new[] { "id", "line", "Number" }, Db.Columns("fen_main", "NumberList"));
                Assert.False(button.Enabled);
                Assert.True(Ui.Find<GroupBox>(panel, "groupBox1").Visible);
            }
        }

        [Fact]
        public void ChoosingADetailTableTicksItsFieldsAndTheMainTableIsRefused()
        {
            // A column named CO plus a field name marks that field as present, so COStatus and
            // COHookon tick Status and Hookon while Time stays unticked.
            Db.Create("fen_pick", "CREATE TABLE NumberList (id INT); CREATE TABLE detail (id INT, COStatus INT, COHookon INT)");
            using (var ui = new Ui())
            {
                var panel = Db.Show(string.Format(Db.Sql, "fen_pick"));
                var combo = Ui.Find<ComboBox>(panel, "cmbTable");
                combo.SelectedIndex = combo.FindStringExact("detail");
                Assert.Equal("detail", Settings.Default.SecTable);
                Assert.True(Ui.Find<CheckBox>(panel, "Status").Checked);
                Assert.True(Ui.Find<CheckBox>(panel, "Hookon").Checked);
                Assert.False(Ui.Find<CheckBox>(panel, "Time").Checked);

                // The main table can't serve as the detail table. Picking it shows one message,
                // moves the combo back to its first entry and clears SecTable.
                combo.SelectedIndex = combo.FindStringExact("NumberList");
                Assert.Equal(new[] { "جدول اصلی قابل تغییر نمی باشد" }, ui.Messages);
                Assert.Equal(0, combo.SelectedIndex);
                Assert.Equal("", Settings.Default.SecTable);
            }
        }

        [Fact]
        public void TheNewTableItemCreatesTheTableOrGoesBackOnCancel()
        {
            Db.Create("fen_new", "CREATE TABLE NumberList (id INT)");
            using (var ui = new Ui())
            {
                var panel = Db.Show(string.Format(Db.Sql, "fen_new"));
                var combo = Ui.Find<ComboBox>(panel, "cmbTable");
                // The new-table dialog is answered with the name calls and the check box ticked,
                // and the new table then gets the id, line and Number columns.
                ui.Dialog = Ui.Answer(DialogResult.OK, "calls", true);
                combo.SelectedIndex = combo.Items.Count - 1;
                Assert.Equal(new[] { "id", "line", "Number" }, Db.Columns("fen_new", "calls"));
                Assert.Equal("calls", combo.SelectedItem);
                Assert.Equal("calls", Settings.Default.SecTable);

                // Cancel makes no table and returns the combo to its first entry; the show tables
                // check proves that no table named other was made.
                ui.Dialog = Ui.Answer(DialogResult.Cancel, "other");
                combo.SelectedIndex = combo.Items.Count - 1;
                Assert.Equal(0, combo.SelectedIndex);
                Assert.Equal(new[] { "calls", "NumberList" }, Db.Run("fen_new", "show tables").Select(r => r[0]).OrderBy(n => n));
            }
        }

        [Fact]
        public void TickingAFieldAddsItsColumnAndUntickingDropsIt()
        {
            Db.Create("fen_tick", "CREATE TABLE NumberList (id INT); CREATE TABLE detail (id INT, COStatus INT)");
            using (var ui = new Ui())
            {
                // detail is passed as the saved detail table, so each tick or untick alters its
                // columns at once.
                var panel = Db.Show(string.Format(Db.Sql, "fen_tick"), "detail");
                Ui.Find<CheckBox>(panel, "Recordfile").Checked = true;
                Ui.Find<CheckBox>(panel, "Hookoff").Checked = true;
                Ui.Find<CheckBox>(panel, "Time").Checked = true;
                Ui.Find<CheckBox>(panel, "Status").Checked = false;
                Assert.Empty(ui.Messages);
                var types = Db.Run("fen_tick", "select column_name, column_type from information_schema.columns where table_schema = database() and table_name = 'detail'")
                    .ToDictionary(r => r[0].ToString(), r => r[1].ToString());
                Assert.Equal(new[] { "COHookoff", "CORecordfile", "COTime", "id" }, types.Keys.OrderBy(k => k, StringComparer.Ordinal));
                // Recordfile is made 1000 wide, a bool field becomes bit(1), and other strings
                // take the varchar(255) that MariaDB reports for nvarchar.
                Assert.Equal("varchar(1000)", types["CORecordfile"]);
                Assert.Equal("bit(1)", types["COHookoff"]);
                Assert.Equal("varchar(255)", types["COTime"]);
                // ItemTable records the ticked Recordfile entry in TableName-Type-show-table#
                // form.
                Assert.Contains("Recordfile-System.String-True-2#", Settings.Default.ItemTable);

                // The column is dropped behind the panel's back, so the untick fails: the box goes
                // back to ticked and one message names the missing column.
                Db.Run("fen_tick", "ALTER TABLE detail DROP COLUMN COTime");
                var time = Ui.Find<CheckBox>(panel, "Time");
                time.Checked = false;
                Assert.True(time.Checked);
                Assert.Single(ui.Messages);
                Assert.Contains("COTime", ui.Messages[0]);
            }
        }

        [Fact]
        public void LoggingACallWritesTheMainAndDetailRows()
        {
            // NumberList's id is AUTO_INCREMENT, so InsertMainTable returns 1 and then 2. detail's
            // id is a plain key that the caller fills from the main row.
            Db.Create("fen_log", "CREATE TABLE NumberList (id INT AUTO_INCREMENT PRIMARY KEY, line INT, Number NVARCHAR(255));"
                + " CREATE TABLE detail (id INT PRIMARY KEY, line INT, Number NVARCHAR(255), COStatus NVARCHAR(255), COHookon BIT)");
            using (var ui = new Ui())
            {
                var panel = Db.Show(string.Format(Db.Sql, "fen_log"), "detail");
                Assert.True(panel.checkMainTable());
                Assert.True(panel.checkSecTable());
                int id = panel.InsertMainTable(2, "02188776655");
                Assert.Equal(1, id);
                Assert.Equal(2, panel.InsertMainTable(1, "09121234567"));
                var call = new tableInsert { id = id, Ln = 2, Number = "02188776655" };
                // The overload taking a tableInsert writes row 1 with COStatus, although
                // InsertSecTable is never called for id 1.
                Assert.True(panel.UpdateSecTable(call, "Status", "busy", typeof(string)));
                Assert.True(panel.InsertSecTable(new tableInsert { id = 2, Ln = 1, Number = "09121234567" }));
                // The overload without a tableInsert updates the row written last, so id 2 gets
                // COHookon = 1 and row 1 keeps '-'.
                Assert.True(panel.UpdateSecTable("Hookon", "True", typeof(bool)));
                // detail has no COTime column, so this gives false without showing any message.
                Assert.False(panel.UpdateSecTable("Time", "10:20", typeof(string)));
                Assert.Empty(ui.Messages);
                Assert.Equal(new[] { "1 2 02188776655 busy -", "2 1 09121234567 - 1" }, Db.Run("fen_log",
                    "select concat_ws(' ', id, line, Number, ifnull(COStatus, '-'), ifnull(COHookon + 0, '-')) from detail order by id").Select(r => r[0]));

                // A SecTable that names no existing table makes checkSecTable false.
                Settings.Default.SecTable = "missing";
                Assert.False(panel.checkSecTable());
            }
        }

        [Fact]
        public void AnAccessConnectionMakesTheTablesAndLogsACall()
        {
            Db.Create("fen_access");
            using (var ui = new Ui())
            {
                // An Access connection string makes the stub point at the local server and turns
                // on its Counter and YesNo translations.
                var panel = Db.Show(string.Format(Db.Access, "fen_access"));
                Assert.False(panel.checkMainTable());
                // Each table made, the main one here and calls below, shows the success message
                // once, hence the two equal messages.
                Ui.Find<Button>(panel, "btnmain").PerformClick();
                Assert.True(panel.checkMainTable());
                ui.Dialog = Ui.Answer(DialogResult.OK, "calls", true);
                var combo = Ui.Find<ComboBox>(panel, "cmbTable");
                combo.SelectedIndex = combo.Items.Count - 1;
                Assert.True(panel.checkSecTable());
                Ui.Find<CheckBox>(panel, "Hookoff").Checked = true;
                Ui.Find<CheckBox>(panel, "Status").Checked = true;

                int id = panel.InsertMainTable(3, "02155554444");
                Assert.Equal(1, id);
                Assert.True(panel.UpdateSecTable(new tableInsert { id = id, Ln = 3, Number = "02155554444" }, "Hookoff", "True", typeof(bool)));
                // Status is a text(255) column under Access, and the non-Latin value must come
                // back unchanged.
                Assert.True(panel.UpdateSecTable("Status", "آزاد", typeof(string)));
                Assert.Equal(new[] { "جدول جدید با موفقیت ساخته شد", "جدول جدید با موفقیت ساخته شد" }, ui.Messages);
                // COHookoff was made YesNo, which becomes BOOLEAN, so True is read back as 1.
                Assert.Equal(new[] { "1 3 02155554444 1 آزاد" }, Db.Run("fen_access",
                    "select concat_ws(' ', id, line, Number, COHookoff, COStatus) from calls").Select(r => r[0]));
            }
        }
    }
}
