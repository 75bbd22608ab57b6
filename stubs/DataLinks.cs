// Stand-in for Windows' Data Link Properties dialog (MSDASC.DataLinks) and the
// ADO connection (ADODB.Connection), both COM, which Mono does not have.
// The dialog is one text box for the OLE DB connection string, with OK and Cancel.
using System.Windows.Forms;

namespace ADODB
{
    internal interface _Connection
    {
        string ConnectionString { get; set; }
    }

    internal class Connection : _Connection
    {
        public string ConnectionString { get; set; }
    }
}

namespace MSDASC
{
    internal class DataLinks
    {
        // Returns a new connection holding the entered string, or null on Cancel.
        public object PromptNew()
        {
            string text = Prompt("");
            if (text == null) return null;
            return new ADODB.Connection { ConnectionString = text };
        }

        // Edits the string of the connection passed in; false on Cancel.
        public bool PromptEdit(ref object connection)
        {
            ADODB._Connection cn = (ADODB._Connection)connection;
            string text = Prompt(cn.ConnectionString);
            if (text == null) return false;
            cn.ConnectionString = text;
            return true;
        }

        private static string Prompt(string connectionString)
        {
            using (Form frm = new Form())
            {
                TextBox txt = new TextBox { Name = "txtConnectionString", Text = connectionString, Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                frm.Text = "Data Link Properties";
                frm.ClientSize = new System.Drawing.Size(600, 60);
                frm.Controls.AddRange(new Control[] { ok, cancel, txt });
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                return frm.ShowDialog() == DialogResult.OK ? txt.Text : null;
            }
        }
    }
}
