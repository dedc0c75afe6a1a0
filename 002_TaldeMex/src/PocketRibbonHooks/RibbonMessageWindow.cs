/*
 * Hooks an existing native window and reacts to a fixed set of custom message ids by calling into
 * the PowerPoint helper singleton, the current animation object and the overlay form. The
 * constructor attaches to the handle through a HandleHolder, and DetachFromHandle releases it. For
 * the UpdateRibbon message, DefaultWndProc reads the WParam as an AnimRibbonType, looks up the
 * matching StringTable entry and passes that string to UpdateRibbon. Every message, handled or
 * not, is then passed to the base DefaultWndProc, so these cases only add side effects and do not
 * consume messages.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using MessageForwarding;
using WindowMessages;
using MessageHandling;
using Overlay;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using WebViewBase;
using WindowKind;
using AnimRibbonType = SyvoMex.TaldeMex.AnimRibbonType;

namespace PocketRibbonHooks
{
    /// <summary>
    /// Receives messages for a window it does not create; the handle comes from the caller.
    /// </summary>
    internal class RibbonMessageWindow : MessageHandlerBase
    {
        /// <summary>
        /// Built with this instance before any handle is assigned, and the only route to attach and
        /// release the window.
        /// </summary>
        private readonly HandleHolder handleHolder;

        /// <summary>
        /// Raw handle kept so LoadThumbnail can pass it to BeginLoadThumbnail; it is not cleared
        /// when the holder releases the handle.
        /// </summary>
        private readonly IntPtr windowHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RibbonMessageWindow(IntPtr handle)
        {
            // The holder must exist before AssignHandle can be called on it, so these two steps
            // keep this order.
            handleHolder = new HandleHolder(this);
            handleHolder.AssignHandle(handle);
            windowHandle = handle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetachFromHandle()
        {
            // Only releases the holder's handle; windowHandle keeps its old value, so a later
            // LoadThumbnail would still pass it.
            handleHolder.ReleaseHandle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HRESULT DefaultWndProc(ref Message a)
        {
            // Message ids not listed below skip every case and go straight to the base handler.
            switch ((MessageId)a.Msg)
            {
                case MessageId.LoadThumbnail:
                    PowerPointHelpers.GetInstance().BeginLoadThumbnail(windowHandle);
                    break;
                case MessageId.AccountStatusChanged:
                    AnimationStore.CurrentAnimation.UpdateCommandAccountStatus();
                    break;
                case MessageId.PanelStateChanged:
                    // A state of zero broadcasts Deactivated to the panels and any other value
                    // broadcasts Activated, both with an empty payload.
                    if ((int)PowerPointHelpers.GetInstance().GetState() != 0)
                    {
                        PowerPointHelpers.GetInstance().BroadcastToPanels(BrowserHostControl.BrowserEventKind.Activated, "");
                    }
                    else
                    {
                        PowerPointHelpers.GetInstance().BroadcastToPanels(BrowserHostControl.BrowserEventKind.Deactivated, "");
                    }
                    // Checked after the broadcast and regardless of the state, so the overlay can
                    // be shown even when the panels were just deactivated; this branch never hides
                    // it.
                    if (PowerPointHelpers.GetInstance().GetFloatBoxEnabled())
                    {
                        OverlayForm.Instance().ShowOverlay();
                    }
                    break;
                case MessageId.ActivateWindow:
                    // Opens the presentation window target for whatever presentation is active
                    // when the message arrives.
                    AnimationStore.CurrentAnimation.OpenWindow(ActivationTarget.Presentation, PowerPointHelpers.GetActivePresentation());
                    break;
                case MessageId.UpdateRibbon:
                    {
                        IntPtr wParam = a.WParam;
                        // IntPtr.ToInt32 throws OverflowException when the value does not fit in
                        // 32 bits, as can happen in a 64-bit process; a value matching none of the
                        // cases leaves the ribbon unchanged.
                        switch ((AnimRibbonType)wParam.ToInt32())
                        {
                            // Each ribbon type maps to one fixed StringTable entry, and that
                            // string is what UpdateRibbon receives.
                            case AnimRibbonType.AnimBoxHead:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(122774));
                                break;
                            case AnimRibbonType.AnimBoxTail:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(122808));
                                break;
                            case AnimRibbonType.AnimBoxPage:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(122842));
                                break;
                            case AnimRibbonType.NewpocketanimAnim:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(37158));
                                break;
                            case AnimRibbonType.NewpocketanimHome:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(37198));
                                break;
                            case AnimRibbonType.NewpocketanimInsert:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(122876));
                                break;
                            case AnimRibbonType.AnimationAddText:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(26614));
                                break;
                            case AnimRibbonType.AnimationAddShape:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(26574));
                                break;
                            case AnimRibbonType.AnimationAddMore:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(26536));
                                break;
                            case AnimRibbonType.AnimBoxSplicSim:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(122920));
                                break;
                            case AnimRibbonType.AnimBoxSubject:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(26942));
                                break;
                            case AnimRibbonType.AnimBoxProcess:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(26908));
                                break;
                            case AnimRibbonType.AnimBoxGrain:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(26822));
                                break;
                            case AnimRibbonType.AnimationModel:
                                AnimationStore.CurrentAnimation.UpdateRibbon(StringTable.GetString2(122956));
                                break;
                        }
                        break;
                    }
            }
            // Runs after every case, so the base handler sees each message whether or not it was
            // handled above.
            return base.DefaultWndProc(ref a);
        }
    }
}
