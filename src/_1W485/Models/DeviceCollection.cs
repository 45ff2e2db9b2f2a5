/*
 * This is a process-wide device registry: a static list of Device entries plus a static port name,
 * searched and pruned by address using ordinal string equality. Every caller sees the same list.
 */
namespace _1W485.Models
{
    using System.Collections.Generic;


    /// <summary>
    /// 设备集合
    /// </summary>
    public class DeviceCollection
    {
        //485接口
        public static List<Device> devicelist = new List<Device>();
        //RS232接口
        public static string ComName;

        /// <summary>
        /// 根据地址查找设备
        /// </summary>
        /// <param name="address">设备地址</param>
        /// <returns></returns>
        public static Device GetDeviceByAddress(string address)
        {
            Device device = null;
            foreach (Device r in devicelist)
            {
                // The loop does not stop at a match, so with duplicate addresses the last one
                // wins; null is returned when none match.
                if (r.Address == address)
                {
                    device = r;
                }
            }
            return device;
        }

        /// <summary>
        /// 根据地址删除设备
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static bool DelDeviceByAddress(string address)
        {
            for (int i = 0; i < devicelist.Count; i++)
            {
                Device d = devicelist[i];
                // The method returns right after the first match, so only one entry is removed
                // even if the address repeats.
                if (d.Address == address)
                {
                    devicelist.Remove(d);
                    return true;
                }
            }
            return false;
        }

    }
}
