/*
 * Records the timing of PowerPoint slide show events and, when the show ends, writes a timing
 * report onto a new slide. Start subscribes handlers to the application's show events. Each
 * handler appends its event kind with the stopwatch's elapsed milliseconds to a shared list. At
 * show end, OnSlideShowEnd builds a text log of that list, splits build intervals into groups
 * separated by clicks, writes both into a text box on a blank slide, and then unsubscribes the
 * handlers.
 */
using App.Animation.Shared;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using MPP = Microsoft.Office.Interop.PowerPoint;


namespace SlideTimingExport
{
    using Office = Microsoft.Office.Core;
    partial class SlideTimingRecorder
    {
        public enum TimingEventType
        {
            Type_Start,
            Type_NextClick,
            Type_NextBuild,
            Type_NextSlide,
            Type_NextGroup,
            Type_End,
            Type_Pre,
        }
        bool isRunning;
        System.Diagnostics.Stopwatch stopwatch;
        /// <summary>
        /// Kept in arrival order as (kind, elapsed ms) pairs; OnSlideShowEnd reads it only once,
        /// after the show ends.
        /// </summary>
        List<KeyValuePair<SlideTimingRecorder.TimingEventType, long>> events;

        public SlideTimingRecorder()
        {
            this.stopwatch = new System.Diagnostics.Stopwatch();
            this.events = new List<KeyValuePair<SlideTimingRecorder.TimingEventType, long>>();
        }

