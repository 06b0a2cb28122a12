namespace TelsaTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml.Serialization;

    public partial class Form1 : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {  
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            //
            // aGauge6
            //
            this.aGauge6.Name = "aGauge6";
            this.aGauge6.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge6.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge6.NeedleRadius = 55;
            this.aGauge6.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge6.NeedleWidth = 2;
            this.aGauge6.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge6.ScaleLinesInterInnerRadius = 48;
            this.aGauge6.ScaleLinesInterOuterRadius = 55;
            this.aGauge6.ScaleLinesInterWidth = 1;
            this.aGauge6.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge6.ScaleLinesMajorInnerRadius = 45;
            this.aGauge6.ScaleLinesMajorOuterRadius = 55;
            this.aGauge6.ScaleLinesMajorStepValue = 10F;
            this.aGauge6.ScaleLinesMajorWidth = 2;
            this.aGauge6.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge6.ScaleLinesMinorInnerRadius = 50;
            this.aGauge6.ScaleLinesMinorOuterRadius = 55;
            this.aGauge6.ScaleLinesMinorTicks = 9;
            this.aGauge6.ScaleLinesMinorWidth = 1;
            this.aGauge6.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge6.ScaleNumbersFormat = null;
            this.aGauge6.ScaleNumbersRadius = 70;
            this.aGauge6.ScaleNumbersRotation = 0;
            this.aGauge6.ScaleNumbersStartScaleLine = 0;
            this.aGauge6.ScaleNumbersStepScaleLines = 1;
            this.aGauge6.Size = new System.Drawing.Size(180, 170);
            this.aGauge6.TabIndex = 7;
            this.aGauge6.Text = "aGauge6";
            this.aGauge6.Value = 0F;
            //

            // aGauge7
            //
            this.aGauge7.BackColor = System.Drawing.Color.White;
            this.aGauge7.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge7.BaseArcRadius = 55;
            this.aGauge7.BaseArcStart = 135;
            this.aGauge7.BaseArcSweep = 270;
            this.aGauge7.BaseArcWidth = 2;
            this.aGauge7.Center = new System.Drawing.Point(90, 85);
            System.Windows.Forms.AGaugeLabel GaugeLabel1 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel1.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GaugeLabel1.Name = "GaugeLabel1";
            GaugeLabel1.Position = new System.Drawing.Point(30, 130);
            GaugeLabel1.Text = "";
            System.Windows.Forms.AGaugeLabel GaugeLabel2 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel2.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel2.Name = "GaugeLabel2";
            GaugeLabel2.Position = new System.Drawing.Point(70, 100);
            GaugeLabel2.Text = "0";
            this.aGauge7.GaugeLabels.Add(GaugeLabel1);
            this.aGauge7.GaugeLabels.Add(GaugeLabel2);
            System.Windows.Forms.AGaugeRange GaugeRange1 = new System.Windows.Forms.AGaugeRange();
            GaugeRange1.Color = System.Drawing.Color.Red;
            GaugeRange1.EndValue = 10F;
            GaugeRange1.InnerRadius = 50;
            GaugeRange1.InRange = false;
            GaugeRange1.Name = "GaugeRange1";
            GaugeRange1.OuterRadius = 55;
            GaugeRange1.StartValue = 0F;
            System.Windows.Forms.AGaugeRange GaugeRange2 = new System.Windows.Forms.AGaugeRange();
            GaugeRange2.Color = System.Drawing.Color.LimeGreen;
            GaugeRange2.EndValue = 100F;
            GaugeRange2.InnerRadius = 50;
            GaugeRange2.InRange = false;
            GaugeRange2.Name = "GaugeRange2";
            GaugeRange2.OuterRadius = 55;
            GaugeRange2.StartValue = 10F;
            System.Windows.Forms.AGaugeRange GaugeRange3 = new System.Windows.Forms.AGaugeRange();
            GaugeRange3.Color = System.Drawing.Color.Red;
            GaugeRange3.EndValue = 150F;
            GaugeRange3.InnerRadius = 50;
            GaugeRange3.InRange = false;
            GaugeRange3.Name = "GaugeRange3";
            GaugeRange3.OuterRadius = 55;
            GaugeRange3.StartValue = 100F;
            this.aGauge7.GaugeRanges.Add(GaugeRange1);
            this.aGauge7.GaugeRanges.Add(GaugeRange2);
            this.aGauge7.GaugeRanges.Add(GaugeRange3);
            this.aGauge7.Location = new System.Drawing.Point(188, 570);
            this.aGauge7.MaxValue = 150F;
            this.aGauge7.MinValue = 0F;
            this.aGauge7.Name = "aGauge7";
            this.aGauge7.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge7.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge7.NeedleRadius = 55;
            this.aGauge7.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge7.NeedleWidth = 2;
            this.aGauge7.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge7.ScaleLinesInterInnerRadius = 48;
            this.aGauge7.ScaleLinesInterOuterRadius = 55;
            this.aGauge7.ScaleLinesInterWidth = 1;
            this.aGauge7.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge7.ScaleLinesMajorInnerRadius = 45;
            this.aGauge7.ScaleLinesMajorOuterRadius = 55;
            this.aGauge7.ScaleLinesMajorStepValue = 10F;
            this.aGauge7.ScaleLinesMajorWidth = 2;
            this.aGauge7.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge7.ScaleLinesMinorInnerRadius = 50;
            this.aGauge7.ScaleLinesMinorOuterRadius = 55;
            this.aGauge7.ScaleLinesMinorTicks = 9;
            this.aGauge7.ScaleLinesMinorWidth = 1;
            this.aGauge7.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge7.ScaleNumbersFormat = null;
            this.aGauge7.ScaleNumbersRadius = 70;
            this.aGauge7.ScaleNumbersRotation = 0;
            this.aGauge7.ScaleNumbersStartScaleLine = 0;
            this.aGauge7.ScaleNumbersStepScaleLines = 1;
            this.aGauge7.Size = new System.Drawing.Size(180, 170);
            this.aGauge7.TabIndex = 6;
            this.aGauge7.Text = "aGauge7";
            this.aGauge7.Value = 0F;
            //

            // aGauge8
            //
            this.aGauge8.BackColor = System.Drawing.Color.White;
            this.aGauge8.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge8.BaseArcRadius = 55;
            this.aGauge8.BaseArcStart = 135;
            this.aGauge8.BaseArcSweep = 270;
            this.aGauge8.BaseArcWidth = 2;
            this.aGauge8.Center = new System.Drawing.Point(90, 85);
            System.Windows.Forms.AGaugeLabel GaugeLabel3 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel3.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GaugeLabel3.Name = "GaugeLabel1";
            GaugeLabel3.Position = new System.Drawing.Point(30, 130);
            GaugeLabel3.Text = "";
            System.Windows.Forms.AGaugeLabel GaugeLabel4 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel4.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel4.Name = "GaugeLabel2";
            GaugeLabel4.Position = new System.Drawing.Point(70, 100);
            GaugeLabel4.Text = "0";
            this.aGauge8.GaugeLabels.Add(GaugeLabel3);
            this.aGauge8.GaugeLabels.Add(GaugeLabel4);
            System.Windows.Forms.AGaugeRange GaugeRange4 = new System.Windows.Forms.AGaugeRange();
            GaugeRange4.Color = System.Drawing.Color.Red;
            GaugeRange4.EndValue = 10F;
            GaugeRange4.InnerRadius = 50;
            GaugeRange4.InRange = false;
            GaugeRange4.Name = "GaugeRange1";
            GaugeRange4.OuterRadius = 55;
            GaugeRange4.StartValue = 0F;
            System.Windows.Forms.AGaugeRange GaugeRange5 = new System.Windows.Forms.AGaugeRange();
            GaugeRange5.Color = System.Drawing.Color.LimeGreen;
            GaugeRange5.EndValue = 100F;
            GaugeRange5.InnerRadius = 50;
            GaugeRange5.InRange = false;
            GaugeRange5.Name = "GaugeRange2";
            GaugeRange5.OuterRadius = 55;
            GaugeRange5.StartValue = 10F;
            System.Windows.Forms.AGaugeRange GaugeRange6 = new System.Windows.Forms.AGaugeRange();
            GaugeRange6.Color = System.Drawing.Color.Red;
            GaugeRange6.EndValue = 150F;
            GaugeRange6.InnerRadius = 50;
            GaugeRange6.InRange = false;
            GaugeRange6.Name = "GaugeRange3";
            GaugeRange6.OuterRadius = 55;
            GaugeRange6.StartValue = 100F;
            this.aGauge8.GaugeRanges.Add(GaugeRange4);
            this.aGauge8.GaugeRanges.Add(GaugeRange5);
            this.aGauge8.GaugeRanges.Add(GaugeRange6);
            this.aGauge8.Location = new System.Drawing.Point(8, 570);
            this.aGauge8.MaxValue = 150F;
            this.aGauge8.MinValue = 0F;
            this.aGauge8.Name = "aGauge8";
            this.aGauge8.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge8.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge8.NeedleRadius = 55;
            this.aGauge8.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge8.NeedleWidth = 2;
            this.aGauge8.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge8.ScaleLinesInterInnerRadius = 48;
            this.aGauge8.ScaleLinesInterOuterRadius = 55;
            this.aGauge8.ScaleLinesInterWidth = 1;
            this.aGauge8.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge8.ScaleLinesMajorInnerRadius = 45;
            this.aGauge8.ScaleLinesMajorOuterRadius = 55;
            this.aGauge8.ScaleLinesMajorStepValue = 10F;
            this.aGauge8.ScaleLinesMajorWidth = 2;
            this.aGauge8.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge8.ScaleLinesMinorInnerRadius = 50;
            this.aGauge8.ScaleLinesMinorOuterRadius = 55;
            this.aGauge8.ScaleLinesMinorTicks = 9;
            this.aGauge8.ScaleLinesMinorWidth = 1;
            this.aGauge8.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge8.ScaleNumbersFormat = null;
            this.aGauge8.ScaleNumbersRadius = 70;
            this.aGauge8.ScaleNumbersRotation = 0;
            this.aGauge8.ScaleNumbersStartScaleLine = 0;
            this.aGauge8.ScaleNumbersStepScaleLines = 1;
            this.aGauge8.Size = new System.Drawing.Size(180, 170);
            this.aGauge8.TabIndex = 5;
            this.aGauge8.Text = "aGauge8";
            this.aGauge8.Value = 0F;
            //

            // aGauge4
            //
            this.aGauge4.BackColor = System.Drawing.Color.White;
            this.aGauge4.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge4.BaseArcRadius = 55;
            this.aGauge4.BaseArcStart = 135;
            this.aGauge4.BaseArcSweep = 270;
            this.aGauge4.BaseArcWidth = 2;
            this.aGauge4.Center = new System.Drawing.Point(90, 85);
            System.Windows.Forms.AGaugeLabel GaugeLabel5 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel5.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GaugeLabel5.Name = "GaugeLabel1";
            GaugeLabel5.Position = new System.Drawing.Point(30, 130);
            GaugeLabel5.Text = "";
            System.Windows.Forms.AGaugeLabel GaugeLabel6 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel6.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel6.Name = "GaugeLabel2";
            GaugeLabel6.Position = new System.Drawing.Point(70, 100);
            GaugeLabel6.Text = "0";
            this.aGauge4.GaugeLabels.Add(GaugeLabel5);
            this.aGauge4.GaugeLabels.Add(GaugeLabel6);
            System.Windows.Forms.AGaugeRange GaugeRange7 = new System.Windows.Forms.AGaugeRange();
            GaugeRange7.Color = System.Drawing.Color.Red;
            GaugeRange7.EndValue = 10F;
            GaugeRange7.InnerRadius = 50;
            GaugeRange7.InRange = false;
            GaugeRange7.Name = "GaugeRange1";
            GaugeRange7.OuterRadius = 55;
            GaugeRange7.StartValue = 0F;
            System.Windows.Forms.AGaugeRange GaugeRange8 = new System.Windows.Forms.AGaugeRange();
            GaugeRange8.Color = System.Drawing.Color.LimeGreen;
            GaugeRange8.EndValue = 100F;
            GaugeRange8.InnerRadius = 50;
            GaugeRange8.InRange = false;
            GaugeRange8.Name = "GaugeRange2";
            GaugeRange8.OuterRadius = 55;
            GaugeRange8.StartValue = 10F;
            System.Windows.Forms.AGaugeRange GaugeRange9 = new System.Windows.Forms.AGaugeRange();
            GaugeRange9.Color = System.Drawing.Color.Red;
            GaugeRange9.EndValue = 150F;
            GaugeRange9.InnerRadius = 50;
            GaugeRange9.InRange = false;
            GaugeRange9.Name = "GaugeRange3";
            GaugeRange9.OuterRadius = 55;
            GaugeRange9.StartValue = 100F;
            this.aGauge4.GaugeRanges.Add(GaugeRange7);
            this.aGauge4.GaugeRanges.Add(GaugeRange8);
            this.aGauge4.GaugeRanges.Add(GaugeRange9);
            this.aGauge4.Location = new System.Drawing.Point(548, 414);
            this.aGauge4.MaxValue = 150F;
            this.aGauge4.MinValue = 0F;
            this.aGauge4.Name = "aGauge4";
            this.aGauge4.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge4.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge4.NeedleRadius = 55;
            this.aGauge4.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge4.NeedleWidth = 2;
            this.aGauge4.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge4.ScaleLinesInterInnerRadius = 48;
            this.aGauge4.ScaleLinesInterOuterRadius = 55;
            this.aGauge4.ScaleLinesInterWidth = 1;
            this.aGauge4.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge4.ScaleLinesMajorInnerRadius = 45;
            this.aGauge4.ScaleLinesMajorOuterRadius = 55;
            this.aGauge4.ScaleLinesMajorStepValue = 10F;
            this.aGauge4.ScaleLinesMajorWidth = 2;
            this.aGauge4.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge4.ScaleLinesMinorInnerRadius = 50;
            this.aGauge4.ScaleLinesMinorOuterRadius = 55;
            this.aGauge4.ScaleLinesMinorTicks = 9;
            this.aGauge4.ScaleLinesMinorWidth = 1;
            this.aGauge4.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge4.ScaleNumbersFormat = null;
            this.aGauge4.ScaleNumbersRadius = 70;
            this.aGauge4.ScaleNumbersRotation = 0;
            this.aGauge4.ScaleNumbersStartScaleLine = 0;
            this.aGauge4.ScaleNumbersStepScaleLines = 1;
            this.aGauge4.Size = new System.Drawing.Size(180, 170);
            this.aGauge4.TabIndex = 4;
            this.aGauge4.Text = "aGauge4";
            this.aGauge4.Value = 0F;
            //

            // aGauge3
            //
            this.aGauge3.BackColor = System.Drawing.Color.White;
            this.aGauge3.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge3.BaseArcRadius = 55;
            this.aGauge3.BaseArcStart = 135;
            this.aGauge3.BaseArcSweep = 270;
            this.aGauge3.BaseArcWidth = 2;
            this.aGauge3.Center = new System.Drawing.Point(90, 85);
            System.Windows.Forms.AGaugeLabel GaugeLabel7 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel7.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GaugeLabel7.Name = "GaugeLabel1";
            GaugeLabel7.Position = new System.Drawing.Point(30, 130);
            GaugeLabel7.Text = "";
            System.Windows.Forms.AGaugeLabel GaugeLabel8 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel8.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel8.Name = "GaugeLabel2";
            GaugeLabel8.Position = new System.Drawing.Point(70, 100);
            GaugeLabel8.Text = "0";
            this.aGauge3.GaugeLabels.Add(GaugeLabel7);
            this.aGauge3.GaugeLabels.Add(GaugeLabel8);
            System.Windows.Forms.AGaugeRange GaugeRange10 = new System.Windows.Forms.AGaugeRange();
            GaugeRange10.Color = System.Drawing.Color.Red;
            GaugeRange10.EndValue = 10F;
            GaugeRange10.InnerRadius = 50;
            GaugeRange10.InRange = false;
            GaugeRange10.Name = "GaugeRange1";
            GaugeRange10.OuterRadius = 55;
            GaugeRange10.StartValue = 0F;
            System.Windows.Forms.AGaugeRange GaugeRange11 = new System.Windows.Forms.AGaugeRange();
            GaugeRange11.Color = System.Drawing.Color.LimeGreen;
            GaugeRange11.EndValue = 100F;
            GaugeRange11.InnerRadius = 50;
            GaugeRange11.InRange = false;
            GaugeRange11.Name = "GaugeRange2";
            GaugeRange11.OuterRadius = 55;
            GaugeRange11.StartValue = 10F;
            System.Windows.Forms.AGaugeRange GaugeRange12 = new System.Windows.Forms.AGaugeRange();
            GaugeRange12.Color = System.Drawing.Color.Red;
            GaugeRange12.EndValue = 150F;
            GaugeRange12.InnerRadius = 50;
            GaugeRange12.InRange = false;
            GaugeRange12.Name = "GaugeRange3";
            GaugeRange12.OuterRadius = 55;
            GaugeRange12.StartValue = 100F;
            this.aGauge3.GaugeRanges.Add(GaugeRange10);
            this.aGauge3.GaugeRanges.Add(GaugeRange11);
            this.aGauge3.GaugeRanges.Add(GaugeRange12);
            this.aGauge3.Location = new System.Drawing.Point(368, 414);
            this.aGauge3.MaxValue = 150F;
            this.aGauge3.MinValue = 0F;
            this.aGauge3.Name = "aGauge3";
            this.aGauge3.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge3.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge3.NeedleRadius = 55;
            this.aGauge3.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge3.NeedleWidth = 2;
            this.aGauge3.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge3.ScaleLinesInterInnerRadius = 48;
            this.aGauge3.ScaleLinesInterOuterRadius = 55;
            this.aGauge3.ScaleLinesInterWidth = 1;
            this.aGauge3.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge3.ScaleLinesMajorInnerRadius = 45;
            this.aGauge3.ScaleLinesMajorOuterRadius = 55;
            this.aGauge3.ScaleLinesMajorStepValue = 10F;
            this.aGauge3.ScaleLinesMajorWidth = 2;
            this.aGauge3.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge3.ScaleLinesMinorInnerRadius = 50;
            this.aGauge3.ScaleLinesMinorOuterRadius = 55;
            this.aGauge3.ScaleLinesMinorTicks = 9;
            this.aGauge3.ScaleLinesMinorWidth = 1;
            this.aGauge3.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge3.ScaleNumbersFormat = null;
            this.aGauge3.ScaleNumbersRadius = 70;
            this.aGauge3.ScaleNumbersRotation = 0;
            this.aGauge3.ScaleNumbersStartScaleLine = 0;
            this.aGauge3.ScaleNumbersStepScaleLines = 1;
            this.aGauge3.Size = new System.Drawing.Size(180, 170);
            this.aGauge3.TabIndex = 3;
            this.aGauge3.Text = "aGauge3";
            this.aGauge3.Value = 0F;
            //

            // aGauge2
            //
            this.aGauge2.BackColor = System.Drawing.Color.White;
            this.aGauge2.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge2.BaseArcRadius = 55;
            this.aGauge2.BaseArcStart = 135;
            this.aGauge2.BaseArcSweep = 270;
            this.aGauge2.BaseArcWidth = 2;
            this.aGauge2.Center = new System.Drawing.Point(90, 85);
            System.Windows.Forms.AGaugeLabel GaugeLabel9 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel9.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GaugeLabel9.Name = "GaugeLabel1";
            GaugeLabel9.Position = new System.Drawing.Point(30, 130);
            GaugeLabel9.Text = "";
            System.Windows.Forms.AGaugeLabel GaugeLabel10 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel10.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel10.Name = "GaugeLabel2";
            GaugeLabel10.Position = new System.Drawing.Point(70, 100);
            GaugeLabel10.Text = "0";
            this.aGauge2.GaugeLabels.Add(GaugeLabel9);
            this.aGauge2.GaugeLabels.Add(GaugeLabel10);
            System.Windows.Forms.AGaugeRange GaugeRange10_2 = new System.Windows.Forms.AGaugeRange();
            GaugeRange10_2.Color = System.Drawing.Color.Red;
            GaugeRange10_2.EndValue = 10F;
            GaugeRange10_2.InnerRadius = 50;
            GaugeRange10_2.InRange = false;
            GaugeRange10_2.Name = "GaugeRange1";
            GaugeRange10_2.OuterRadius = 55;
            GaugeRange10_2.StartValue = 0F;
            System.Windows.Forms.AGaugeRange GaugeRange11_2 = new System.Windows.Forms.AGaugeRange();
            GaugeRange11_2.Color = System.Drawing.Color.LimeGreen;
            GaugeRange11_2.EndValue = 100F;
            GaugeRange11_2.InnerRadius = 50;
            GaugeRange11_2.InRange = false;
            GaugeRange11_2.Name = "GaugeRange2";
            GaugeRange11_2.OuterRadius = 55;
            GaugeRange11_2.StartValue = 10F;
            System.Windows.Forms.AGaugeRange GaugeRange12_2 = new System.Windows.Forms.AGaugeRange();
            GaugeRange12_2.Color = System.Drawing.Color.Red;
            GaugeRange12_2.EndValue = 150F;
            GaugeRange12_2.InnerRadius = 50;
            GaugeRange12_2.InRange = false;
            GaugeRange12_2.Name = "GaugeRange3";
            GaugeRange12_2.OuterRadius = 55;
            GaugeRange12_2.StartValue = 100F;
            this.aGauge2.GaugeRanges.Add(GaugeRange10_2);
            this.aGauge2.GaugeRanges.Add(GaugeRange11_2);
            this.aGauge2.GaugeRanges.Add(GaugeRange12_2);
            this.aGauge2.Location = new System.Drawing.Point(188, 414);
            this.aGauge2.MaxValue = 150F;
            this.aGauge2.MinValue = 0F;
            this.aGauge2.Name = "aGauge2";
            this.aGauge2.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge2.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge2.NeedleRadius = 55;
            this.aGauge2.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge2.NeedleWidth = 2;
            this.aGauge2.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge2.ScaleLinesInterInnerRadius = 48;
            this.aGauge2.ScaleLinesInterOuterRadius = 55;
            this.aGauge2.ScaleLinesInterWidth = 1;
            this.aGauge2.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge2.ScaleLinesMajorInnerRadius = 45;
            this.aGauge2.ScaleLinesMajorOuterRadius = 55;
            this.aGauge2.ScaleLinesMajorStepValue = 10F;
            this.aGauge2.ScaleLinesMajorWidth = 2;
            this.aGauge2.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge2.ScaleLinesMinorInnerRadius = 50;
            this.aGauge2.ScaleLinesMinorOuterRadius = 55;
            this.aGauge2.ScaleLinesMinorTicks = 9;
            this.aGauge2.ScaleLinesMinorWidth = 1;
            this.aGauge2.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge2.ScaleNumbersFormat = null;
            this.aGauge2.ScaleNumbersRadius = 70;
            this.aGauge2.ScaleNumbersRotation = 0;
            this.aGauge2.ScaleNumbersStartScaleLine = 0;
            this.aGauge2.ScaleNumbersStepScaleLines = 1;
            this.aGauge2.Size = new System.Drawing.Size(180, 170);
            this.aGauge2.TabIndex = 2;
            this.aGauge2.Text = "aGauge2";
            this.aGauge2.Value = 0F;
            //

            // aGauge1
            //
            this.aGauge1.BackColor = System.Drawing.Color.White;
            this.aGauge1.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge1.BaseArcRadius = 55;
            this.aGauge1.BaseArcStart = 135;
            this.aGauge1.BaseArcSweep = 270;
            this.aGauge1.BaseArcWidth = 2;
            this.aGauge1.Center = new System.Drawing.Point(90, 85);
            System.Windows.Forms.AGaugeLabel GaugeLabel11 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel11.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GaugeLabel11.Name = "GaugeLabel1";
            GaugeLabel11.Position = new System.Drawing.Point(40, 130);
            GaugeLabel11.Text = "";
            System.Windows.Forms.AGaugeLabel GaugeLabel12 = new System.Windows.Forms.AGaugeLabel();
            GaugeLabel12.Color = System.Drawing.SystemColors.WindowText;
            GaugeLabel12.Name = "GaugeLabel2";
            GaugeLabel12.Position = new System.Drawing.Point(70, 100);
            GaugeLabel12.Text = "0";
            this.aGauge1.GaugeLabels.Add(GaugeLabel11);
            this.aGauge1.GaugeLabels.Add(GaugeLabel12);
            System.Windows.Forms.AGaugeRange GaugeRange13 = new System.Windows.Forms.AGaugeRange();
            GaugeRange13.Color = System.Drawing.Color.Red;
            GaugeRange13.EndValue = 10F;
            GaugeRange13.InnerRadius = 50;
            GaugeRange13.InRange = false;
            GaugeRange13.Name = "GaugeRange1";
            GaugeRange13.OuterRadius = 55;
            GaugeRange13.StartValue = 0F;
            System.Windows.Forms.AGaugeRange GaugeRange14 = new System.Windows.Forms.AGaugeRange();
            GaugeRange14.Color = System.Drawing.Color.LimeGreen;
            GaugeRange14.EndValue = 100F;
            GaugeRange14.InnerRadius = 50;
            GaugeRange14.InRange = false;
            GaugeRange14.Name = "GaugeRange2";
            GaugeRange14.OuterRadius = 55;
            GaugeRange14.StartValue = 10F;
            System.Windows.Forms.AGaugeRange GaugeRange15 = new System.Windows.Forms.AGaugeRange();
            GaugeRange15.Color = System.Drawing.Color.Red;
            GaugeRange15.EndValue = 150F;
            GaugeRange15.InnerRadius = 50;
            GaugeRange15.InRange = false;
            GaugeRange15.Name = "GaugeRange3";
            GaugeRange15.OuterRadius = 55;
            GaugeRange15.StartValue = 100F;
            this.aGauge1.GaugeRanges.Add(GaugeRange13);
            this.aGauge1.GaugeRanges.Add(GaugeRange14);
            this.aGauge1.GaugeRanges.Add(GaugeRange15);
            this.aGauge1.Location = new System.Drawing.Point(8, 414);
            this.aGauge1.MaxValue = 150F;
            this.aGauge1.MinValue = 0F;
            this.aGauge1.Name = "aGauge1";
            this.aGauge1.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Yellow;
            this.aGauge1.NeedleColor2 = System.Drawing.Color.Olive;
            this.aGauge1.NeedleRadius = 55;
            this.aGauge1.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGauge1.NeedleWidth = 2;
            this.aGauge1.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge1.ScaleLinesInterInnerRadius = 48;
            this.aGauge1.ScaleLinesInterOuterRadius = 55;
            this.aGauge1.ScaleLinesInterWidth = 1;
            this.aGauge1.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge1.ScaleLinesMajorInnerRadius = 45;
            this.aGauge1.ScaleLinesMajorOuterRadius = 55;
            this.aGauge1.ScaleLinesMajorStepValue = 10F;
            this.aGauge1.ScaleLinesMajorWidth = 2;
            this.aGauge1.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge1.ScaleLinesMinorInnerRadius = 50;
            this.aGauge1.ScaleLinesMinorOuterRadius = 55;
            this.aGauge1.ScaleLinesMinorTicks = 9;
            this.aGauge1.ScaleLinesMinorWidth = 1;
            this.aGauge1.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge1.ScaleNumbersFormat = null;
            this.aGauge1.ScaleNumbersRadius = 70;
            this.aGauge1.ScaleNumbersRotation = 0;
            this.aGauge1.ScaleNumbersStartScaleLine = 0;
            this.aGauge1.ScaleNumbersStepScaleLines = 1;
            this.aGauge1.Size = new System.Drawing.Size(180, 170);
            this.aGauge1.TabIndex = 1;
            this.aGauge1.Text = "aGauge1";
            this.aGauge1.Value = 0F;
            //

            // chart1
            //
            this.chart1.BackSecondaryColor = System.Drawing.Color.White;
            ChartArea chartArea1 = new ChartArea();
            chartArea1.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Angle = -45;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.Minimum = 1;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.ScaleView.Position = 1;
            chartArea1.AxisX.ScaleView.Size = 5;
            chartArea1.AxisX.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.ScaleView.SmallScrollMinSize = 5;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.LightGray;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 80.11175F;
            chartArea1.Position.Width = 94F;
            chartArea1.Position.X = 2F;
            chartArea1.Position.Y = 3F;
            this.chart1.ChartAreas.Add(chartArea1);
            this.HelpProviderHG.SetHelpKeyword(this.chart1, "Form1.htm#chart1");
            this.HelpProviderHG.SetHelpNavigator(this.chart1, System.Windows.Forms.HelpNavigator.Topic);
            Legend legend1 = new Legend();
            legend1.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.TopRight;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(8, 52);
            this.chart1.Name = "chart1";
            Series series1 = new Series();
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Color = System.Drawing.Color.Aquamarine;
            series1.LabelToolTip = "test";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.ShadowColor = System.Drawing.Color.Empty;
            series1.YValuesPerPoint = 6;
            Series series2 = new Series();
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Legend = "Legend1";
            series2.Name = "Series2";
            Series series3 = new Series();
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series3.Legend = "Legend1";
            series3.Name = "Series3";
            Series series4 = new Series();
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series4.Legend = "Legend1";
            series4.Name = "Series4";
            Series series5 = new Series();
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series5.Legend = "Legend1";
            series5.Name = "Series5";
            Series series6 = new Series();
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series6.Legend = "Legend1";
            series6.Name = "Series6";
            Series series7 = new Series();
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series7.Legend = "Legend1";
            series7.Name = "Series7";
            Series series8 = new Series();
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series8.Legend = "Legend1";
            series8.Name = "Series8";
            Series series9 = new Series();
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series9.Legend = "Legend1";
            series9.Name = "Series9";
            Series series10 = new Series();
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series10.Legend = "Legend1";
            series10.Name = "Series10";
            Series series11 = new Series();
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series11.Legend = "Legend1";
            series11.Name = "Series11";
            Series series12 = new Series();
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series12.Legend = "Legend1";
            series12.Name = "Series12";
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Series.Add(series5);
            this.chart1.Series.Add(series6);
            this.chart1.Series.Add(series7);
            this.chart1.Series.Add(series8);
            this.chart1.Series.Add(series9);
            this.chart1.Series.Add(series10);
            this.chart1.Series.Add(series11);
            this.chart1.Series.Add(series12);
            this.HelpProviderHG.SetShowHelp(this.chart1, true);
            this.chart1.Size = new System.Drawing.Size(773, 350);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.Click += new System.EventHandler(this.chart1_Click);
            //

            // Projects
            //
            this.Projects.Controls.Add(this.splitContainer2);
            this.HelpProviderHG.SetHelpKeyword(this.Projects, "Form1.htm#Projects_3");
            this.HelpProviderHG.SetHelpNavigator(this.Projects, System.Windows.Forms.HelpNavigator.Topic);
            this.Projects.Location = new System.Drawing.Point(4, 22);
            this.Projects.Name = "Projects";
            this.Projects.Padding = new System.Windows.Forms.Padding(3);
            this.HelpProviderHG.SetShowHelp(this.Projects, true);
            this.Projects.Size = new System.Drawing.Size(819, 661);
            this.Projects.TabIndex = 6;
            this.Projects.Text = "Projects";
            this.Projects.UseVisualStyleBackColor = true;
            this.Projects.Click += new System.EventHandler(this.Projects_Click);
            this.Projects.Enter += new System.EventHandler(this.Projects_Enter);

            //
            // splitContainer2
            //
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HelpProviderHG.SetHelpKeyword(this.splitContainer2, "Form1.htm#splitContainer2");
            this.HelpProviderHG.SetHelpNavigator(this.splitContainer2, System.Windows.Forms.HelpNavigator.Topic);
            this.splitContainer2.Location = new System.Drawing.Point(8, 6);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNToutIDOC);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNTinSFTP);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNTinFILE);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNToutSFTP);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNToutFILE);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNToutBAPI);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNToutDB);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripCPNTinDB);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripMap);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripProcess);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripTimer);
            this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.HelpProviderHG.SetShowHelp(this.splitContainer2, true);
            this.splitContainer2.Size = new System.Drawing.Size(773, 495);
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer2.TabIndex = 3;
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);

            //
            // splitContainer1
            //
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.HelpProviderHG.SetHelpKeyword(this.splitContainer1, "Form1.htm#splitContainer1");
            this.HelpProviderHG.SetHelpNavigator(this.splitContainer1, System.Windows.Forms.HelpNavigator.Topic);
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.button13);
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.listboxProjects);
            this.splitContainer1.Panel1.Controls.Add(this.toolStripCPNToutKRONOS);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.splitContainer1.Panel2.Controls.Add(this.labelDragDelete);
            this.splitContainer1.Panel2.Controls.Add(this.label38);
            this.splitContainer1.Panel2.Controls.Add(this.treeView1);
            this.HelpProviderHG.SetShowHelp(this.splitContainer1, true);
            this.splitContainer1.Size = new System.Drawing.Size(765, 265);
            this.splitContainer1.SplitterDistance = 255;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);

            //
            // button13
            //
            this.HelpProviderHG.SetHelpKeyword(this.button13, "Form1.htm#button13");
            this.HelpProviderHG.SetHelpNavigator(this.button13, System.Windows.Forms.HelpNavigator.Topic);
            this.button13.Location = new System.Drawing.Point(216, 3);
            this.button13.Name = "button13";
            this.HelpProviderHG.SetShowHelp(this.button13, true);
            this.button13.Size = new System.Drawing.Size(24, 22);
            this.button13.TabIndex = 19;
            this.button13.Text = "+";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click_1);
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(11, 12);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Interfaces";
            this.listboxProjects.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.listboxProjects, "Form1.htm#listboxProjects");
            this.HelpProviderHG.SetHelpNavigator(this.listboxProjects, System.Windows.Forms.HelpNavigator.Topic);
            this.listboxProjects.Location = new System.Drawing.Point(14, 28);
            this.listboxProjects.Name = "listboxProjects";
            this.HelpProviderHG.SetShowHelp(this.listboxProjects, true);
            this.listboxProjects.Size = new System.Drawing.Size(227, 446);
            this.listboxProjects.TabIndex = 0;
            this.listboxProjects.SelectedIndexChanged += new System.EventHandler(this.listboxProjects_SelectedIndexChanged);

            //
            // toolStripCPNToutKRONOS
            //
            this.toolStripCPNToutKRONOS.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutKRONOS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel5,
            this.toolStripCPNToutKRONOSid,
            this.toolStripSeparator26,
            this.toolStripCPNToutKRONOScnam,
            this.toolStripCPNToutKRONOScloc,
            this.toolStripCPNToutKRONOSfonl,
            this.toolStripCPNToutKRONOSbag1,
            this.toolStripCPNToutKRONOSdpre,
            this.toolStripSeparator27,
            this.toolStripCPNToutKRONOSsave});
            this.toolStripCPNToutKRONOS.Location = new System.Drawing.Point(14, 249);
            this.toolStripCPNToutKRONOS.Name = "toolStripCPNToutKRONOS";
            this.toolStripCPNToutKRONOS.Size = new System.Drawing.Size(1036, 25);
            this.toolStripCPNToutKRONOS.TabIndex = 22;
            this.toolStripCPNToutKRONOS.Visible = false;
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.AutoSize = false;
            this.toolStripLabel5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(125, 22);
            this.toolStripLabel5.Text = "Out Kronos API:";
            this.toolStripLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutKRONOSid
            // 
            this.toolStripCPNToutKRONOSid.Name = "toolStripCPNToutKRONOSid";
            this.toolStripCPNToutKRONOSid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNToutKRONOSid.Text = "1";
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutKRONOScnam
            // 
            this.toolStripCPNToutKRONOScnam.Name = "toolStripCPNToutKRONOScnam";
            this.toolStripCPNToutKRONOScnam.Size = new System.Drawing.Size(150, 25);
            // 
            // toolStripCPNToutKRONOScloc
            // 
            this.toolStripCPNToutKRONOScloc.Name = "toolStripCPNToutKRONOScloc";
            this.toolStripCPNToutKRONOScloc.Size = new System.Drawing.Size(275, 25);
            this.toolStripCPNToutKRONOScloc.ToolTipText = "Kronos Server;User;Password (i.e. http://192.168.1.121/wfc/XmlService;import;<pas" +
    "sword>)";
            // 
            // toolStripCPNToutKRONOSfonl
            // 
            this.toolStripCPNToutKRONOSfonl.Name = "toolStripCPNToutKRONOSfonl";
            this.toolStripCPNToutKRONOSfonl.Size = new System.Drawing.Size(220, 25);
            this.toolStripCPNToutKRONOSfonl.ToolTipText = "Location of XML files";
            this.toolStripCPNToutKRONOSfonl.DoubleClick += new System.EventHandler(this.toolStripCPNToutKRONOSfonl_DoubleClick);
            // 
            // toolStripCPNToutKRONOSbag1
            // 
            this.toolStripCPNToutKRONOSbag1.Name = "toolStripCPNToutKRONOSbag1";
            this.toolStripCPNToutKRONOSbag1.Size = new System.Drawing.Size(121, 25);
            this.toolStripCPNToutKRONOSbag1.SelectedIndexChanged += new System.EventHandler(this.toolStripCPNToutKRONOSbag1_SelectedIndexChanged);
            this.toolStripCPNToutKRONOSbag1.Enter += new System.EventHandler(this.toolStripCPNToutKRONOSbag1_Enter);
            // 
            // toolStripCPNToutKRONOSdpre
            // 
            this.toolStripCPNToutKRONOSdpre.Items.AddRange(new object[] {
            "UPDATE",
            "ADDONLY",
            "DELETE"});
            this.toolStripCPNToutKRONOSdpre.Name = "toolStripCPNToutKRONOSdpre";
            this.toolStripCPNToutKRONOSdpre.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutKRONOSsave
            // 
            this.toolStripCPNToutKRONOSsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutKRONOSsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutKRONOSsave.Image")));
            this.toolStripCPNToutKRONOSsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutKRONOSsave.Name = "toolStripCPNToutKRONOSsave";
            this.toolStripCPNToutKRONOSsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNToutKRONOSsave.Text = "&Save";
            this.toolStripCPNToutKRONOSsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNToutKRONOSsave.Click += new System.EventHandler(this.toolStripCPNToutKRONOSsave_Click);

            //
            // labelDragDelete
            //
            this.labelDragDelete.AllowDrop = true;
            this.labelDragDelete.AutoSize = true;
            this.labelDragDelete.Location = new System.Drawing.Point(359, 12);
            this.labelDragDelete.Name = "labelDragDelete";
            this.labelDragDelete.Size = new System.Drawing.Size(100, 13);
            this.labelDragDelete.TabIndex = 20;
            this.labelDragDelete.Text = "Drag here to Delete";
            this.labelDragDelete.DragDrop += new System.Windows.Forms.DragEventHandler(this.labelDragDelete_DragDrop);
            this.labelDragDelete.DragEnter += new System.Windows.Forms.DragEventHandler(this.labelDragDelete_DragEnter);
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(18, 12);
            this.label38.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(70, 13);
            this.label38.TabIndex = 19;
            this.label38.Text = "Data Flows";
            this.treeView1.AllowDrop = true;
            this.HelpProviderHG.SetHelpKeyword(this.treeView1, "Form1.htm#treeView1");
            this.HelpProviderHG.SetHelpNavigator(this.treeView1, System.Windows.Forms.HelpNavigator.Topic);
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(21, 28);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 5;
            this.HelpProviderHG.SetShowHelp(this.treeView1, true);
            this.treeView1.Size = new System.Drawing.Size(474, 454);
            this.treeView1.TabIndex = 1;
            this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);

            //
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "database.png");
            this.imageList1.Images.SetKeyName(1, "database_key.png");
            this.imageList1.Images.SetKeyName(2, "database_link.png");
            this.imageList1.Images.SetKeyName(3, "database_gear.png");
            this.imageList1.Images.SetKeyName(4, "database_add.png");
            this.imageList1.Images.SetKeyName(5, "cog.png");
            this.imageList1.Images.SetKeyName(6, "folder.png");
            this.imageList1.Images.SetKeyName(7, "page_white_csharp.png");
            this.imageList1.Images.SetKeyName(8, "application_get.png");
            this.imageList1.Images.SetKeyName(9, "application_put.png");
            this.imageList1.Images.SetKeyName(10, "1382228371_bullet-red.png");
            this.imageList1.Images.SetKeyName(11, "1382228503_bullet-black.png");
            this.imageList1.Images.SetKeyName(12, "clock.png");
            this.imageList1.Images.SetKeyName(13, "clock_red.png");
            this.imageList1.Images.SetKeyName(14, "vb.png");
            this.imageList1.Images.SetKeyName(15, "flag_blue.png");
            this.imageList1.Images.SetKeyName(16, "flag_green.png");
            this.imageList1.Images.SetKeyName(17, "flag_orange.png");
            this.imageList1.Images.SetKeyName(18, "flag_pink.png");
            this.imageList1.Images.SetKeyName(19, "flag_purple.png");
            this.imageList1.Images.SetKeyName(20, "flag_red.png");
            this.imageList1.Images.SetKeyName(21, "flag_yellow.png");
            this.imageList1.Images.SetKeyName(22, "world.png");
            this.imageList1.Images.SetKeyName(23, "information.png");
            this.imageList1.Images.SetKeyName(24, "error.png");
            this.imageList1.Images.SetKeyName(25, "sap_icon.png");
            this.imageList1.Images.SetKeyName(26, "Kronos.png");
            this.imageList1.Images.SetKeyName(27, "arrow_switch.png");

            //
            // toolStripCPNToutIDOC
            //
            this.toolStripCPNToutIDOC.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutIDOC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel21,
            this.toolStripCPNToutIDOCid,
            this.toolStripSeparator38,
            this.toolStripCPNToutIDOCcnam,
            this.toolStripCPNToutIDOCcloc,
            this.toolStripCPNToutIDOCdscr,
            this.toolStripSeparator39,
            this.toolStripCPNToutIDOCsave,
            this.toolStripSeparator40,
            this.toolStripCPNToutIDOCviewSQL,
            this.toolStripCPNToutIDOCreset});
            this.toolStripCPNToutIDOC.Location = new System.Drawing.Point(-109, 132);
            this.toolStripCPNToutIDOC.Name = "toolStripCPNToutIDOC";
            this.toolStripCPNToutIDOC.Size = new System.Drawing.Size(965, 25);
            this.toolStripCPNToutIDOC.TabIndex = 124;
            this.toolStripCPNToutIDOC.Text = "toolStripInboundBAPICPNT";
            this.toolStripCPNToutIDOC.Visible = false;
            // 
            // toolStripLabel21
            // 
            this.toolStripLabel21.AutoSize = false;
            this.toolStripLabel21.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel21.Name = "toolStripLabel21";
            this.toolStripLabel21.Size = new System.Drawing.Size(120, 22);
            this.toolStripLabel21.Text = "Outbound SAP IDOC:";
            this.toolStripLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutIDOCid
            // 
            this.toolStripCPNToutIDOCid.Name = "toolStripCPNToutIDOCid";
            this.toolStripCPNToutIDOCid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNToutIDOCid.Text = "1";
            // 
            // toolStripSeparator38
            // 
            this.toolStripSeparator38.Name = "toolStripSeparator38";
            this.toolStripSeparator38.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutIDOCcnam
            // 
            this.toolStripCPNToutIDOCcnam.Name = "toolStripCPNToutIDOCcnam";
            this.toolStripCPNToutIDOCcnam.Size = new System.Drawing.Size(200, 25);
            // 
            // toolStripCPNToutIDOCcloc
            // 
            this.toolStripCPNToutIDOCcloc.Name = "toolStripCPNToutIDOCcloc";
            this.toolStripCPNToutIDOCcloc.Size = new System.Drawing.Size(200, 25);
            this.toolStripCPNToutIDOCcloc.ToolTipText = "Select SAP Destination";
            this.toolStripCPNToutIDOCcloc.SelectedIndexChanged += new System.EventHandler(this.toolStripCPNToutIDOCcloc_SelectedIndexChanged);
            // 
            // toolStripCPNToutIDOCdscr
            // 
            this.toolStripCPNToutIDOCdscr.Name = "toolStripCPNToutIDOCdscr";
            this.toolStripCPNToutIDOCdscr.Size = new System.Drawing.Size(250, 25);
            this.toolStripCPNToutIDOCdscr.SelectedIndexChanged += new System.EventHandler(this.toolStripCPNToutIDOCdscr_SelectedIndexChanged);
            // 
            // toolStripSeparator39
            // 
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            this.toolStripSeparator39.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutIDOCsave
            // 
            this.toolStripCPNToutIDOCsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutIDOCsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutIDOCsave.Image")));
            this.toolStripCPNToutIDOCsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutIDOCsave.Name = "toolStripCPNToutIDOCsave";
            this.toolStripCPNToutIDOCsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNToutIDOCsave.Text = "&Save";
            this.toolStripCPNToutIDOCsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNToutIDOCsave.Click += new System.EventHandler(this.toolStripCPNToutIDOCsave_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            this.toolStripSeparator40.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutIDOCviewSQL
            // 
            this.toolStripCPNToutIDOCviewSQL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripCPNToutIDOCviewSQL.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutIDOCviewSQL.Image")));
            this.toolStripCPNToutIDOCviewSQL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutIDOCviewSQL.Name = "toolStripCPNToutIDOCviewSQL";
            this.toolStripCPNToutIDOCviewSQL.Size = new System.Drawing.Size(60, 22);
            this.toolStripCPNToutIDOCviewSQL.Text = "View SQL";
            this.toolStripCPNToutIDOCviewSQL.ToolTipText = "Click here to see current records in database table.";
            this.toolStripCPNToutIDOCviewSQL.Click += new System.EventHandler(this.toolStripCPNToutIDOCviewSQL_Click);
            // 
            // toolStripCPNToutIDOCreset
            // 
            this.toolStripCPNToutIDOCreset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripCPNToutIDOCreset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutIDOCreset.Image")));
            this.toolStripCPNToutIDOCreset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutIDOCreset.Name = "toolStripCPNToutIDOCreset";
            this.toolStripCPNToutIDOCreset.Size = new System.Drawing.Size(63, 22);
            this.toolStripCPNToutIDOCreset.Text = "SQL Reset";
            this.toolStripCPNToutIDOCreset.ToolTipText = "Reset all records to INIT";
            this.toolStripCPNToutIDOCreset.Click += new System.EventHandler(this.toolStripCPNToutIDOCreset_Click);

            //
            // toolStripCPNTinSFTP
            //
            this.toolStripCPNTinSFTP.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNTinSFTP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel19,
            this.toolStripCPNTinSFTPid,
            this.toolStripSeparator34,
            this.toolStripCPNTinSFTPcnam,
            this.toolStripCPNTinSFTPctyp,
            this.toolStripCPNTinSFTPcloc,
            this.toolStripCPNTinSFTPfext,
            this.toolStripSeparator35,
            this.toolStripCPNTinSFTPdeli,
            this.toolStripCPNTinSFTPsave,
            this.toolStripCPNTinSFTPdscr,
            this.toolStripCPNTinSFTPbag1,
            this.toolStripCPNTinSFTPbag2,
            this.toolStripCPNTinSFTPbag3});
            this.toolStripCPNTinSFTP.Location = new System.Drawing.Point(3, 77);
            this.toolStripCPNTinSFTP.Name = "toolStripCPNTinSFTP";
            this.toolStripCPNTinSFTP.Size = new System.Drawing.Size(1188, 25);
            this.toolStripCPNTinSFTP.TabIndex = 123;
            this.toolStripCPNTinSFTP.Visible = false;
            // 
            // toolStripLabel19
            // 
            this.toolStripLabel19.AutoSize = false;
            this.toolStripLabel19.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel19.Name = "toolStripLabel19";
            this.toolStripLabel19.Size = new System.Drawing.Size(120, 22);
            this.toolStripLabel19.Text = "Inbound SFTP:  ";
            this.toolStripLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNTinSFTPid
            // 
            this.toolStripCPNTinSFTPid.Name = "toolStripCPNTinSFTPid";
            this.toolStripCPNTinSFTPid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNTinSFTPid.Text = "1";
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            this.toolStripSeparator34.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNTinSFTPcnam
            // 
            this.toolStripCPNTinSFTPcnam.Name = "toolStripCPNTinSFTPcnam";
            this.toolStripCPNTinSFTPcnam.Size = new System.Drawing.Size(125, 25);
            // 
            // toolStripCPNTinSFTPctyp
            // 
            this.toolStripCPNTinSFTPctyp.Items.AddRange(new object[] {
            "XML",
            "Fixed Length",
            "Delimited"});
            this.toolStripCPNTinSFTPctyp.Name = "toolStripCPNTinSFTPctyp";
            this.toolStripCPNTinSFTPctyp.Size = new System.Drawing.Size(90, 25);
            this.toolStripCPNTinSFTPctyp.Text = "CSV";
            this.toolStripCPNTinSFTPctyp.ToolTipText = "Select file format";
            // 
            // toolStripCPNTinSFTPcloc
            // 
            this.toolStripCPNTinSFTPcloc.Name = "toolStripCPNTinSFTPcloc";
            this.toolStripCPNTinSFTPcloc.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinSFTPcloc.ToolTipText = "IP and Port of SFTP server location";
            // 
            // toolStripCPNTinSFTPfext
            // 
            this.toolStripCPNTinSFTPfext.Items.AddRange(new object[] {
            "MMddyyyy-HHmmss\'.txt\'",
            "yyyyMMdd-HHmmss\'.txt\'",
            "MMddyyyy\'.txt"+"\'",
            "dddd\'.txt\'",
            "\'MMMM.txt\'",
            "\'MyFilename.txt\'",
            "\'MyCommaDelimited.csv\'"});
            this.toolStripCPNTinSFTPfext.Name = "toolStripCPNTinSFTPfext";
            this.toolStripCPNTinSFTPfext.Size = new System.Drawing.Size(200, 25);
            this.toolStripCPNTinSFTPfext.ToolTipText = "Format of filename ";
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            this.toolStripSeparator35.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNTinSFTPdeli
            // 
            this.toolStripCPNTinSFTPdeli.Items.AddRange(new object[] {
            "[TAB]",
            "[SPACE]",
            ",",
            "*",
            "|",
            ":",
            ";"});
            this.toolStripCPNTinSFTPdeli.Name = "toolStripCPNTinSFTPdeli";
            this.toolStripCPNTinSFTPdeli.Size = new System.Drawing.Size(75, 25);
            this.toolStripCPNTinSFTPdeli.Text = ",";
            this.toolStripCPNTinSFTPdeli.ToolTipText = "Select Delimiter";
            // 
            // toolStripCPNTinSFTPsave
            // 
            this.toolStripCPNTinSFTPsave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripCPNTinSFTPsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNTinSFTPsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNTinSFTPsave.Image")));
            this.toolStripCPNTinSFTPsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNTinSFTPsave.Name = "toolStripCPNTinSFTPsave";
            this.toolStripCPNTinSFTPsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNTinSFTPsave.Text = "&Save";
            this.toolStripCPNTinSFTPsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNTinSFTPsave.Click += new System.EventHandler(this.toolStripCPNTinSFTPsave_Click);
            // 
            // toolStripCPNTinSFTPdscr
            // 
            this.toolStripCPNTinSFTPdscr.Name = "toolStripCPNTinSFTPdscr";
            this.toolStripCPNTinSFTPdscr.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinSFTPdscr.ToolTipText = "Ssh Host Key Fingerprint";
            // 
            // toolStripCPNTinSFTPbag1
            // 
            this.toolStripCPNTinSFTPbag1.Name = "toolStripCPNTinSFTPbag1";
            this.toolStripCPNTinSFTPbag1.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinSFTPbag1.ToolTipText = "User name";
            // 
            // toolStripCPNTinSFTPbag2
            // 
            this.toolStripCPNTinSFTPbag2.Name = "toolStripCPNTinSFTPbag2";
            this.toolStripCPNTinSFTPbag2.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinSFTPbag2.ToolTipText = "Password";
            // 
            // toolStripCPNTinSFTPbag3
            // 
            this.toolStripCPNTinSFTPbag3.Name = "toolStripCPNTinSFTPbag3";
            this.toolStripCPNTinSFTPbag3.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinSFTPbag3.ToolTipText = "Remote Path";

            //
            // toolStripCPNTinFILE
            //
            this.toolStripCPNTinFILE.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNTinFILE.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel18,
            this.toolStripCPNTinFILEid,
            this.toolStripSeparator32,
            this.toolStripCPNTinFILEcnam,
            this.toolStripCPNTinFILEctyp,
            this.toolStripCPNTinFILEcloc,
            this.toolStripCPNTinFILEfext,
            this.toolStripSeparator33,
            this.toolStripCPNTinFILEdeli,
            this.toolStripCPNTinFILEfonl,
            this.toolStripCPNTinFILEsave});
            this.toolStripCPNTinFILE.Location = new System.Drawing.Point(-5, 132);
        }
    }
}
