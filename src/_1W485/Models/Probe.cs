/*
 * Mutable data holder for one probe: identity, calibration constant, current temperature, alarm
 * thresholds, running statistics, I/O states and four parallel A–D channel readings. Every
 * property passes straight through to its backing field with no validation or computation, so any
 * range rules live with callers. Nullable fields let a reading be absent rather than zero. The
 * public dictionaries hold per-key statistics that this class itself never fills.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 探头类
/// </summary>
namespace _1W485.Models
{
    public class Probe
    {
        private string probeId; //探头ID
        private string probeName;//探头名称
        private string probetype;//探头模式（1485或RS232等）
        private double calibration;//探头校准常数
        private double tem;//探头温度

        /// <summary>
        /// Null means no threshold has been assigned, whereas a plain double would read as 0
        /// instead.
        /// </summary>
        private Double? alarmTemp;//探头报警温度
        private Double? sluggishTemp;//探头迟缓温度

        /// <summary>
        /// Unlike the thresholds, these three are plain doubles, so before any assignment they read
        /// 0 rather than absent.
        /// </summary>
        private double maxtem;//探头最高温度
        private double mintem;//探头最低温度
        private double avgtem;//探头平均温度

        /// <summary>
        /// These stay null until a state is set, so a later 0 is a real value, distinct from unset.
        /// </summary>
        private Int32? aIoState;
        private Int32? bIoState;

        /// <summary>
        /// The Ir, Bits and Voltage groups each come in four slots, A to D, all nullable, so a
        /// channel with no reading stays null.
        /// </summary>
        private Double? aIr;
        private Double? bIr;
        private Double? cIr;
        private Double? dIr;
        private Int32? aBits;
        private Int32? bBits;
        private Int32? cBits;
        private Int32? dBits;

        private Double? aVoltage;
        private Double? bVoltage;
        private Double? cVoltage;
        private Double? dVoltage;

        public string ProbeId
        {
            get { return probeId; }
            set { probeId = value; }
        }

        public string ProbeName
        {
            get { return probeName; }
            set { probeName = value; }
        }

        public string Probetype
        {
            get { return probetype; }
            set { probetype = value; }
        }

        public double Calibration
        {
            get { return calibration; }
            set { calibration = value; }
        }

        public double Tem
        {
            get { return tem; }
            set { tem = value; }
        }
        public Double? AlarmTemp
        {
            get { return alarmTemp; }
            set { alarmTemp = value; }
        }

        public Double? SluggishTemp
        {
            get { return sluggishTemp; }
            set { sluggishTemp = value; }
        }

        public double Maxtem
        {
            get { return maxtem; }
            set { maxtem = value; }
        }

        public double Mintem
        {
            get { return mintem; }
            set { mintem = value; }
        }

        public double Avgtem
        {
            get { return avgtem; }
            set { avgtem = value; }
        }

        public Int32? AIoState
        {
            get { return aIoState; }
            set { aIoState = value; }
        }


        public Int32? BIoState
        {
            get { return bIoState; }
            set { bIoState = value; }
        }


        public Double? AIr
        {
            get { return aIr; }
            set { aIr = value; }
        }

        public Double? BIr
        {
            get { return bIr; }
            set { bIr = value; }
        }

        public Double? CIr
        {
            get { return cIr; }
            set { cIr = value; }
        }

        public Double? DIr
        {
            get { return dIr; }
            set { dIr = value; }
        }


        public Int32? ABits
        {
            get { return aBits; }
            set { aBits = value; }
        }


        public Int32? BBits
        {
            get { return bBits; }
            set { bBits = value; }
        }


        public Int32? CBits
        {
            get { return cBits; }
            set { cBits = value; }
        }


        public Int32? DBits
        {
            get { return dBits; }
            set { dBits = value; }
        }


        public Double? AVoltage
        {
            get { return aVoltage; }
            set { aVoltage = value; }
        }


        public Double? BVoltage
        {
            get { return bVoltage; }
            set { bVoltage = value; }
        }


        public Double? CVoltage
        {
            get { return cVoltage; }
            set { cVoltage = value; }
        }


        public Double? DVoltage
        {
            get { return dVoltage; }
            set { dVoltage = value; }
        }

        /// <summary>
        /// 探头是否已加载
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// This public field is created with the object, so it starts empty but never null unless
        /// replaced. Any code can replace or mutate it directly. String keys compare ordinally by
        /// default, Add throws on a duplicate key, and the indexer overwrites instead.
        /// </summary>
        public Dictionary<string, double> adtemlist = new Dictionary<string, double>();
        public bool IsLoad
        {
            get { return isLoad; }
            set { isLoad = value; }
        }
        /// <summary>
        /// This starts at 0 and changes only through its setter; nothing in this class increments
        /// it when avglist or Avgtem change.
        /// </summary>
        private int avgcount;//平均值计算次数

        public int Avgcount
        {
            get { return avgcount; }
            set { avgcount = value; }
        }
        /// <summary>
        /// avglist, minlist and maxlist follow the same pattern as adtemlist: each is created empty
        /// per instance, keyed by string, and left for outside code to fill and read.
        /// </summary>
        public Dictionary<string, double> avglist = new Dictionary<string, double>();

        public Dictionary<string, double> minlist = new Dictionary<string, double>();

        public Dictionary<string, double> maxlist = new Dictionary<string, double>();
    }
}
