/*
 * Binds a TabControl to the slide manager this class extends: it registers the host's pages,
 * enables double buffering on the host and its children, and hooks the host's Selecting and
 * Selected events. Selecting is cancelled while selection is locked and the manager is enabled.
 * Each completed selection chooses a slide direction by comparing the new index with the last one,
 * then hands the index to SelectPage. A null TabControl leaves the object unbound, with no pages
 * and no handlers.
 */
using System.Windows.Forms;
using DoubleBuffering;
using SyvoMex;
using TabSlideHost;

namespace TabSlideCore
{
    internal class TabSlideBase: TabSlideManager
    {
        protected TabControl HostTabControl;
        /// <summary>
        /// Index of the last selected page; it starts at 0 and is updated after each Selected
        /// event.
        /// </summary>
        private int previousIndex;
        private TabSlideEffectDirection forwardDirection;

        public TabSlideEffectDirection GetForwardDirection()
        {
            return forwardDirection;
        }

        public void SetForwardDirection(TabSlideEffectDirection direction)
        {
            forwardDirection = direction;
        }

        private TabSlideEffectDirection backwardDirection;

        public TabSlideEffectDirection GetBackwardDirection()
        {
            return backwardDirection;
        }

        public void SetBackwardDirection(TabSlideEffectDirection direction)
        {
            backwardDirection = direction;
        }

        private bool selectionLocked;

        public bool GetSelectionLocked()
        {
            return selectionLocked;
        }

        public void SetSelectionLocked(bool locked)
        {
            selectionLocked = locked;
        }

        public TabSlideBase(TabControl tabControl)
        {
            Initialize(tabControl);
        }

        private void Initialize(TabControl tabControl)
        {
            if (tabControl == null)
            {
                return;
            }

            HostTabControl = tabControl;
            foreach (TabPage page in HostTabControl.TabPages)
            {
                AddPage(page);
            }

            // Defaults: moving to a higher index uses RIGHT_TO_LEFT, and moving to a lower or
            // equal index uses LEFT_TO_RIGHT.
            SetForwardDirection(TabSlideEffectDirection.RIGHT_TO_LEFT);
            SetBackwardDirection(TabSlideEffectDirection.LEFT_TO_RIGHT);
            DoubleBufferHelper.EnableDoubleBuffering(HostTabControl);
            HostTabControl.Selecting += OnHostSelecting;
            HostTabControl.Selected += OnHostSelected;
        }

        public void ResetPages()
        {
            // The list is cleared even without a host, which leaves it empty. With a host, the
            // pages are re-added in tab order and the current index returns to 0.
            tabPanels.Clear();
            if (HostTabControl == null)
            {
                return;
            }

            foreach (TabPage page in HostTabControl.TabPages)
            {
                AddPage(page);
            }

            currentIndex = 0;
        }

        public void RefreshSelectedPage()
        {
            tabPanels.Clear();
            if (HostTabControl == null)
            {
                return;
            }

            AddPage(HostTabControl.SelectedTab);
            AddPage(HostTabControl.SelectedTab);
            ShowSecondPage();
        }

        private void OnHostSelecting(object sender, TabControlCancelEventArgs e)
        {
            if (GetSelectionLocked() && Enabled)
            {
                e.Cancel = true;
            }
        }

        private void OnHostSelected(object sender, TabControlEventArgs e)
        {
            // Example: going from 1 to 3 gives a difference of 2, so the forward direction is
            // used; going from 3 to 0, or reselecting the same index, uses the backward one.
            SetSlideDirection(e.TabPageIndex - previousIndex > 0 ? GetForwardDirection() : GetBackwardDirection());

            SelectPage(e.TabPageIndex);
            // This is updated only after SelectPage, so the comparison above always sees the
            // previous selection.
            previousIndex = e.TabPageIndex;
        }
    }
}
