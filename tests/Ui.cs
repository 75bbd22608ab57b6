/*
 * Test helpers shared by the tests. Ui runs a timer that answers modal windows so the code under
 * test never blocks. Db creates and queries databases on a local server through MySqlConnector and
 * hosts the GeneralSetting panel in a form. Parallel runs are off because all tests share
 * Settings.Default, the open forms and one server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenrarel;
using Fenrarel.Properties;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fenrarel.Tests
{
    // Plays the user's part in the code's modal windows: while it lives, each message box
    // is read into Messages and closed, and any other dialog is handed to Dialog.
    sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public Action<Form> Dialog = form => form.Close();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread through the message loop, so it still fires
        /// while a modal dialog's own loop is running.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };

        public Ui()
        {
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A form counts as a message box only if its type has a non-public instance
                    // field named msgbox_text.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null) Dialog(form);
                    else
                    {
                        Messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer first keeps a tick from touching forms while they are disposed.
            // Every open form, including those from Db.Show, is then disposed, so the next test
            // starts with none.
            timer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and throws if no control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Sets a dialog's text box and check box, then closes it with the given result.
        public static Action<Form> Answer(DialogResult result, string text, bool check = false)
        {
            return form =>
            {
                form.Controls.OfType<TextBox>().First().Text = text;
                foreach (CheckBox box in form.Controls.OfType<CheckBox>()) box.Checked = check;
                form.DialogResult = result;
            };
        }
    }

    // The stand-in server of stubs/mariadb.sh, and the panel as the host program shows it.
    static class Db
    {
        public const string Sql = "Provider=SQLOLEDB.1;Password=fenrarel;Persist Security Info=True;User ID=fenrarel;Initial Catalog={0};Data Source=127.0.0.1";
        public const string Access = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=C:\\data\\{0}.accdb;Persist Security Info=False";

        public static void Create(string database, string sql = "")
        {
            // Connects with no default database, then drops, recreates and selects the database in
            // one batch, so any table in sql is made inside it.
            Run("", "DROP DATABASE IF EXISTS " + database + "; CREATE DATABASE " + database + "; USE " + database + "; " + sql);
        }

        public static List<object[]> Run(string database, string sql)
        {
            var rows = new List<object[]>();
            using (var con = new MySqlConnection("Server=127.0.0.1;User ID=fenrarel;Password=fenrarel;SslMode=None;Database=" + database))
            {
                con.Open();
                using (var reader = new MySqlCommand(sql, con).ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        public static List<string> Columns(string database, string table)
        {
            // database() is the Database of Run's connection, so only that database's table is
            // listed, with its columns in declared order.
            return Run(database, "select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' order by ordinal_position")
                .Select(r => r[0].ToString()).ToList();
        }

        // Saves the connection string as the panel does, shows the panel in a window and
        // chooses the detail table in its combo.
        public static GeneralSetting Show(string connection, string secTable = "")
        {
            Settings.Default.Connection = ConnectionInfo.datapassword(connection);
            Settings.Default.mainTable = "";
            Settings.Default.SecTable = "";
            Settings.Default.ItemTable = "";
            var panel = new GeneralSetting { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(panel);
            // The form is shown without a modal loop, so Ui's timer leaves it alone until
            // Ui.Dispose.
            form.Show();
            var combo = Ui.Find<ComboBox>(panel, "cmbTable");
            // FindStringExact gives -1 for a name not in the list, which leaves the combo with no
            // selection.
            if (secTable != "") combo.SelectedIndex = combo.FindStringExact(secTable);
            return panel;
        }
    }
}
