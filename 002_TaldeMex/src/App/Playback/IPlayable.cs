/*
 * Contract for a startable, resizable item with a duration that raises completion and change
 * events.
 */
using System;

namespace App.Playback
{
    internal interface IPlayable
    {
        int Duration { get; set; }

        void  Start();
        void  Resize(double time, double begintime);

        event EventHandler Completed;
        event EventHandler Changed;
    }
}
