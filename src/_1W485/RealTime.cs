/*
 * Real-time device window laid out by InitializeComponent; its timer raises timer_device_Tick.
 */
using System;
using System.Windows.Forms;

namespace _1W485
{
    public partial class RealTime : Form
    {
        public RealTime()
        {
            InitializeComponent();
        }

        private void timer_device_Tick(object sender, EventArgs e)
        {
        }
    }
}
