/*
 * Tracks the removable drives shown in the main form, each as a UDiskShow control kept in AL, and
 * records the current target in CurUDiskName. The current target can also be the configured local
 * path Program._SysConfigClass.xzlj, which is served through Program._Form1._LocalPath. Drives are
 * added through ADD, which first shows a UDiskTip dialog, or through ADD2 from InitUDisk at
 * startup; both skip a drive whose name is already tracked. SetFocus chooses the current target,
 * and AddDownFile, GetCurUDiskALRecord and GetCurUDiskStop route their work to it by comparing
 * names. Del drops the controls of drives that are gone, and DelUDisk ejects the current drive.
 */
using System;
using System.Collections;
using UsbEject.Library;
using System.IO;

namespace Ralvotia
{
    /// <summary>
    /// 在加时一定要先判断有没有这个UDisk,没有就加。
    /// </summary>
    public class UDiskManager
    {
        /// <summary>
        /// Holds only UDiskShow objects, at most one per drive name, and every lookup casts each
        /// entry and compares its _DriveInfo.Name.
        /// </summary>
        private System.Collections.ArrayList AL = new System.Collections.ArrayList();
        /// <summary>
        /// Holds the name of a tracked drive or of the local path xzlj. It is empty after SetFocus
        /// is given a name that matches neither.
        /// </summary>
        private string CurUDiskName = "";

        public string GetCurUDiskName()
        {
            return CurUDiskName;
        }

        public void ADD(DriveInfo d)
        {
            // Any drive name that contains "a" after lowercasing, such as "A:\", is ignored.
            if (d.Name.ToLower().IndexOf("a") > -1) //也有可能是A  B 盘 软驱
            {
            }
            else
            {
                for (int i = 0; i < AL.Count; i++)
                {
                    if (((UDiskShow)AL[i])._DriveInfo.Name == d.Name)
                    {
                        return;
                    }
                }
                try
                {
                    // The dialog is modal. If creating or showing it throws, the drive is not
                    // added at all.
                    UDiskTip udt = new UDiskTip();
                    udt._DriveInfo = d;
                    udt.ShowDialog();
                    udt.Dispose();
                }
                catch
                {
                    return;
                }

                UDiskShow uds = new UDiskShow();
                uds._DriveInfo = d;

                uds.ESetDownInfo += new UDiskShow.DSetDownInfo(uds_ESetDownInfo);



                Program._Form1.AddUDiskShow(uds);

                AL.Add(uds);
                // The first drive added to an empty list has SetCur called on it.
                if (AL.Count == 1)
                {
                    uds.SetCur();
                }
            }
        }

        /// <summary>
        /// Same as ADD but without the UDiskTip dialog.
        /// </summary>
        public void ADD2(DriveInfo d)
        {
            if (d.Name.ToLower().IndexOf("a") > -1) //也有可能是A  B 盘 软驱
            {
            }
            else
            {
                for (int i = 0; i < AL.Count; i++)
                {
                    if (((UDiskShow)AL[i])._DriveInfo.Name == d.Name)
                    {
                        return;
                    }
                }


                UDiskShow uds = new UDiskShow();
                uds._DriveInfo = d;

                uds.ESetDownInfo += new UDiskShow.DSetDownInfo(uds_ESetDownInfo);



                Program._Form1.AddUDiskShow(uds);

                AL.Add(uds);
                if (AL.Count == 1)
                {
                    uds.SetCur();
                }
            }
        }

        void uds_ESetDownInfo(ArrayList AL)
        {
            Program._Form1.SetDownInfo(AL);
        }

        public void AddDownFile(DownClass DC)
        {
            // The file goes to the tracked drive named CurUDiskName and, separately, to the local
            // path when that is current. If nothing matches, the file is not queued anywhere.
            for (int i = 0; i < AL.Count; i++)
            {
                if (((UDiskShow)AL[i])._DriveInfo.Name == CurUDiskName)
                {
                    ((UDiskShow)AL[i]).AddDownFile(DC);
                }
            }
               if (CurUDiskName == Program._SysConfigClass.xzlj)
                {
                   Program._Form1._LocalPath.AddDownFile(DC);
                }
        }

