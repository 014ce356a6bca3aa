// Stand-in for the USB eject library's VolumeDeviceClass: no registry serves that library and
// there is no USB device to command here, so it lists the removable drives that DriveInfo sees.
using System.Collections.Generic;
using System.IO;

namespace UsbEject.Library
{
    public class VolumeDeviceClass
    {
        public List<Volume> Devices
        {
            get
            {
                List<Volume> devices = new List<Volume>();
                foreach (DriveInfo d in DriveInfo.GetDrives())
                {
                    if (d.DriveType == DriveType.Removable)
                    {
                        devices.Add(new Volume(d.Name.TrimEnd('\\', '/')));
                    }
                }
                return devices;
            }
        }
    }
}
