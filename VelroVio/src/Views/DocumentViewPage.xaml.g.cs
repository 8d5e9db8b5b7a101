namespace VelroVio.Views {
[global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
public partial class DocumentViewPage : global::Xamarin.Forms.ContentPage {
    public DocumentViewPage(System.IO.MemoryStream fileStream) {
        Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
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
