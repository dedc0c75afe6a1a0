/*
 * Copies one row of color text from an Excel range into an Office theme color scheme.
 * ApplyThemeColors reads columns 2 through 13 of the given row through GetCellText, parses each
 * value as an HTML color, converts it with ColorMatcher.ToBgrHex and stores it in a fixed theme
 * slot. Errors raised while reading, parsing or assigning are logged instead of being passed to
 * the caller.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

namespace App.Components {
    internal partial class ColorSettingsForm : App.Common.TitleBarForm {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyThemeColors( Range range , int row , ThemeColorScheme scheme) {
            try {
                // If the scheme is null, the call returns without reading any cells.
                if( scheme != null ){
                    string colorText = GetCellText( range , row , 2 );
                    // Text such as "#FF8000" parses to a color with red 255, green 128 and blue 0.
                    System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 3 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 4 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 5 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 6 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 7 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 8 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 9 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 10 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 11 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 12 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                    colorText = GetCellText( range , row , 13 );
                    color = System.Drawing.ColorTranslator.FromHtml(colorText);
                    scheme.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB = Conversion.ColorMatcher.ToBgrHex(color);
                }        
            } catch(SystemException err) {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry( Resources3.StringTable.GetString2(350290) , err.Message , true);
            }
        }

        /// <summary>
        /// Reads a property of the cell by late-bound reflection, using the property name from the
        /// string table, and casts the result to string.
        /// </summary>
        private static string GetCellText( Range range , int row , int column ) {
            object cell = range . Cells [ row , column ];
            try {
                return (string) cell.GetType().InvokeMember( Resources3.StringTable.GetString2(77336) , BindingFlags.GetProperty , null , cell , null );
            } catch(TargetInvocationException err) {
                // This rethrows the inner exception, such as a COM or cast error, in place of the
                // reflection wrapper. TargetInvocationException derives from ApplicationException,
                // so the SystemException handler in ApplyThemeColors would not catch the wrapper.
                throw err.InnerException;
            }
        }
    }
}
