/*
 * Holds the description of one slide animation entry: text fields such as title, type, category,
 * timing and paths, along with references to PowerPoint slide, shape and effect objects and a free
 * slot for caller data. Most values are read and written through Get/Set method pairs, while key,
 * type, title and tags are properties. Beyond storage, two methods compute results: IsComplete
 * reports whether the required text is present, and GetCategoryLabel turns the category string
 * into a text flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace SlideEffects2
{
    class SlideEntry
    {
        string key;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Category and summary have no properties and are reached only through their Get/Set
        /// methods; summary is one of the three fields IsComplete requires.
        /// </summary>
        string category;
        string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        string summary;
        string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        string tags;

        public string Tags
        {
            get { return tags; }
            set { tags = value; }
        }

        string animationName;
        /// <summary>
        /// Duration, delay and speed are stored as plain text and are never parsed or range-checked
        /// here.
        /// </summary>
        string duration;
        string delay;

        string speed;
        
        string defaultFolder;

        string motionPath;

        string soundPath;
        string notes;
        /// <summary>
        /// These hold the same interop objects the caller passed in, not snapshots, so reading
        /// through them reflects whatever those objects currently are.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Shape shape;
        Microsoft.Office.Interop.PowerPoint.Effect effect;
        Microsoft.Office.Interop.PowerPoint.Slide slide;
        /// <summary>
        /// Caller-owned value; the class only stores and returns it.
        /// </summary>
        object userData;
        string caption;
        string outputFolder;
        /// <summary>
        /// The constructor starts this as an empty list. GetStepNames returns the list itself, so a
        /// caller's additions change this entry, and SetStepNames can replace it, even with null.
        /// </summary>
        List<string> stepNames;

        #region ...

        public object GetUserData()
        {
            return userData;
        }

        public void SetUserData(object value)
        {
            userData = value;
        }

        public List<string> GetStepNames()
        {
            return stepNames;
        }

        public void SetStepNames(List<string> value)
        {
            stepNames = value;
        }

        public Microsoft.Office.Interop.PowerPoint.Effect GetEffect()
        {
            return effect;
        }

        public void SetEffect(Microsoft.Office.Interop.PowerPoint.Effect value)
        {
            effect = value;
        }

        public Microsoft.Office.Interop.PowerPoint.Shape GetShape()
        {
            return shape;
        }

        public void SetShape(Microsoft.Office.Interop.PowerPoint.Shape value)
        {
            shape = value;
        }

        public string GetCaption()
        {
            return caption;
        }

        public void SetCaption(string value)
        {
            caption = value;
        }

        public string GetCategory()
        {
            return category;
        }

        public void SetCategory(string value)
        {
            category = value;
        }

        public string GetSummary()
        {
            return summary;
        }

        public void SetSummary(string value)
        {
            summary = value;
        }

        public string GetAnimationName()
        {
            return animationName;
        }

        public void SetAnimationName(string value)
        {
            animationName = value;
        }

        public string GetDuration()
        {
            return duration;
        }

        public void SetDuration(string value)
        {
            duration = value;
        }

        public string GetDelay()
        {
            return delay;
        }

        public void SetDelay(string value)
        {
            delay = value;
        }

        public string GetSpeed()
        {
            return speed;
        }

        public void SetSpeed(string value)
        {
            speed = value;
        }

        public string GetDefaultFolder()
        {
            return defaultFolder;
        }

        public void SetDefaultFolder(string value)
        {
            defaultFolder = value;
        }

        public string GetMotionPath()
        {
            return motionPath;
        }

        public void SetMotionPath(string value)
        {
            motionPath = value;
        }

        public string GetSoundPath()
        {
            return soundPath;
        }

        public void SetSoundPath(string value)
        {
            soundPath = value;
        }

        public string GetNotes()
        {
            return notes;
        }

        public void SetNotes(string value)
        {
            notes = value;
        }

        public Microsoft.Office.Interop.PowerPoint.Slide GetSlide()
        {
            return slide;
        }

        public void SetSlide(Microsoft.Office.Interop.PowerPoint.Slide value)
        {
            slide = value;
        }

        public string GetOutputFolder()
        {
            return outputFolder;
        }

        public void SetOutputFolder(string value)
        {
            outputFolder = value;
        }

        /// <summary>
        /// True only when title, type and summary are all non-null and non-empty; a whitespace-only
        /// title such as " " still counts as present, and no other field is checked.
        /// </summary>
        public bool IsComplete()
        {
            return !string.IsNullOrEmpty(title) &&
                !string.IsNullOrEmpty(type) &&
                !string.IsNullOrEmpty(summary);
        }

        /// <summary>
        /// Compares the category exactly and case-sensitively: "msoAnimEffectCustom" gives "False",
        /// the three effect names listed give "True", and anything else, including a null category,
        /// falls to the default and returns an empty string.
        /// </summary>
        public string GetCategoryLabel()
        {
            switch (category)
            {
                case "msoAnimEffectCustom":
                    return "False";
                case "msoAnimEffectBoldReveal":
                case "msoAnimEffectWave":
                case "msoAnimEffectFlicker":
                    return "True";
                default:
                    return "";
            }
        }

        #endregion

        /// <summary>
        /// Only defaultFolder, outputFolder and stepNames get starting values; every other string
        /// and object reference stays null until set, so Title or GetCaption return null on a new
        /// entry and IsComplete returns false.
        /// </summary>
        public SlideEntry()
        {
            defaultFolder = "False";
            outputFolder = "True";
            stepNames = new List<string>();
        }
    }
}
