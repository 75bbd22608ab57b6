/*
 * Modal dialog whose internal table-name box and check box callers read after OK.
 */
using System;
using System.Windows.Forms;

namespace Fenrarel
{
    public partial class FrmTableDialog : Form
    {
        public FrmTableDialog()
        {
            InitializeComponent();
        }
    }
}
