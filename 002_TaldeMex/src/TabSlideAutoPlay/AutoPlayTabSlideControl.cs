/*
 * Runs a tab slide host automatically: a Windows Forms timer ticks on the UI thread, and each tick
 * picks the next page index for the chosen mode and writes it to the host's SelectedIndex, which
 * sends the change through the base class's Selecting and Selected handlers. Construction locks
 * manual selection and defaults to WRAP with a one-second interval. StartAutoPlay and StopAutoPlay
 * do nothing but start and stop that timer.
 */
using System;
using System.Windows.Forms;
using SyvoMex;
using TabSlideCore;

namespace TabSlideAutoPlay
{
    internal class AutoPlayTabSlideControl: TabSlideBase
    {
        private Timer autoPlayTimer;
        private int autoPlayIndex;
        /// <summary>
        /// Direction flag used only by REVERSE; it flips at the first and the last page.
        /// </summary>
        private bool movingForward;
        private Random random;
        private TabSlideControl.AutoPlayMode autoPlayMode;

        public TabSlideControl.AutoPlayMode GetAutoPlayMode()
        {
            return autoPlayMode;
        }

        public void SetAutoPlayMode(TabSlideControl.AutoPlayMode mode)
        {
            autoPlayMode = mode;
        }

        public int GetInterval()
        {
            return autoPlayTimer.Interval;
        }

        public void SetInterval(int interval)
        {
            // The Windows Forms Timer rejects values below 1 with ArgumentOutOfRangeException.
            autoPlayTimer.Interval = interval;
        }

        public AutoPlayTabSlideControl(TabControl tabControl): base(tabControl)
        {
            InitializeAutoPlay(tabControl, TabSlideControl.AutoPlayMode.WRAP);
        }

        public AutoPlayTabSlideControl(TabControl tabControl, TabSlideControl.AutoPlayMode mode): base(tabControl)
        {
            InitializeAutoPlay(tabControl, mode);
        }

        public void StartAutoPlay()
        {
            autoPlayTimer.Start();
        }

        public void StopAutoPlay()
        {
            autoPlayTimer.Stop();
        }

        private void InitializeAutoPlay(TabControl tabControl, TabSlideControl.AutoPlayMode mode)
        {
            SetSelectionLocked(true);
            SetAutoPlayMode(mode);
            movingForward = true;
            autoPlayTimer = new Timer();
            autoPlayTimer.Interval = 1000;
            autoPlayTimer.Tick += OnAutoPlayTick;
            random = new Random(Environment.TickCount);
        }

        private void OnAutoPlayTick(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                switch (GetAutoPlayMode())
                {
                    case TabSlideControl.AutoPlayMode.WRAP:
                        // Example with 4 pages: index 3 becomes 4, and 4 % 4 wraps to 0. A page
                        // count of zero makes the modulo throw DivideByZeroException.
                        autoPlayIndex = ++autoPlayIndex % GetPageCount();
                        break;
                    case TabSlideControl.AutoPlayMode.REVERSE:
                        // Ping-pong over 4 pages: 0, 1, 2, 3, then back through 2 and 1 to 0.
                        // Reaching 3 clears movingForward and reaching 0 sets it again.
                        autoPlayIndex = (movingForward ? ++autoPlayIndex : --autoPlayIndex) % GetPageCount();
                        if (autoPlayIndex == 0)
                        {
                            movingForward = true;
                        }
                        else if (autoPlayIndex == GetPageCount() - 1)
                        {
                            movingForward = false;
                        }

                        break;
                    case TabSlideControl.AutoPlayMode.RANDOM:
                        // The upper bound is exclusive, so the result is any index from 0 to count
                        // - 1, possibly the same page again.
                        autoPlayIndex = random.Next(0, GetPageCount());
                        break;
                }

                // TabSlideBase cancels Selecting only while Enabled is true, so in the state this
                // tick runs in, this assignment is not cancelled.
                HostTabControl.SelectedIndex = autoPlayIndex;
            }
        }
    }
}
