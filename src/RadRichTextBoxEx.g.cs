// What Silverlight's build generates from RadRichTextBoxEx.xaml.
namespace SilverlightApplication1
{
    public partial class RadRichTextBoxEx
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Telerik.Windows.Controls.RadRichTextBox radRichTextBox;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication1;component/RadRichTextBoxEx.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.radRichTextBox = ((Telerik.Windows.Controls.RadRichTextBox)(this.FindName("radRichTextBox")));
        }
    }
}
