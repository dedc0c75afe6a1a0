/*
 * Implementers receive mouse-down and mouse-up cell events from renderer-drawn editor buttons via
 * CellMouseEventArgs.
 */
using PocketTable.Events;

namespace PocketTable.Editors
{
    public interface IEditorUsesRendererButtons
    {
        void OnEditorButtonMouseDown(object sender, CellMouseEventArgs e);

        void OnEditorButtonMouseUp(object sender, CellMouseEventArgs e);
    }
}
