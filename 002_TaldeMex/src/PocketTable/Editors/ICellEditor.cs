/*
 * Cell editor contract: prepare with cell, table, position and bounds, returning a bool, then
 * start, stop or cancel.
 */
using System.Drawing;

using PocketTable.Models;

namespace PocketTable.Editors
{
    public interface ICellEditor
    {
        bool PrepareForEditing(Cell cell, Table table, CellPos cellPos, Rectangle cellRect, bool userSetEditorValues);

        void StartEditing();

        void StopEditing();

        void CancelEditing();
    }
}
