using System.Collections.Generic;
using TableCells;

namespace TableLayouts
{
    /// <summary>
    /// One recognised table: three sections of cells stacked on one another (each with its
    /// origin cell) and the row and column count of the whole table.
    /// </summary>
    internal class TableLayoutInfo
    {
        public int Rows;

        public int Columns;

        private readonly List<CellInfo> firstSectionCells = new List<CellInfo>();

        private readonly List<CellInfo> secondSectionCells = new List<CellInfo>();

        private readonly List<CellInfo> thirdSectionCells = new List<CellInfo>();

        private readonly CellInfo firstSectionOrigin = new CellInfo();

        private readonly CellInfo secondSectionOrigin = new CellInfo();

        private readonly CellInfo thirdSectionOrigin = new CellInfo();

        public List<CellInfo> FirstSectionCells()
        {
            return firstSectionCells;
        }

        public List<CellInfo> SecondSectionCells()
        {
            return secondSectionCells;
        }

        public List<CellInfo> ThirdSectionCells()
        {
            return thirdSectionCells;
        }

        public CellInfo FirstSectionOrigin()
        {
            return firstSectionOrigin;
        }

        public CellInfo SecondSectionOrigin()
        {
            return secondSectionOrigin;
        }

        public CellInfo ThirdSectionOrigin()
        {
            return thirdSectionOrigin;
        }
    }
}
