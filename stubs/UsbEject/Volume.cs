// Stand-in for the USB eject library's Volume: there is no device to eject here, so Eject only
// names the drive on the console.
using System;

namespace UsbEject.Library
{
    public class Volume
    {
        public Volume(string logicalDrive)
        {
            LogicalDrive = logicalDrive;
        }

        public bool IsUsb
        {
            get { return true; }
        }

        public string LogicalDrive { get; private set; }

        /// <summary>
        /// Returns null, as the library does when the eject succeeded.
        /// </summary>
        public string Eject(bool allowUI)
        {
            Console.WriteLine("Eject " + LogicalDrive);
            return null;
        }
    }
}
