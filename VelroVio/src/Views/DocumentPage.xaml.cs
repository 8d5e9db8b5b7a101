/*
 * Lets a user search documents by date range, type and plate, then open one as a PDF. The stored
 * user's Id seeds a new SearchModel each time the page appears. The type picker and date pickers
 * fill that model, SearchDocument_Tapped sends a copy of it to the API and fills Model.Documents,
 * and DownloadDocument_Clicked fetches one document as base64, decodes it into a MemoryStream and
 * pushes DocumentViewPage.
 */
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentPage : ContentPage
    {
        ApiServices services = new ApiServices();
        DocumentViewModel Model = new DocumentViewModel();
        
        UserSlaveAPI userSlave;

        public DocumentPage(UserSlaveAPI user)
        {
            // The system back button is hidden, so backButton_Clicked is the page's way back.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();

            userSlave = user;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The picker offers only these three type codes, each paired with the label shown to
            // the user.
            var documentTypes = new List<(int typeDoc, string Description)>()
            {
                (4, "FATTURA"),
                (6, "NOTA DI CREDITO"),
                (15, "SCONTRINO")
            };

            Model.DocumentTypes = documentTypes.Select(documentType => new DocumentTypeClass()
            {
                TypeDoc = documentType.typeDoc,
                Description = documentType.Description
            }).ToList();

            // A new SearchModel is created on every appearance, so filters set before leaving the
            // page are cleared when it shows again.
            Model.SearchModel = new SearchDocumentModel();
            Model.SearchModel.idUser = userSlave.Id;

            BindingContext = Model;
        }

        void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PopAsync();
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        async void SearchDocument_Tapped(object sender, EventArgs e)
        {
            SearchDocumentModel search = new SearchDocumentModel();

            // Copies the current filter values into a new object that is passed to GetDocuments.
            search.idUser = Model.SearchModel.idUser;
            search.fromDate = Model.SearchModel.fromDate;
            search.toDate = Model.SearchModel.toDate;
            search.typeDoc = Model.SearchModel.typeDoc;
            search.plate = Model.SearchModel.plate;

            var documents = await services.GetDocuments(App.apiUrl, search);

            Model.Documents = new ObservableCollection<SearchDocumentViewModel>(documents);

            // Each row gets 25 units of height, so 4 documents give (160 + 40) / 2 = 100.
            DocumentList.HeightRequest = (40 * Model.Documents.Count + 10 * Model.Documents.Count) / 2;

            if (Model.Documents == null || Model.Documents.Count == 0)
            {
                await DisplayAlert("", "Nessun documento trovato!", "OK");
            }
        }

        void DocumentPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, and the stored type is then left
            // unchanged.
            DocumentTypeClass selectedDoc = (DocumentTypeClass)((Picker)sender).SelectedItem;

            if (selectedDoc != null)
            {
                Model.SearchModel.typeDoc = selectedDoc.TypeDoc;
            }
        }

        async void DownloadDocument_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The tapped row's SearchDocumentViewModel arrives as the button's
                // CommandParameter.
                SearchDocumentViewModel parameter = (SearchDocumentViewModel)((ImageButton)sender).CommandParameter; 

                PrintDocumentModel prm = new PrintDocumentModel();
                prm.idParking = parameter.idParking;
                prm.docYear = parameter.docYear;
                prm.docId = parameter.idDoc;
                // Asks the print API for the PDF as a base64 string, which is decoded below.
                prm.isBase64 = true;

                var base64 = await services.ShowDocument(App.printApiUrl, prm);

                // Both a null and an empty reply lead to the not-loaded alert.
                if (base64 != null && base64 != "")
                {
                    MemoryStream base64Pdf = new MemoryStream(Convert.FromBase64String(base64));

                    await Navigation.PushAsync(new DocumentViewPage(base64Pdf));
                }
                else
                {
                    await DisplayAlert("", "Non è stato possibile caricare il PDF!", "OK");
                }
            }
            catch (Exception)
            {
                // Also reached when the reply is not valid base64, because
                // Convert.FromBase64String throws.
                await DisplayAlert("Errore", "Non è stato possibile caricare il PDF!", "OK");
            }
        }

        async void pdfViewerControl_DocumentSaveInitiated(object sender, DocumentSaveInitiatedEventArgs args)
        {
            await DisplayAlert("OK", "Salvato", "OK");
        }

        private void FromDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Stops the end date from being earlier than the chosen start date.
            ToDate.MinimumDate = e.NewDate;
        }
    }
}
