using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _1W485.Models;
using Properties = _RF4432.Properties;

namespace _1W485
{
    /// <summary>
    /// Writes the log rows of a device to its CSV file in the data folder.
    /// </summary>
    public class CSVDemo
    {
        /// <summary>
        /// Appends one row to the device's file (which 1: FileName, 2: Ds2450file). A new file gets
        /// the grid's column headers first. With MaxFileNum set, a file that reaches it is followed
        /// by a new file and the numbering starts again at 1.
        /// </summary>
        public static void NewWriteCSV(Device device, object[] row, DataGridView grid, MianForm mianForm, int which)
        {
            string path = Properties.Settings.Default.FilePath + "\\" + (which == 1 ? device.FileName : device.Ds2450file);
            bool isnew = !File.Exists(path) || new FileInfo(path).Length == 0;
            using (StreamWriter sw = new StreamWriter(path, true))
            {
                if (isnew && grid != null)
                    sw.WriteLine(string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
                sw.WriteLine(string.Join(",", row.Select(o => Convert.ToString(o))));
            }
            device.LoginId++;
            if (Properties.Settings.Default.MaxFileNum != 0 && device.LoginId > Properties.Settings.Default.MaxFileNum)
            {
                device.LoginId = 1;
                device.FileName = device.Address + (device.FmCount > 0 ? "-FM75-" : "-DS18b20-") + DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss") + ".csv";
                File.Create(Properties.Settings.Default.FilePath + "\\" + device.FileName).Close();
            }
        }
    }
}
