/*
 * Declares the delegate types through which UI updates, log writes, alarms, timer stops and mail
 * sends are handed around as method references. WriteFile has the same parameters as
 * CSVDemo.NewWriteCSV, so that method can be bound to it.
 */
using System.Collections;
using System.Windows.Forms;
using _1W485.Models;

namespace _1W485
{
    public delegate void SelectNodes(string address);
    public delegate void SetMessage(string msg);
    public delegate void AlarmShow(Device device);
    public delegate void ChangShiTemp(RichTextBox richtextbox, ArrayList Temarrylist);
    public delegate void ChangShiState(RichTextBox richtextbox, ArrayList statelist);
    public delegate void ChangShiAD(RichTextBox richtextbox, ArrayList adlist);
    public delegate void ChangLable(Label lbl1, Label lbl2, RadioButton check1, RadioButton check2, string db1, string db2, bool bl);
    public delegate void ChangLog(DataGridView gvloglist, DataGridView gvds2450, object[] o, object[] o2450, Device device);
    public delegate void ClearGv(DataGridView gv);
    public delegate void WriteFile(Device device, object[] row, DataGridView grid, MianForm mianForm, int which);
    public delegate void Stop(Timer timer, int type);
    public delegate void changeUIValue(Label lblTxt, int ii, int jj);
    public delegate void xianshijindu();
    public delegate void mysendmail(string ip, Probe tantou);
}
