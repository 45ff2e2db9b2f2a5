/*
 * Form with three read-only text boxes, for DS18b20, DS2413 and DS2450.
 */
using System.Windows.Forms;

namespace _1W485
{
    public partial class ShiForm : Form
    {
        public ShiForm()
        {
            InitializeComponent();
        }
    }
}
