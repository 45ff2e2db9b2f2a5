/*
 * Holds one device's settings, last readings and its list of Probe objects in plain get/set
 * properties that store values unchecked. String fields start null and numeric ones 0, except that
 * Admin and Admax start null, LoginId, Gvno and CurrId start at 1, and IsDormancy and Isloadwrite
 * start false. UpdateDevice rewrites Address only after a successful rename, because open forms,
 * tree nodes and menu items are looked up by the address string.
 */
using System.Collections.Generic;

namespace _1W485.Models
{
    /// <summary>
    /// 设别类包含设备其他属性
    /// </summary>
    public class Device
    {
        //休眠时间
        private int sleepTime;
        //继电器状态
        private bool relay;
        //信号强度
        private int signal;
        //电压
        private double voltage;

        //DS18B20数量
        private int ds18Count;
        //DS2450
        private int fmCount;
        /// <summary>
        /// Free-text string kept alongside FmCount; it stays null until assigned.
        /// </summary>
        private string ds2450file;

        //是否是休眠节点
        private bool isDormancy = false;
        //数据日志管理
        private double? admin = null;
        /// <summary>
        /// Nullable, so Admin and Admax hold null until assigned, unlike Maxtem and Mintem, which
        /// start at 0.
        /// </summary>
        private double? admax = null;
        //控件名字编号
        private int loginId = 1;
        /// <summary>
        /// Starts at 1 like loginId and currId; nothing in this class changes these counters.
        /// </summary>
        private int gvno = 1;
        //曲线控件编号
        private int currId = 1;

        /// <summary>
        /// 是否是休眠节点
        /// </summary>
        public bool IsDormancy
        {
            get { return isDormancy; }
            set { isDormancy = value; }
        }

        /// <summary>
        /// No unit is stated here; defaults to 0 and is stored exactly as given.
        /// </summary>
        public int SleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }
        /// <summary>
        /// 继电器状态
        /// </summary>
        public bool Relay
        {
            get { return relay; }
            set { relay = value; }
        }
        /// <summary>
        /// 设备信号
        /// </summary>
        public int Signal
        {
            get { return signal; }
            set { signal = value; }
        }
        /// <summary>
        /// 电压
        /// </summary>
        public double Voltage
        {
            get { return voltage; }
            set { voltage = value; }
        }

        /// <summary>
        /// 数量的DS18B20温度传感器
        /// </summary>
        public int Ds18Count
        {
            get { return ds18Count; }
            set { ds18Count = value; }
        }

        /// <summary>
        /// ds2450
        /// </summary>
        public int FmCount
        {
            get { return fmCount; }
            set { fmCount = value; }
        }
        /// <summary>
        /// ds2450备注
        /// </summary>
        public string Ds2450file
        {
            get { return ds2450file; }
            set { ds2450file = value; }
        }

        /// <summary>
        /// 数据日志设置
        /// </summary>
        public double? Admin
        {
            get { return admin; }
            set { admin = value; }
        }
        public double? Admax
        {
            get { return admax; }
            set { admax = value; }
        }

        /// <summary>
        /// 实时观测中数据控件的编号
        /// </summary>
        public int LoginId
        {
            get { return loginId; }
            set { loginId = value; }
        }
        public int Gvno
        {
            get { return gvno; }
            set { gvno = value; }
        }
        /// <summary>
        /// 曲线图窗体编号
        /// </summary>
        public int CurrId 
        {
            get { return currId; }
            set { currId = value; }
        }

        //设备地址
        private string address;
        /// <summary>
        /// 设备地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }


        /**************************
         * 
         *以下为对探针的属性变量/方法 
         * 
         * ************************/
        //设备端口号
        private string com;
        /// <summary>
        /// Port name as a string, null until assigned.
        /// </summary>
        public string Com
        {
            get { return com; }
            set { com = value; }
        }
        /// <summary>
        ///探针列表
        /// </summary>
        private List<Probe> probelist;
        /// <summary>
        /// The setter replaces the whole list and accepts null, so a caller holding the old list no
        /// longer sees this device's probes.
        /// </summary>
        public List<Probe> Probelist
        {
            get { return probelist; }
            set { probelist = value; }
        }

        /// <summary>
        /// 空参构造方法
        /// </summary>
        public Device()
        {
            // Creating the list here gives every new Device an empty, non-null probe list that can
            // be added to at once.
            probelist = new List<Probe>();
        }
        //版本号
        private string version;
        /// <summary>
        /// 版本号
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        //报警最大值
        private double maxtem;
        /// <summary>
        ///报警最大值
        public double Maxtem
        {
            // Maxtem and Mintem are set independently; nothing here keeps Mintem below Maxtem.
            get { return maxtem; }
            set { maxtem = value; }
        }
        //报警最小值
        private double mintem;
        /// <summary>
        /// //报警最小值
        /// </summary>
        public double Mintem
        {
            get { return mintem; }
            set { mintem = value; }
        }

        /// <summary>
        /// 用于实时观测界面判断是否已经加载数据
        ///false 未加载，true已加载
        /// </summary>
        private bool isloadwrite = false;
        /// <summary>
        /// Starts false, so a newly created device counts as not yet loaded; nothing in this class
        /// sets it back.
        /// </summary>
        public bool Isloadwrite
        {
            get { return isloadwrite; }
            set { isloadwrite = value; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        private string fileName;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
