// What Silverlight's build generates from MainPage.xaml.
namespace SilverlightApplication1
{
    public partial class MainPage
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBox textBox1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication1;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.textBox1 = ((System.Windows.Controls.TextBox)(this.FindName("textBox1")));
        }
    }
}
