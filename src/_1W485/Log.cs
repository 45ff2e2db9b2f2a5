/*
 * Log window with a two-column grid, laid out by InitializeComponent.
 */
using System.Windows.Forms;

namespace _1W485
{
    public partial class Log : Form
    {
        public Log()
        {
            InitializeComponent();
        }
    }
}
