/*
 * Wraps one DownLoadIng form. It stamps each queued file with the configured target path xzlj and
 * passes the form's progress reports to Program._Form1.SetDownInfo. It also lets callers stop the
 * queue and reset the copied-items list.
 */
using System;
using System.Collections.Generic;

namespace Ralvotia
{
    public class LocalPath
    {
        public DownLoadIng _DownLoadIng = new DownLoadIng();
        public delegate void DSetDownInfo(System.Collections.ArrayList AL);
        public LocalPath()
        {
            // Subscribing in the constructor ensures a handler exists before the form loads and
            // its thread first raises the event.
            _DownLoadIng.ESetDownInfo += new DownLoadIng.DSetDownInfo(_DownLoadIng_ESetDownInfo);
        }

        void _DownLoadIng_ESetDownInfo(System.Collections.ArrayList AL)
        {
            Program._Form1.SetDownInfo(AL);
        }

        public void AddDownFile(DownClass DC)
        {
            // Overwrites DiskPath with the current xzlj at enqueue time.
            DC.DiskPath = Program._SysConfigClass.xzlj;
            _DownLoadIng.AddDown(DC);
        }

        public void SetCur()
        {
            Program._Form1.UDM.SetFocus(Program._SysConfigClass.xzlj);
            _DownLoadIng.Text = Program._SysConfigClass.xzlj;
            // The first Show raises Load, which creates the wait event and starts the copy thread;
            // the window is then hidden again.
            _DownLoadIng.Show();
            _DownLoadIng.Visible = false;
            // ESetDownInfo has no null check, so SetCur throws if no handler was added first.
            ESetDownInfo(_DownLoadIng.ALRecord);
            _DownLoadIng.IsStop = false;
        }

        public event DSetDownInfo ESetDownInfo;

        public System.Collections.ArrayList GetALRecord()
        {
            return _DownLoadIng.ALRecord;
        }

        public void StopDown()
        {
            _DownLoadIng.IsStop = true;
        }

        public void ClearRecord()
        {
            // Replaces the list instead of emptying it. The copy thread reads the field on every
            // use, so it adds to the new list.
            _DownLoadIng.ALRecord = new System.Collections.ArrayList();
        }
    }
}
