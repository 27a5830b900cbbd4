/*
 * Holds the figures and settings of a monitoring board as plain properties: CPU and memory
 * readings, network sent and received values, a clock with a sync interval, window placement, a
 * topmost flag, opacity and a version string. Each setter stores its value straight into a backing
 * field with no checks. UserSetOpacity is the one setter that also writes another property: it
 * keeps BoardOpacity at its value divided by 100.
 */
using System;
using System.ComponentModel;

namespace ElreBex
{
    public class SystemMonitor : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        private double cpu;
        private double pc_cpu;
        private double memory;
        private double network_sent;
        private double network_received;
        private bool memory_Extended;
        private DateTime clock;
        private int timeSyncInterval = 1;
        /// <summary>
        /// Starts equal to userSetOpacity / 100, so both opacity values agree before any user
        /// change.
        /// </summary>
        private double boardOpacity = 0.8;
        /// <summary>
        /// Percent-style opacity; 80 here matches the 0.8 start of boardOpacity.
        /// </summary>
        private double userSetOpacity = 80.0;
        private bool isTopMost_window = true;
        private DateTime nextUpdatedTime;
        private double windowLeft;
        private double windowTop;
        private string version;

        public double CPU
        {
            get { return cpu; }
            set { cpu = value; }
        }

        public double PC_CPU
        {
            get { return pc_cpu; }
            set { pc_cpu = value; }
        }

        public double Memory
        {
            get { return memory; }
            set {  memory = value; }
        }

        public double Network_Sent
        {
            get { return network_sent; }
            set { network_sent = value; }
        }

        public double Network_Received
        {
            get { return network_received; }
            set { network_received = value; }
        }

        public bool Memory_Extended
        {
            get { return memory_Extended; }
            set { memory_Extended = value; }
        }

        public DateTime Clock
        {
            get { return clock; }
            set { clock = value; }
        }

        public int TimeSyncInterval
        {
            get { return timeSyncInterval; }
            set { timeSyncInterval = value; }
        }

        /// <summary>
        /// This setter writes only boardOpacity, so setting it directly leaves UserSetOpacity
        /// unchanged and the two values can then disagree.
        /// </summary>
        public double BoardOpacity
        {
            get { return boardOpacity; }
            set { boardOpacity = value; }
        }

        public double UserSetOpacity
        {
            get { return userSetOpacity; }
            set 
            { 
                userSetOpacity = value;
                // Converts the percent value to a fraction, so 65 gives 0.65. Nothing clamps the
                // input, so 150 gives 1.5 and a negative value gives a negative opacity.
                this.BoardOpacity = userSetOpacity / 100;
            }
        }

        public bool IsTopMost_Window
        {
            get { return isTopMost_window; }
            set { isTopMost_window = value; }
        }

        public DateTime NextUpdatedTime
        {
            get { return nextUpdatedTime; }
            set { nextUpdatedTime = value; }
        }

        /// <summary>
        /// WindowLeft and WindowTop hold 0 until something assigns them.
        /// </summary>
        public double WindowLeft
        {
            get { return windowLeft; }
            set { windowLeft = value; }
        }

        public double WindowTop
        {
            get { return windowTop; }
            set { windowTop = value; }
        }

        /// <summary>
        /// Returns null until a value is assigned, because the field has no initializer.
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
    }
}
