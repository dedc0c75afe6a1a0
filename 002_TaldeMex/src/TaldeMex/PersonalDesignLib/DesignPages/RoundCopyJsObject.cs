/*
 * Passes the string given to SelectRound unchanged to ApplyJsonSettings on the animation task pane
 * held in the inherited _userData field.
 */
namespace TaldeMex.PersonalDesignLib.DesignPages
{
    /// <summary>
    /// js
    /// </summary>
    public class RoundCopyJsObject : SyvoMex.PAHelperTool.ObjectForScripting
    {
        /// <summary>
        /// js
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectRound(string data)
        {
            AnimationSettings2.AnimationTaskPane userData = this._userData as AnimationSettings2.AnimationTaskPane;
            // A null _userData, or one of another type, makes the cast yield null, so the call
            // does nothing.
            if (userData != null)
            {  
                userData.ApplyJsonSettings(data);
            }  
        }
    }
}
