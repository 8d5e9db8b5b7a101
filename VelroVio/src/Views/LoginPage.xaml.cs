/*
 * Content page whose constructor only loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
	{
        public LoginPage ()
		{
			// Named XAML elements stay null until this call.
			InitializeComponent ();
		}
	}
}
