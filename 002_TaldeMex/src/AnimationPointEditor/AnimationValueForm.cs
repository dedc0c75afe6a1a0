using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Common;
using Bootstrap;
using Microsoft.Office.Interop.PowerPoint;

namespace AnimationPointEditor
{
    /// <summary>
    /// Edits the time, value and formula of each point of a property behaviour, one row a point.
    /// OK writes the rows back to the points; Cancel leaves them as they were.
    /// </summary>
    internal class AnimationValueForm : TitleBarForm
    {
        /// <summary>
        /// How many parts the edited property's value has; the same values as the editor's
        /// EffectDirection, which the caller casts to this type.
        /// </summary>
        public enum PointValueKind
        {
            non,
            Single,
            Doubly,
            Triple,
            Quartic,
            LPF
        }

        private readonly AnimationPoints points;
        private DataGridView pointGrid;
        private Button okButton;
        private Button cancelButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationValueForm(AnimationPoints points, PointValueKind kind)
        {
            StartupHelper.EnsureInitialized();
            this.points = points;
            InitializeControls();
            // PowerPoint's point collection counts from 1.
            for (int i = 1; i <= points.Count; i++)
            {
                AnimationPoint point = points[i];
                pointGrid.Rows.Add(point.Time.ToString(CultureInfo.CurrentCulture), Convert.ToString(point.Value, CultureInfo.CurrentCulture), point.Formula);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControls()
        {
            pointGrid = new DataGridView();
            okButton = new Button();
            cancelButton = new Button();
            pointGrid.AllowUserToAddRows = false;
            pointGrid.AllowUserToDeleteRows = false;
            pointGrid.RowHeadersVisible = false;
            pointGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            pointGrid.Columns.Add("Time", "Time");
            pointGrid.Columns.Add("Value", "Value");
            pointGrid.Columns.Add("Formula", "Formula");
            pointGrid.Location = new Point(12, 40);
            pointGrid.Size = new Size(360, 220);
            okButton.Text = "OK";
            okButton.Location = new Point(216, 270);
            okButton.Click += OnOkClick;
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(297, 270);
            cancelButton.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(384, 305);
            Controls.Add(pointGrid);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Writes every row back to its point. A time that is not a number keeps the point's time;
        /// a value that reads as a number is written as one, any other value as its text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOkClick(object sender, EventArgs e)
        {
            pointGrid.EndEdit();
            for (int i = 0; i < pointGrid.Rows.Count && i < points.Count; i++)
            {
                AnimationPoint point = points[i + 1];
                DataGridViewRow row = pointGrid.Rows[i];
                float time;
                if (float.TryParse(Convert.ToString(row.Cells[0].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out time))
                {
                    point.Time = time;
                }
                string text = Convert.ToString(row.Cells[1].Value);
                float number;
                if (float.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    point.Value = number;
                }
                else
                {
                    point.Value = text;
                }
                point.Formula = Convert.ToString(row.Cells[2].Value);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
