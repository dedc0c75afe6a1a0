/*
 * Base user control supplying a shared tooltip, four events with protected raisers, and empty
 * virtual hooks that subclasses override, as WebBrowserPanel does with RenewUserInfo. The tooltip
 * is created in the constructor inside a private container.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TaldeMex.PocketFloats;

namespace Shared.Ui
{
    /// <summary>
    /// Keeps this class out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class BaseControl : System.Windows.Forms.UserControl {

        public BaseControl() {
            // The control itself does not take focus by selection; child controls keep their own
            // styles.
            this.SetStyle(ControlStyles.Selectable, false);

            // For Tooltip
            components = new System.ComponentModel.Container();
            // Added to the container so it is disposed with it; ShowAlways shows tips even when
            // the form is inactive.
            Hints = new System.Windows.Forms.ToolTip(components);
            Hints.ShowAlways = true;
        }

        public event EventHandler Refreshed;

        public event EventHandler Loaded;

        public event EventHandler Opened;

        public event EventHandler<PocketFloatsEventArgs> PocketFloatsChanged;

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetHint(Control ctrl, string tip) {
            this.Hints.SetToolTip(ctrl, tip);
        }

        #region TOOL TIP


        protected System.Windows.Forms.ToolTip Hints;
        #endregion TOOL_TIP

        #region Member Properties
        /// <summary>
        /// Null until whoever places this control assigns it.
        /// </summary>
        public FloatButtons.FloatButtonPanel HostContent { get; set; }
        #endregion

        /// <summary>
        /// This hook and the others after it do nothing unless a subclass overrides them, so
        /// callers can invoke them on any panel.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void RenewBox() {
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnStateChanged() {
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void RenewUserInfo() {
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void BeforeClose() {
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnRefreshed() {
            // Subscribers are checked first, so raising with no handlers does nothing; OnLoaded,
            // OnOpened and OnPocketFloatsChanged follow the same pattern.
            if (this.Refreshed != null)
                this.Refreshed(this, global::System.EventArgs.Empty);
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnLoaded() {
            if (this.Loaded != null)
                this.Loaded(this, global::System.EventArgs.Empty);
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnOpened() {
            if (this.Opened != null)
                this.Opened(this, global::System.EventArgs.Empty);
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnPocketFloatsChanged(PocketFloatsType floats) {
            // A new argument object wrapping floats is created only when someone is subscribed.
            if (this.PocketFloatsChanged != null)
                this.PocketFloatsChanged((object)this, new PocketFloatsEventArgs(floats));
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnBeforeDropDown() {
        }

        /// <summary>
        /// All handlers of one raise share this instance, so a handler that sets Floats changes
        /// what later handlers see.
        /// </summary>
        public class PocketFloatsEventArgs : System.EventArgs
        {
            public PocketFloatsEventArgs(PocketFloatsType floats) {
                this.Floats = floats;
            }

            #region Member Properties

            public PocketFloatsType Floats { get; set; }
            #endregion
        }

        #region Designer Generated Code

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
