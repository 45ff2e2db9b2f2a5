/*
 * Declares the program's user-scoped settings as typed properties over the ApplicationSettingsBase
 * store. Each property has a default given as a string, which the framework converts to the
 * property's type. All code shares the one Default instance, and changes persist only when Save is
 * called. Save first marks every property as changed and then lets the base class write them.
 * Several strings here have numeric defaults, so whoever reads them has to parse them.
 */
using System.Configuration;

namespace _RF4432.Properties
{
    /// <summary>
    /// User settings of the program, kept by the settings provider of the framework.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the class is first used. ApplicationSettingsBase.Synchronized returns
        /// a wrapper whose property access takes a lock. That matters because settings are read
        /// from worker threads too, as SearchDevices.Scan reads Language on its scan thread.
        /// </summary>
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// Every caller gets this same instance, so a value set anywhere is seen everywhere at
        /// once, even before any Save.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono's settings provider writes a setting that was not changed as empty, which reads back
        /// as "" or 0, so every setting is marked changed before it is saved.
        /// </summary>
        public new void Save()
        {
            // Because Save is declared with new rather than override, this loop runs only when
            // Save is called through a Settings reference, as Properties.Settings.Default.Save()
            // does. A call through an ApplicationSettingsBase reference goes straight to the base
            // method. Reading each value loads it from the store, or from its DefaultSettingValue
            // if it was never saved, and assigning it back sets the property's changed flag.
            foreach (SettingsProperty p in Properties)
                this[p.Name] = this[p.Name];
            // By now every property is flagged, so the base class writes all of them, not only
            // those set since loading.
            base.Save();
        }