        public void SetFocus(string name)
        {
            // Cleared first, so a name that matches no drive and is not xzlj leaves no current
            // target. The matching drive gets a 3D border and every other drive gets none.
            CurUDiskName = "";
            for (int i = 0; i < AL.Count; i++)
            {
                if (((UDiskShow)AL[i])._DriveInfo.Name == name)
                {
                    ((UDiskShow)AL[i]).BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    CurUDiskName = name;

                    Program._Form1.SetUDiskTree(name);
                }
                else
                {
                    ((UDiskShow)AL[i]).BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
            }
            if (name == Program._SysConfigClass.xzlj)
            {
                CurUDiskName = name;
                Program._Form1.SetUDiskTree(name);
            }
            else
            {
                Program._Form1.SetLocalPathLostFocus();
            }

            Program.XH++;
            Program.IsStopDown = false;
        }

        public void Del(DriveInfo[] dis)
        {
            // The loop walks backwards so that RemoveAt does not shift entries not yet checked. A
            // drive stays only if a Removable drive with the same name is in dis. For example,
            // with E:\ and F:\ tracked and only F:\ present, E:\ has its _DownLoadIng closed and
            // disposed, its control disposed and removed, and the tree cleared.
            for (int i = AL.Count - 1; i >= 0 ; i--)
            {
                bool f = true;
                foreach (DriveInfo d in dis)
                {
                    if (d.DriveType == DriveType.Removable)
                    {
                        if (((UDiskShow)AL[i])._DriveInfo.Name == d.Name)
                        {
                            f = false;
                            break;
                        }
                    }
                }
                if (f)
                {
                    ((UDiskShow)AL[i])._DownLoadIng.Close();
                    ((UDiskShow)AL[i])._DownLoadIng.Dispose();

                    ((UDiskShow)AL[i]).Dispose();
                    AL.RemoveAt(i);

                    Program._Form1.ClearUDiskTree();
                }
            }
        }

        public void InitUDisk()
        {
            DriveInfo[] dis = DriveInfo.GetDrives();
            foreach (DriveInfo d in dis)
            {
                if (d.DriveType == DriveType.Removable)
                {
                    if (d.Name.ToLower().IndexOf("a") < 0)
                    {
                        ADD2(d);
                    }
                }
            }
        }

        public void DelUDisk()
        {
            VolumeDeviceClass volumeDevices = new VolumeDeviceClass();
            foreach (Volume device in volumeDevices.Devices)
            {
                if (device.IsUsb)
                {
                    // Volumes with no logical drive are skipped. The first USB volume whose
                    // logical drive appears inside CurUDiskName is ejected, and the search stops
                    // there.
                    if (device.LogicalDrive == null || device.LogicalDrive.Length == 0)
                    {
                        continue;
                    }
                    if (CurUDiskName.IndexOf(device.LogicalDrive) > -1)
                    {
                        device.Eject(true);
                        Program._Form1.ClearUDiskTree();
                        break;
                    }
                }
            }
        }

        public ArrayList GetCurUDiskALRecord()
        {

            // Returns the first matching drive's records, then the local path's records when that
            // is current, and otherwise a new empty list.
            for (int i = 0; i < AL.Count; i++)
            {
                if (((UDiskShow)AL[i])._DriveInfo.Name == CurUDiskName)
                {
                    return ((UDiskShow)AL[i]).GetALRecord();
                }
            }
            if (CurUDiskName == Program._SysConfigClass.xzlj)
            {
                return Program._Form1._LocalPath.GetALRecord();
            }    
            return new ArrayList();
        }

        public void GetCurUDiskStop()
        {
            // Stops downloads on the current drive, and also on the local path when that is the
            // current target.
            for (int i = 0; i < AL.Count; i++)
            {
                if (((UDiskShow)AL[i])._DriveInfo.Name == CurUDiskName)
                {
                    ((UDiskShow)AL[i]).StopDown();
                }
            }
            if (CurUDiskName == Program._SysConfigClass.xzlj)
            {
                Program._Form1._LocalPath.StopDown();
            }
        }
    }
}
