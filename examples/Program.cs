using System;
using System.Windows.Forms;

namespace Fenrarel.Example
{
    // The host program's part: one window holding the settings panel.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form frm = new Form();
            frm.Text = "Fenrarel";
            frm.ClientSize = new System.Drawing.Size(656, 631);
            frm.Controls.Add(new GeneralSetting { Dock = DockStyle.Fill });
            Application.Run(frm);
        }
    }
}
