// Stands in for ScintillaNET 2.x's Scintilla editor control: a multiline text box in a fixed-width font, with the
// margins as space on the left and Zoom as points added to the font size. No syntax colouring.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public class Scintilla : Control, ISupportInitialize
    {
        private const float FontSize = 10F;
        private readonly TextBox textBox = new TextBox();
        private int zoom;

        public Scintilla()
        {
            Margins = new MarginCollection(this);
            textBox.Multiline = true;
            textBox.AcceptsTab = true;
            textBox.AcceptsReturn = true;
            textBox.WordWrap = false;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.BorderStyle = BorderStyle.None;
            textBox.Font = new Font(FontFamily.GenericMonospace, FontSize);
            textBox.TextChanged += (sender, e) => OnTextChanged(e);
            Controls.Add(textBox);
            BackColor = SystemColors.Window;
        }

        public ConfigurationManager ConfigurationManager { get; } = new ConfigurationManager();

        public MarginCollection Margins { get; }

        public int Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
                textBox.Font = new Font(FontFamily.GenericMonospace, Math.Max(1F, FontSize + value));
            }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // The text box fills the control right of the margins.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int left = Margins.Margin0.Width + Margins.Margin2.Width;
            textBox.SetBounds(left, 0, Math.Max(0, Width - left), Height);
        }
    }

    // The lexer setting; the text box colours nothing.
    public class ConfigurationManager
    {
        public string Language { get; set; }
    }

    public class MarginCollection
    {
        internal MarginCollection(Scintilla owner)
        {
            Margin0 = new Margin(owner);
            Margin2 = new Margin(owner);
        }

        public Margin Margin0 { get; }

        public Margin Margin2 { get; }
    }

    public class Margin
    {
        private readonly Scintilla owner;
        private int width;

        internal Margin(Scintilla owner)
        {
            this.owner = owner;
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                owner.PerformLayout();
            }
        }
    }
}
