/*
 * Holds the settings for an upgrade timeout: an interval that starts at 5, a Timeout time set when
 * the object is created, and an UpgradeEnd flag.
 */
using System;

namespace WinFormConfigSoft
{
    public class UpgradeTimeOut
    {
        private int interval = 5;
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        public DateTime Timeout = DateTime.Now;
        private bool upgradeEnd = false;
        public bool UpgradeEnd
        {
            get { return upgradeEnd; }
            set { upgradeEnd = value; }
        }
    }
}