        private void OnSlideShowBegin(SlideShowWindow window)
        {
            this.isRunning = true;
            // Stopwatch.Start resumes rather than resets, so times are measured from the first
            // start of this stopwatch.
            this.stopwatch.Start();
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_Start, this.stopwatch.ElapsedMilliseconds));
        }

        private void OnSlideShowEnd(Presentation presentationEnded)
        {
            this.isRunning = false;
            // The End entry is read before the stopwatch is stopped, so its time still counts the
            // full running period.
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_End, this.stopwatch.ElapsedMilliseconds));
            this.stopwatch.Stop();
            string log = "";
            // -1 marks that no event has been seen yet, so the first entry adds no interval; it is
            // updated after every entry of any kind.
            long lastTime = -1;
            List<List<long>> clickGroups  = new List<List<long>>();
            List<long> currentGroup = new List<long>();
            foreach (KeyValuePair<SlideTimingRecorder.TimingEventType, long> entry in this.events)
            {
                // The separator is placed only between entries, so an empty log gets no leading
                // separator.
                if (log != "")
                {
                    log += Resources3.StringTable.GetString2(58632);
                }
                log += entry.Key.ToString() + Resources3.StringTable.GetString2(64540) + (entry.Value).ToString();
                // For Start 0, NextBuild 500, NextBuild 1200, NextClick 2000, NextBuild 2300 and
                // End 2500, the groups are [500, 700] and [300]. Each build interval runs from the
                // entry just before it, whatever its kind.
                if (entry.Key == SlideTimingRecorder.TimingEventType.Type_NextClick)
                {
                    // A click closes the current group only if it holds intervals, so consecutive
                    // clicks produce no empty groups.
                    if (currentGroup.Count > 0)
                    {
                        clickGroups.Add(currentGroup);
                        currentGroup = new List<long>();
                    }
                }
                else if (entry.Key == SlideTimingRecorder.TimingEventType.Type_NextBuild)
                {
                    if(lastTime !=-1)
                    currentGroup.Add(entry.Value - lastTime);
                }
                lastTime = entry.Value;
            }
            // Builds after the last click have no click to close their group, so the group is
            // added here.
            if (currentGroup.Count > 0)
            {
                clickGroups.Add(currentGroup);
            }
            // The report goes to the presentation returned by the helper, not to
            // presentationEnded. The new slide is appended after its last slide.
            Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
            Slide slide = presentation.Slides.Add(presentation.Slides.Count + 1, MPP.PpSlideLayout.ppLayoutBlank);
            // The box sits at the slide origin and is 960 by 540 points in size.
            Shape textBox = slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 960, 540);
            textBox.TextFrame.TextRange.Text = Resources3.StringTable.GetString2(82530) + log;
            if (clickGroups.Count > 0)
            {
                string summary = Resources3.StringTable.GetString2(82556) + clickGroups.Count.ToString() + Resources3.StringTable.GetString2(82574);
                for (int i = 0; i < clickGroups.Count; i++)
                {
                    // Group indexes written into the summary start at 0.
                    summary += Resources3.StringTable.GetString2(82584) + i.ToString() + Resources3.StringTable.GetString2(82590) + clickGroups[i].Count.ToString() + Resources3.StringTable.GetString2(82604);
                    long total = 0;
                    foreach (long duration in clickGroups[i])
                    {
                        // Milliseconds are divided by 1000 to give seconds, so 1500 becomes 1.5
                        // before formatting.
                        summary += ((float)duration / 1000f).ToString(Resources3.StringTable.GetString2(59224)) + Resources3.StringTable.GetString2(82630);
                        total += duration;
                    }
                    summary += Resources3.StringTable.GetString2(82640) + ((float)total / 1000f).ToString(Resources3.StringTable.GetString2(59224)) + Resources3.StringTable.GetString2(82656);
                }
                textBox.TextFrame.TextRange.Text += summary;
            }
            else
            {
                // This text is added when no build intervals were recorded at all.
                textBox.TextFrame.TextRange.Text += Resources3.StringTable.GetString2(82670);
            }
            // Unsubscribing comes last and clears the application, so this recorder stops
            // recording after one show.
            DetachEvents();
        }

        private void OnNextBuild(SlideShowWindow window)
        {
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_NextBuild, this.stopwatch.ElapsedMilliseconds));
        }

        private void OnNextClick(SlideShowWindow window, Effect effect)
        {
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_NextClick, this.stopwatch.ElapsedMilliseconds));
        }

        private void OnNextSlide(SlideShowWindow window)
        {
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_NextSlide, this.stopwatch.ElapsedMilliseconds));
        }

        private void OnNextGroup(SlideShowWindow window)
        {
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_NextGroup, this.stopwatch.ElapsedMilliseconds));
        }

        private void OnPrevious(SlideShowWindow window)
        {
            this.events.Add(new KeyValuePair<SlideTimingRecorder.TimingEventType, long>(SlideTimingRecorder.TimingEventType.Type_Pre, this.stopwatch.ElapsedMilliseconds));
        }

        /// <summary>
        /// The application whose show events are recorded, kept so the same handlers can be
        /// removed again.
        /// </summary>
        private MPP.Application application;

        /// <summary>
        /// Starts listening to the slide show events of the running PowerPoint. The report is
        /// written when the show ends.
        /// </summary>
        public void Start()
        {
            // The application is stored so that DetachEvents removes the handlers from the same
            // object they were added to.
            this.application = AnimationStore.CurrentAnimation.Application;
            this.application.SlideShowBegin += this.OnSlideShowBegin;
            this.application.SlideShowNextBuild += this.OnNextBuild;
            this.application.SlideShowNextClick += this.OnNextClick;
            this.application.SlideShowNextSlide += this.OnNextSlide;
            this.application.SlideShowOnNext += this.OnNextGroup;
            this.application.SlideShowOnPrevious += this.OnPrevious;
            this.application.SlideShowEnd += this.OnSlideShowEnd;
        }

        private void DetachEvents()
        {
            // This return stops the method from failing when Start has not run or the handlers
            // have already been removed.
            if (this.application == null)
            {
                return;
            }
            this.application.SlideShowBegin -= this.OnSlideShowBegin;
            this.application.SlideShowNextBuild -= this.OnNextBuild;
            this.application.SlideShowNextClick -= this.OnNextClick;
            this.application.SlideShowNextSlide -= this.OnNextSlide;
            this.application.SlideShowOnNext -= this.OnNextGroup;
            this.application.SlideShowOnPrevious -= this.OnPrevious;
            this.application.SlideShowEnd -= this.OnSlideShowEnd;
            this.application = null;
        }
    }
}
