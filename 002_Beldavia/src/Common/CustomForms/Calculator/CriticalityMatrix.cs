/*
 * Draws a 5×5 criticality matrix as a Windows Forms control. Columns hold consequence letters E to
 * A and rows hold probability 1 to 5; each cell is coloured and numbered with an inspection
 * priority, and the cell matching the Consequence and Probability properties is circled. All
 * geometry is worked out on a fixed 1000-unit square by CalculateBoxSize and then scaled to the
 * control in OnPaint. Setting either property, or resizing the control, repaints it. Every paint
 * recomputes the box size before drawing the cells, then the axis letters and the titles.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using DevExpress.Utils;
using Beldavia.RBI.Calculator.Utils.CriticalityRating;

namespace Beldavia.Common.CustomForms.Calculator
{
    public class CriticalityMatrix : UserControl
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Width and height of each cell in canvas units. It is always square, because
        /// CalculateBoxSize builds both sides from one width.
        /// </summary>
        private SizeF _boxSize;
        /// <summary>
        /// Left margin of the grid in canvas units, equal to twice the height of the consequence
        /// title text. The probability numbers and the rotated title are drawn inside this margin.
        /// </summary>
        private float _gridOffset;
        /// <summary>
        /// Only the setters of these two values have an effect, and that effect is to recompute the
        /// box size. CalculateBoxSize reads neither value, because fitting to the control happens
        /// through the scale transform at paint time.
        /// </summary>
        private int _matrixWidth = 50;
        private int _matrixHeight = 50;
        private ConsequenceCategory _consequence = ConsequenceCategory.A;
        private ProbabilityCategory _probability = ProbabilityCategory.One;
        private float _boxSpacing = 2.0f;
        private float _boxBoundaryLineWidth = 2.0f;
        private float _fontSize = 10.0f;
        public CriticalityMatrix()
        {
            // Runs before InitializeComponent, so Width and Height here are the base control's
            // defaults, not the 360×280 set there.
            MatrixWidth = Width;
            MatrixHeight = Height;
            CalculateBoxSize();
            InitializeComponent();
        }

        private int MatrixWidth
        {
            get { return _matrixWidth; }
            set
            {
                // A value of zero or less, or one not smaller than the primary screen width, is
                // ignored: the old value stays and no recompute happens.
                if (value > 0 && value < Screen.PrimaryScreen.Bounds.Width)
                {
                    _matrixWidth = value;
                    CalculateBoxSize();
                }
            }
        }

        private int MatrixHeight
        {
            get { return _matrixHeight; }
            set
            {
                if (value > 0 && value < Screen.PrimaryScreen.Bounds.Height)
                {
                    _matrixHeight = value;
                    CalculateBoxSize();
                }
            }
        }

        private SizeF BoxSize
        {
            get { return _boxSize; }
        }


        /// <summary>
        /// Spacing becomes 20 units and the border pen 10 units, and the font size is fixed at 43.
        /// The result therefore depends only on how tall the consequence title measures. Reading
        /// Handle creates the window handle if the control has none yet.
        /// </summary>
        private void CalculateBoxSize()
        {
            //the matrix is drawn on a fixed 1000 unit canvas and scaled when painted
            float standardSize = 1000.0f;
            //assuming its a 5x5
            int numOfBoxesInOneDirection = 4, numOfBoxTotalInOneDirection = 5;
            float boxSpacingDefault = 0.020f; //2% of the standard size
            float boxBoundaryLineWidthDefault = 0.010f; //1% of the stnd size
            _boxSpacing = standardSize * boxSpacingDefault;
            _boxBoundaryLineWidth = standardSize * boxBoundaryLineWidthDefault;
            _fontSize = 43.0f;
            Graphics g = Graphics.FromHwnd(Handle);

            //using default font, get the width of the strin title for the matrix and put it at
            //that height using 2 times height, just to be fair, simple as that formula.
            SizeF strSize = g.MeasureString(Beldavia.RBI.Calculator.Utils.CriticalityRating.Properties.Resources.CONSEQUENCE_CATEGORIES, new Font(FontFamily.GenericSansSerif,
                _fontSize));
            // Twice the title height leaves room left of the grid for the numbers and the vertical
            // title, and below it for the letters and the bottom title.
            _gridOffset = strSize.Height * 2.0f;

            g.Dispose();
            // Four gaps and the margin are taken from the 1000 units and the rest is split over
            // five cells. If the title measured 65 units tall, the margin is 130 and each cell is
            // (1000 − 80 − 130) / 5 = 158. The grid then spans 5·158 + 80 = 870 units in each
            // direction, leaving the last 130 for the text.
            float newBoxWidth = (standardSize - (numOfBoxesInOneDirection * _boxSpacing) - (_gridOffset)) / (((float)numOfBoxTotalInOneDirection));
            _boxSize = new SizeF(newBoxWidth, newBoxWidth);
        }

        /// <summary>
        /// Colour of the cell at column x (consequences E to A, left to right) and row y
        /// (probability 1 to 5, top to bottom). Colours run towards red as x rises and y falls:
        /// column 5, row 1 is red, and column 1, row 5 is green. Coordinates outside 1 to 5 give
        /// black.
        /// </summary>
        private Color GetBoxColor(int x, int y)
        {
            switch (x)
            {
                case 1:
                    switch (y)
                    {
                        case 1:
                            return Color.Pink;
                        case 2:
                            return Color.Yellow;
                        case 3:
                        case 4:
                        case 5:
                            return Color.Green;
                    }
                    break;
                case 2:
                    switch (y)
                    {
                        case 1:
                            return Color.Pink;
                        case 2:
                        case 3:
                            return Color.Yellow;
                        case 4:
                        case 5:
                            return Color.Green;
                    }
                    break;
                case 3:
                    switch (y)
                    {
                        case 1:
                            return Color.Red;
                        case 2:
                            return Color.Pink;
                        case 3:
                        case 4:
                            return Color.Yellow;
                        case 5:
                            return Color.Green;
                    }
                    break;
                case 4:
                    switch (y)
                    {
                        case 1:
                            return Color.Red;
                        case 2:
                        case 3:
                            return Color.Pink;
                        case 4:
                        case 5:
                            return Color.Yellow;
                    }
                    break;
                case 5:
                    switch (y)
                    {
                        case 1:
                        case 2:
                        case 3:
                            return Color.Red;
                        case 4:
                        case 5:
                            return Color.Pink;
                    }
                    break;
            }
            return Color.Black;
        }
        /// <summary>
        /// Priority number printed in each cell, using the same column and row order as
        /// GetBoxColor. Each value from 1 to 25 appears exactly once: 1 is at column 5, row 1 and
        /// 25 is at column 1, row 5. Coordinates outside the range give 0.
        /// </summary>
        private int GetInspectionPriority(int x, int y)
        {
            switch (x)
            {
                case 1:
                    switch (y)
                    {
                        case 1:
                            return 11;
                        case 2:
                            return 16;
                        case 3:
                            return 20;
                        case 4:
                            return 23;
                        case 5:
                            return 25;
                    }
                    break;
                case 2:
                    switch (y)
                    {
                        case 1:
                            return 7;
                        case 2:
                            return 13;
                        case 3:
                            return 17;
                        case 4:
                            return 21;
                        case 5:
                            return 24;
                    }
                    break;
                case 3:
                    switch (y)
                    {
                        case 1:
                            return 4;
                        case 2:
                            return 8;
                        case 3:
                            return 14;
                        case 4:
                            return 18;
                        case 5:
                            return 22;
                    }
                    break;
                case 4:
                    switch (y)
                    {
                        case 1:
                            return 2;
                        case 2:
                            return 6;
                        case 3:
                            return 9;
                        case 4:
                            return 15;
                        case 5:
                            return 19;
                    }
                    break;
                case 5:
                    switch (y)
                    {
                        case 1:
                            return 1;
                        case 2:
                            return 3;
                        case 3:
                            return 5;
                        case 4:
                            return 10;
                        case 5:
                            return 12;
                    }
                    break;
            }
            return 0;
        }

        #region DesignerProperties
        /// <summary>
        /// Setting either property repaints at once through Refresh. DefaultValue lets the designer
        /// skip saving the default.
        /// </summary>
        [DefaultValue(ConsequenceCategory.A)]
        public ConsequenceCategory Consequence
        {
            get { return _consequence; }
            set { _consequence = value; Refresh(); }
        }
        [DefaultValue(ProbabilityCategory.One)]
        public ProbabilityCategory Probability
        {
            get { return _probability; }
            set { _probability = value; Refresh(); }
        }
        #endregion DesignerProperties

        /// <summary>
        /// The row must equal the probability's underlying integer value, and columns 1 to 5 map to
        /// consequences E to A, the same order the letters are drawn in. For example, consequence B
        /// with a probability whose value is 3 selects column 4, row 3.
        /// </summary>
        private bool IsCurrentCriticality(int x, int y)
        {
            if (y != (int)_probability) return false;
            switch (x)
            {
                case 1:
                    return _consequence == ConsequenceCategory.E;
                case 2:
                    return _consequence == ConsequenceCategory.D;
                case 3:
                    return _consequence == ConsequenceCategory.C;
                case 4:
                    return _consequence == ConsequenceCategory.B;
                case 5:
                    return _consequence == ConsequenceCategory.A;
            }
            return false;
        }

        /// <summary>
        /// Mirrors the column order in IsCurrentCriticality; any other index gives an empty string.
        /// </summary>
        private string GetConsequenceLetterForColumn(int i)
        {
            switch (i)
            {
                case 1:
                    return "E";
                case 2:
                    return "D";
                case 3:
                    return "C";
                case 4:
                    return "B";
                case 5:
                    return "A";
            }
            return String.Empty;
        }
        /// <summary>
        /// Clears the control, recomputes the geometry and scales the canvas, then draws in a fixed
        /// order: the 25 cells row by row, the bottom title and letters, the probability numbers,
        /// and last the vertical title. The vertical title must come last because it rotates the
        /// shared transform.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            e.Graphics.Clear(BackColor);
            //refresh box size
            CalculateBoxSize();
            SizeF boxSize = BoxSize;
            float x = _gridOffset;
            float y = 0;
            Pen boundaryPen = new Pen(Color.Gray, _boxBoundaryLineWidth);
            Matrix matrix = new Matrix();

            int s = Math.Min(Height, Width);

            // Fits the 1000-unit canvas to the shorter side of the control. At the default 360×280
            // size, s is 280 and the factor is 1 − 720/1000 = 0.28, so the canvas fills 280
            // pixels.
            float scaleFactor = 1 - (Math.Abs(1000 - s)) / 1000f;
            matrix.Scale(scaleFactor, scaleFactor);
            e.Graphics.Transform = matrix;

            //column then row
            for (int i = 1; i <= 5; i++)
            {
                for (int j = 1; j <= 5; j++)
                {
                    // The outer loop walks rows (probability) and the inner loop walks columns
                    // (consequence), so the helpers get column j first and row i second.
                    bool isCurrent = IsCurrentCriticality(j, i);

                    RectangleF box = new RectangleF(new PointF(x, y), boxSize);
                    e.Graphics.DrawRectangle(boundaryPen, box.X, box.Y, box.Width, box.Height);

                    Brush boxBrush = new LinearGradientBrush(box, GetBoxColor(j, i), Color.DarkGray, 45f, true);
                    // The fill is inset by half the pen width on every side, so it meets the inner
                    // edge of the border stroke without covering it.
                    e.Graphics.FillRectangle(boxBrush, box.Location.X + (_boxBoundaryLineWidth / 2), box.Location.Y + (_boxBoundaryLineWidth / 2),
                        box.Width - _boxBoundaryLineWidth, box.Height - _boxBoundaryLineWidth);

                    Font inspectionPriorityFont = null;
                    Brush inspectionPriorityBrush = null;
                    // The selected cell uses bold black text; every other cell uses regular white
                    // text.
                    if (isCurrent)
                    {
                        inspectionPriorityFont = new Font(FontFamily.GenericSansSerif, _fontSize, FontStyle.Bold);
                        inspectionPriorityBrush = new SolidBrush(Color.Black);
                    }
                    else
                    {
                        inspectionPriorityFont = new Font(FontFamily.GenericSansSerif, _fontSize, FontStyle.Regular);
                        inspectionPriorityBrush = new SolidBrush(Color.White);
                    }
                    string inspectionPriorityText = GetInspectionPriority(j, i).ToString();
                    SizeF priorityTextSize = e.Graphics.MeasureString(inspectionPriorityText, inspectionPriorityFont);
                    // Centres the priority text inside the area within the border.
                    float priorityTextX = (box.Location.X + (_boxBoundaryLineWidth / 2)) + ((box.Width - _boxBoundaryLineWidth) / 2 - (priorityTextSize.Width) / 2),
                        priorityTextY = (box.Location.Y + (_boxBoundaryLineWidth / 2)) + ((box.Height - _boxBoundaryLineWidth) / 2 - (priorityTextSize.Height) / 2);
                    e.Graphics.DrawString(inspectionPriorityText, inspectionPriorityFont, inspectionPriorityBrush,
                        priorityTextX, priorityTextY);

                    if (isCurrent)
                    {
                        Pen bulletPen = new Pen(inspectionPriorityBrush, _boxBoundaryLineWidth);
                        // The ellipse is 10% larger than the text and is moved back by half of
                        // that extra on each axis, so it stays centred on the number.
                        float bulletX = priorityTextX - ((priorityTextSize.Width * .100f) / 2.0f),
                            bulletY = priorityTextY - ((priorityTextSize.Height * .100f) / 2.0f);
                        RectangleF bullet =
                            new RectangleF(bulletX, bulletY, priorityTextSize.Width * 1.1f, priorityTextSize.Height * 1.1f);
                        e.Graphics.DrawEllipse(bulletPen, bullet);
                        bulletPen.Dispose();
                    }

                    boxBrush.Dispose();
                    inspectionPriorityFont.Dispose();
                    inspectionPriorityBrush.Dispose();

                    //set up for next box
                    x += (boxSize.Width + _boxSpacing);
                }
                //reset row
                x = _gridOffset;//draw x standing over matrix
                y += (boxSize.Height + _boxSpacing); //move to next row
            }

            boundaryPen.Dispose();

            //draw text
            Font font = new Font(FontFamily.GenericSansSerif, _fontSize, FontStyle.Bold);
            Brush brush = new SolidBrush(Color.Black);

            //consequence title
            string consequenceTitle = Beldavia.RBI.Calculator.Utils.CriticalityRating.Properties.Resources.CONSEQUENCE_CATEGORIES;
            string probabilityTitle = Beldavia.RBI.Calculator.Utils.CriticalityRating.Properties.Resources.PROBABILITY_CATEGORIES;
            SizeF strSize = e.Graphics.MeasureString(consequenceTitle, font);//get our width
            // Centred across the grid's width, with its bottom on the canvas edge at 1000.
            e.Graphics.DrawString(consequenceTitle, font, brush, _gridOffset + ((5 * boxSize.Width + (4 * _boxSpacing) - strSize.Width) / 2), 1000 - strSize.Height);

            //consequence letters        
            y = 5 * (boxSize.Height + _boxSpacing);//lowest y coordinate
            // Only the first letter's width is measured. The other letters are stepped along by
            // one cell pitch from that position.
            SizeF lettersSize = e.Graphics.MeasureString(GetConsequenceLetterForColumn(1), font);
            x = _gridOffset + boxSize.Width / 2 - lettersSize.Width / 2;//align x coordinate
            e.Graphics.DrawString(GetConsequenceLetterForColumn(1), font, brush, x, y);
            for (int i = 2; i <= 5; i++)
            {
                x += (boxSize.Width + _boxSpacing);
                e.Graphics.DrawString(GetConsequenceLetterForColumn(i), font, brush, x, y);
            }

            //probability title
            strSize = e.Graphics.MeasureString(probabilityTitle, font);
            // The numbers sit one title height left of the grid and are centred vertically within
            // each row pitch.
            x = _gridOffset - strSize.Height;//something close to the left, with an inch of pad
            y = (boxSize.Height + _boxSpacing) / 2 - strSize.Height / 2;
            for (int i = 1; i <= 5; i++)
            {
                e.Graphics.DrawString(i.ToString(), font, brush, x, y);
                y += boxSize.Height + _boxSpacing;
            }
            // Rotating by −90° maps a point (−a, 0) to (0, a). The title therefore starts at a =
            // (grid height + text width) / 2 and runs upward, centred along the grid at the left
            // edge. The rotation is prepended to the scale already set, so the title is scaled as
            // well.
            e.Graphics.RotateTransform(-90.0f);
            e.Graphics.DrawString(probabilityTitle, font, brush, -((5 * boxSize.Width + (4 * _boxSpacing) + strSize.Width) / 2), 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 360×280 size is assigned before the SizeChanged handler is attached, so that
        /// assignment does not run the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CriticalityMatrix
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.Name = "CriticalityMatrix";
            this.Size = new System.Drawing.Size(360, 280);
            this.SizeChanged += new System.EventHandler(this.CriticalityMatrix_SizeChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes the new size through the setters, which apply their range checks, and repaints at
        /// once.
        /// </summary>
        private void CriticalityMatrix_SizeChanged(object sender, EventArgs e)
        {
            MatrixWidth = Width;
            MatrixHeight = Height;
            Refresh();
        }
    }
}
