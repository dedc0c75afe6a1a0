/*
 * Holds the form's single shared instance, created once when the class is initialized, and returns
 * it from GetInstance.
 */
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
namespace ShapeTools
{
    internal partial class ShapeToolForm
    {

        private static ShapeToolForm instance = new ShapeToolForm();
        public static ShapeToolForm GetInstance() 
        {
            return instance;
        }
    }
}
