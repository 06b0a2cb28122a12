namespace TelsaTor
{
    /// <summary>
    /// The prompt of InputBoxDialog for a text of several lines (FormPrompt, FormCaption,
    /// DefaultValue, InputResponse). Enter starts a new line; OK closes it with DialogResult.OK.
    /// </summary>
    public partial class MultiLineFieldEdit : InputBoxDialog
    {
        public MultiLineFieldEdit()
        {
            InitializeComponent();
        }
    }
}
