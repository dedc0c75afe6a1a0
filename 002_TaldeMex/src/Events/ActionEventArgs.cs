/*
 * Event data that carries the requested action kind from ImageOverlayControl.ActionRequested to
 * its subscribers.
 */
using System;
using System.Runtime.CompilerServices;
namespace Events
{
    internal partial class ActionEventArgs : EventArgs
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public ActionEventArgs(ActionEventArgs.ActionKind action)
        {
            Action = action;
        }
        public ActionEventArgs.ActionKind Action
        {
            get;
            protected set;
        }
    }
}
