/*
 * Carries a row index and a proposed boolean value to a cancelable event handler, which can set
 * the inherited Cancel flag; both values are fixed at construction and exposed read-only.
 */
using System.Runtime.CompilerServices;

namespace TaldeMex.PocketControls
{
    public class DataGridViewRowSelectCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        private int _rowIndex;
        private bool _newValue;

        /// <summary>
        /// NoInlining stops the JIT from inlining these members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGridViewRowSelectCancelEventArgs(int rowIndex, bool newValue)
        {
            _rowIndex = rowIndex;
            _newValue = newValue;
        }

        public int RowIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rowIndex; }
        }

        public bool NewValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _newValue; }
        }
    }
}
