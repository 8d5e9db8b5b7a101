using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views {
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DocumentViewPage : ContentPage {
    public DocumentViewPage(System.IO.MemoryStream fileStream) {
        // The system back button is hidden, so leaving this page goes through backButton_Clicked.
        NavigationPage.SetHasBackButton(this, false);
        InitializeComponent();
        pdfViewer.LoadDocument(fileStream);
    }
    private void backButton_Clicked(object sender, System.EventArgs e) {
        try
        {
            Navigation.PopAsync();
        }
        catch(System.Exception) 
        {
            this.DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
        }
    }
}
}
