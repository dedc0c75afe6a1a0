/*
 * A COM-visible object whose GoUploadPage method raises GoUploadEvent, so whoever subscribes can
 * respond when it is called.
 */
using System;
using System.Runtime.InteropServices;

namespace TaldeMex.PersonalDesignLib.DesignPages.ShapeColor
{
    /// <summary>
    /// 自製腳本類別，與網頁互動
    /// </summary>
    [ComVisible(true)]
    public class ShapeColorScripting : SyvoMex.PAHelperTool.ObjectForScripting
    {

        
        public ShapeColorScripting()
        {
            
           
        }

        /// <summary>
        /// 轉到上傳完成網頁事件
        /// </summary>
        public event EventHandler GoUploadEvent;

        /// <summary>
        /// 轉到上傳完成網頁
        /// </summary>
        public void GoUploadPage()
        { 
            // This check skips raising when nothing is subscribed, which avoids a
            // NullReferenceException.
            if (GoUploadEvent != null)
            {
                // The event carries no data, so EventArgs.Empty is passed.
                GoUploadEvent(this, EventArgs.Empty);
            }
        }
    }
}