        /// <summary>
        /// The four coefficients are doubles that default to 1. Each getter casts the stored object
        /// directly, so it throws if a value of another type is put under the same name through the
        /// indexer.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public double ACoefficient
        {
            get { return (double)this["ACoefficient"]; }
            set { this["ACoefficient"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double BCoefficient
        {
            get { return (double)this["BCoefficient"]; }
            set { this["BCoefficient"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double CCoefficient
        {
            get { return (double)this["CCoefficient"]; }
            set { this["CCoefficient"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double DCoefficient
        {
            get { return (double)this["DCoefficient"]; }
            set { this["DCoefficient"] = value; }
        }

        /// <summary>
        /// AValue is an int while BValue, CValue and DValue are doubles, all defaulting to 0.
        /// Assigning a double through this["AValue"] would make the (int) cast in this getter
        /// throw.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int AValue
        {
            get { return (int)this["AValue"]; }
            set { this["AValue"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double BValue
        {
            get { return (double)this["BValue"]; }
            set { this["BValue"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double CValue
        {
            get { return (double)this["CValue"]; }
            set { this["CValue"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double DValue
        {
            get { return (double)this["DValue"]; }
            set { this["DValue"] = value; }
        }

        /// <summary>
        /// The four signs are strings that default to "+". Nothing here limits them to one sign
        /// character, so any string that was saved is read back as it is.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("+")]
        public string Asign
        {
            get { return (string)this["Asign"]; }
            set { this["Asign"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("+")]
        public string Bsign
        {
            get { return (string)this["Bsign"]; }
            set { this["Bsign"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("+")]
        public string Csign
        {
            get { return (string)this["Csign"]; }
            set { this["Csign"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("+")]
        public string Dsign
        {
            get { return (string)this["Dsign"]; }
            set { this["Dsign"] = value; }
        }

        /// <summary>
        /// Stays empty until SearchDevices stores the port of a finished scan here and saves it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ComName
        {
            get { return (string)this["ComName"]; }
            set { this["ComName"] = value; }
        }

        /// <summary>
        /// CSVDemo.NewWriteCSV puts this folder, then a backslash, before each file name. A folder
        /// given with a trailing backslash would therefore yield a path with two of them.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string FilePath
        {
            get { return (string)this["FilePath"]; }
            set { this["FilePath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundPath
        {
            get { return (string)this["SoundPath"]; }
            set { this["SoundPath"] = value; }
        }

        /// <summary>
        /// True selects the English texts and False, the default, the Chinese ones; SearchDevices
        /// chooses every caption and status message by this value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Language
        {
            get { return (bool)this["Language"]; }
            set { this["Language"] = value; }
        }

        /// <summary>
        /// Of all the bool settings, only Units defaults to True; every other flag starts as False.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Units
        {
            get { return (bool)this["Units"]; }
            set { this["Units"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("2")]
        public int TimeLag
        {
            get { return (int)this["TimeLag"]; }
            set { this["TimeLag"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MaxLogNum
        {
            get { return (int)this["MaxLogNum"]; }
            set { this["MaxLogNum"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MaxCurveNum
        {
            get { return (int)this["MaxCurveNum"]; }
            set { this["MaxCurveNum"] = value; }
        }

        /// <summary>
        /// Rows per CSV file in CSVDemo.NewWriteCSV, where 0, the default, turns the limit off.
        /// With a value of 3, the write that raises the device's LoginId to 4 resets it to 1 and
        /// creates a new empty file. The next write to that file finds it empty and writes the
        /// grid's header row first.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int MaxFileNum
        {
            get { return (int)this["MaxFileNum"]; }
            set { this["MaxFileNum"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsLogClear
        {
            get { return (bool)this["IsLogClear"]; }
            set { this["IsLogClear"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsCurveClear
        {
            get { return (bool)this["IsCurveClear"]; }
            set { this["IsCurveClear"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WriteDataText
        {
            get { return (bool)this["WriteDataText"]; }
            set { this["WriteDataText"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsAlerting
        {
            get { return (bool)this["IsAlerting"]; }
            set { this["IsAlerting"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsAllAlerting
        {
            get { return (bool)this["IsAllAlerting"]; }
            set { this["IsAllAlerting"] = value; }
        }

        /// <summary>
        /// TemAlerting and SluggishTemp are strings that are empty by default, so a reader must
        /// handle the empty value before converting it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string TemAlerting
        {
            get { return (string)this["TemAlerting"]; }
            set { this["TemAlerting"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SluggishTemp
        {
            get { return (string)this["SluggishTemp"]; }
            set { this["SluggishTemp"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EmailFunction
        {
            get { return (bool)this["EmailFunction"]; }
            set { this["EmailFunction"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MSNFunction
        {
            get { return (bool)this["MSNFunction"]; }
            set { this["MSNFunction"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SoundFunction
        {
            get { return (bool)this["SoundFunction"]; }
            set { this["SoundFunction"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RelayStateFunction
        {
            get { return (bool)this["RelayStateFunction"]; }
            set { this["RelayStateFunction"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MSNname
        {
            get { return (string)this["MSNname"]; }
            set { this["MSNname"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MSNpassword
        {
            get { return (string)this["MSNpassword"]; }
            set { this["MSNpassword"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MSNAutoLogin
        {
            get { return (bool)this["MSNAutoLogin"]; }
            set { this["MSNAutoLogin"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string fromemail
        {
            get { return (string)this["fromemail"]; }
            set { this["fromemail"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string fromemailpassword
        {
            get { return (string)this["fromemailpassword"]; }
            set { this["fromemailpassword"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string toemail
        {
            get { return (string)this["toemail"]; }
            set { this["toemail"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string toemail2
        {
            get { return (string)this["toemail2"]; }
            set { this["toemail2"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string mailpop3smtp
        {
            get { return (string)this["mailpop3smtp"]; }
            set { this["mailpop3smtp"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string popsmtp
        {
            get { return (string)this["popsmtp"]; }
            set { this["popsmtp"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string receiverName
        {
            get { return (string)this["receiverName"]; }
            set { this["receiverName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string receiverName2
        {
            get { return (string)this["receiverName2"]; }
            set { this["receiverName2"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string sendName
        {
            get { return (string)this["sendName"]; }
            set { this["sendName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Email_1by1Flag
        {
            get { return (bool)this["Email_1by1Flag"]; }
            set { this["Email_1by1Flag"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Email_AlarmFlag
        {
            get { return (bool)this["Email_AlarmFlag"]; }
            set { this["Email_AlarmFlag"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Email_enableFlag
        {
            get { return (bool)this["Email_enableFlag"]; }
            set { this["Email_enableFlag"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int Email_hScrollBar
        {
            get { return (int)this["Email_hScrollBar"]; }
            set { this["Email_hScrollBar"] = value; }
        }

        /// <summary>
        /// txthaomiao, txttime and txttimeunit are strings even though the first two have numeric
        /// defaults, so readers convert them. The default unit text is the English word "seconds".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1000")]
        public string txthaomiao
        {
            get { return (string)this["txthaomiao"]; }
            set { this["txthaomiao"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public string txttime
        {
            get { return (string)this["txttime"]; }
            set { this["txttime"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("seconds")]
        public string txttimeunit
        {
            get { return (string)this["txttimeunit"]; }
            set { this["txttimeunit"] = value; }
        }
    }
}
