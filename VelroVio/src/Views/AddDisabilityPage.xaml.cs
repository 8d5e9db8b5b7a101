/*
 * Builds a disability request from a deadline date and a set of attachments, then sends it through
 * ApiServices. Attachments come from the camera, the photo gallery or the file picker. Each one is
 * checked by extension and by a SHA-256 hash against the view model's FileHashes, stored as Base64
 * on the request, and shown as a tappable preview. The view model's IsFakeOnAppearing flag lets
 * OnAppearing reset the form only once, so coming back from a preview page keeps the data. Reset
 * clears the previews, hashes and request together. Save checks the deadline and the attachments
 * first and pops the page only on success.
 */
using VelroVio.Helpers;
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddDisabilityPage : ContentPage
    {
        private readonly DisabilityViewModel Model = new DisabilityViewModel();
        private readonly ApiServices services = new ApiServices();

        /// <summary>
        /// The passed view model replaces the field's default instance and becomes the binding
        /// context. Setting IsFakeOnAppearing to false makes the first OnAppearing clear the form.
        /// </summary>
        public AddDisabilityPage(DisabilityViewModel model)
        {
            // The navigation bar's back button is hidden, so leaving the page goes through
            // BackButton_Clicked.
            Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            Model = model;
            Model.IsFakeOnAppearing = false;
            BindingContext = Model;
        }

        #region BaseLife
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing fires again when the modal thumbnail viewer or DocumentViewPage is
            // popped. The flag stops CleanUpUi from wiping the attachments already collected.
            if (!Model.IsFakeOnAppearing)
            {
                CleanUpUi();
                Model.IsFakeOnAppearing = true;
            }
        }
        #endregion BaseLife

        #region Button_Event
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
        private async void UploadAttach_Clicked(object sender, EventArgs e)
        {
            try
            {
                var types = new List<string> { ".jpg", ".jpeg", ".png", ".pdf" };
                var filePath = "";
                var fileName = "";
                var fileExt = "";
                var errorTitle = "";

                try
                {
                    // The tapped button's BindingContext text, lowercased, picks the source. Any
                    // other value returns without doing anything.
                    switch (((ImageButton)sender).BindingContext.ToString().ToLower())
                    {
                        //GESTIONE FOTO ALLEGATE
                        case "fotocamera":
                            errorTitle = "Errore Fotocamera";
                            await CrossMedia.Current.Initialize();
                            // If the camera permission is not granted, Utils.CheckPermissions gets
                            // a second try. If that also fails, the user may open the app
                            // settings, and the upload stops.
                            if (await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>() != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                            {
                                if (await Utils.CheckPermissions(new CameraPermission()) != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                                {
                                    if (await Application.Current?.MainPage?.DisplayAlert("Attenzione!", "Permessi mancanti per l'uso della Fotocamera", "Impostazioni", "Chiudi"))
                                    {
                                        CrossPermissions.Current.OpenAppSettings();
                                    }
                                    return;
                                }
                            }
                            MediaFile photoFromCamera = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                            {
                                PhotoSize = PhotoSize.Medium,
                                CompressionQuality = 90,
                            });
                            // Cancelling the camera leaves filePath empty, so the check after the
                            // switch ends the handler without a message.
                            if (photoFromCamera == null) break;
                            filePath = photoFromCamera.Path;
                            break;
                        case "galleria":
                            errorTitle = "Errore Galleria Foto";
                            await CrossMedia.Current.Initialize();
                            if (!CrossMedia.Current.IsPickPhotoSupported)
                            {
                                DisplayAlertSync("Galleria non disponibile.", "Attenzione");
                                return;
                            }
                            var photoFromGallery = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                            {
                                PhotoSize = PhotoSize.Medium,
                                CompressionQuality = 90
                            });
                            if (photoFromGallery == null) break;
                            filePath = photoFromGallery.Path;
                            break;
                        case "file":
                            errorTitle = "Errore File Manager";
                            var pdfFile = await FilePicker.PickAsync(new PickOptions { PickerTitle = "Seleziona un file" });
                            if (pdfFile == null) break;
                            filePath = pdfFile.FullPath;
                            break;
                        default:
                            return;
                    }
                }
                catch (Exception ex)
                {
                    // Each case assigns filePath as its last step, so after an exception filePath
                    // is still empty and the handler returns right after this alert.
                    DisplayAlertSync("Dettagli: " + ex.Message, errorTitle);
                }

                if (string.IsNullOrEmpty(filePath))
                    return;

                fileName = System.IO.Path.GetFileName(filePath);
                // Lowercasing makes "IMG.JPG" yield ".jpg", so it matches the allowed list.
                fileExt = System.IO.Path.GetExtension(fileName).ToLowerInvariant();

                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(fileExt))
                {
                    DisplayAlertSync("Non è stato possibile leggere il nome o la estensione del file.", "Errore");
                    return;
                }

                // An extension outside the list, such as ".heic", is rejected here.
                if (!types.Any(x => x == fileExt))
                {
                    DisplayAlertSync("Formato File non consentito.\nFormati consentiti: " + string.Join(" ", types), "Errore");
                    return;
                }

                var fileHash = "";
                try
                {
                    using (var sha256 = SHA256.Create())
                    {
                        using (var fileStream = System.IO.File.OpenRead(filePath))
                        {
                            // BitConverter produces hyphenated hex such as "AB-CD-…". Removing the
                            // hyphens gives a 64-character string for a SHA-256 digest.
                            fileHash = BitConverter.ToString(sha256.ComputeHash(fileStream)).Replace("-", string.Empty);
                            // Throwing sends control to the catch below, which reports that the
                            // duplicate check failed.
                            if (string.IsNullOrEmpty(fileHash)) throw new ArgumentException("");
                            if (Model.FileHashes.Contains(fileHash))
                            {
                                DisplayAlertSync("Questo file è già stato caricato.", "Duplicato");
                                // Returning inside the using blocks still disposes the stream and
                                // the hasher.
                                return;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    DisplayAlertSync("Non è stato possibile verificare se il file è già stato caricato", "Errore");
                    return;
                }
                // The hash is recorded only after the duplicate check passes. The file is then
                // read a second time in full to build the Base64 content.
                Model.FileHashes.Add(fileHash);

                // CleanUpUi normally creates the list; this guard covers a request whose list is
                // null.
                if (Model.NuovaRichiesta.ListAttaches == null) Model.NuovaRichiesta.ListAttaches = new List<UserDisabilityAttach>();
                Model.NuovaRichiesta.ListAttaches.Add(new UserDisabilityAttach
                {
                    FileName = System.IO.Path.GetFileNameWithoutExtension(fileName),
                    FileExt = fileExt,
                    Base64 = Convert.ToBase64String(System.IO.File.ReadAllBytes(filePath))
                });

                //PREVIEW FILE
                Image view = new Image() { HeightRequest = 200 };
                var tapGestureRecognizer = new TapGestureRecognizer();
                // Photos (.jpg, .jpeg, .png) get a real thumbnail. The FromStream lambda rereads
                // the file each time the image source is loaded.
                if (types.Any(x => x == fileExt && x != ".pdf"))
                {
                    view.Source = ImageSource.FromStream(() => new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filePath)));
                    tapGestureRecognizer.Tapped += OnThumbnailTapped;
                }
                else if (fileExt == ".pdf")
                {
                    view.Source = ImageSource.FromFile("File.png");
                    // The lambda captures this upload's filePath, so each PDF icon opens its own
                    // file.
                    tapGestureRecognizer.Tapped += (ssender, ee) => OnDocumentTapped(filePath);
                }
                view.GestureRecognizers.Add(tapGestureRecognizer);

                PreviewImages.Children.Add(view);
                PreviewImages.IsVisible = true;
                // Previews and attachments are added together on each successful upload and
                // cleared together in CleanUpUi, so the child count matches the number of
                // attachments.
                CountLabel.Text = string.Format("{0} File", PreviewImages.Children.Count);

            }
            catch (Exception ex)
            {
                DisplayAlertSync("Si è verificato un problema nella procedura di caricamento.\nDettagli: " + ex.Message, "Errore");
            }
        }
        /// <summary>
        /// DisplayAlert's Task is not awaited, so callers continue, usually by returning, while the
        /// alert is shown. The message comes first and the title second, the reverse of
        /// DisplayAlert's order.
        /// </summary>
        private void DisplayAlertSync(string message, string error = "Errore")
        {
            this.DisplayAlert(error, message, "OK");
        }
        /// <summary>
        /// Shows the tapped thumbnail full screen on a black modal page, reusing the thumbnail's
        /// source, so the file is read again. Tapping the image closes the modal.
        /// </summary>
        private void OnThumbnailTapped(object sender, EventArgs e)
        {
            var image = new Image
            {
                Source = ((Image)sender).Source,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var page = new ContentPage
            {
                BackgroundColor = Xamarin.Forms.Color.Black,
                Content = image
            };
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, args) =>
            {
                this.Navigation.PopModalAsync();
            };
            image.GestureRecognizers.Add(tapGestureRecognizer);
            this.Navigation.PushModalAsync(page, true);
        }
        private async void OnDocumentTapped(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                DisplayAlertSync("Il file PDF non è stato trovato.", "Errore");
                return;
            }
            // The whole PDF is read into memory and the stream is handed to DocumentViewPage.
            using (var fileStream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filePath)))
            {
                await Navigation.PushAsync(new DocumentViewPage(fileStream));
            }

        }
        /// <summary>
        /// Picking a deadline enables the upload panel, which CleanUpUi disables. This is the only
        /// handler here that enables it. The date is stored without its time part, and the sender
        /// must be the custom DatePickerRender.
        /// </summary>
        private void FromDate_DateSelected(object sender, Xamarin.Forms.DateChangedEventArgs e)
        {
            UploadPanel.IsEnabled = true;
            UploadPanel.Opacity = 1;
            Model.NuovaRichiesta.DtDeadline = ((Render.DatePickerRender)sender).Date.Date;
            ScadenzaPicker.Format = "dd/MM/yyyy";
        }
        private void ResetDisability_Clicked(object sender, EventArgs e)
        {
            CleanUpUi();
        }
        private void CleanUpUi()
        {
            // Resets the deadline to today with today as the minimum, so past dates cannot be
            // picked. The upload panel stays disabled until DateSelected fires.
            ScadenzaPicker.Date = DateTime.Today;
            ScadenzaPicker.MinimumDate = DateTime.Now.Date;
            RichiestaPicker.MinimumDate = DateTime.Today;
            ScadenzaPicker.Format = "dd/MM/yyyy";
            RichiestaPicker.Format = "dd/MM/yyyy";
            CountLabel.Text = "0 File";
            UploadPanel.IsEnabled = false;
            UploadPanel.Opacity = 0.5;
            PreviewImages.Children.Clear();
            Model.FileHashes.Clear();
            // The fresh request belongs to Model.IdMaster and starts with an empty attachment
            // list. Any earlier deadline and attachments are dropped along with the old request
            // object.
            Model.NuovaRichiesta = new APIUserDisability
            {
                IdUser = Model.IdMaster,
                ListAttaches = new List<UserDisabilityAttach>()
            };
        }
        private async void SaveDisability_Clicked(object sender, EventArgs e)
        {
            // MinValue and MaxValue count as unset, and any date before today is rejected. A
            // deadline of today passes.
            if (Model.NuovaRichiesta.DtDeadline == DateTime.MinValue || Model.NuovaRichiesta.DtDeadline == DateTime.MaxValue || Model.NuovaRichiesta.DtDeadline < DateTime.Now.Date)
            {
                DisplayAlertSync("Data scadenza non valida", "Attenzione");
                return;
            }
            // Attachments get into the list only through UploadAttach_Clicked, so at least one
            // successful upload is needed.
            if (Model.NuovaRichiesta.ListAttaches == null || !Model.NuovaRichiesta.ListAttaches.Any())
            {
                DisplayAlertSync("Inserire degli allegati", "Attenzione");
                return;
            }
            // Posts the request to App.apiUrl. The Base64 attachments travel inside it.
            APIResponse responseAPI = await services.SaveUserDisability(App.apiUrl, Model.NuovaRichiesta);
            // A null response means no usable reply. Otherwise Status selects the alert title.
            if (responseAPI == null)
            {
                DisplayAlertSync("Elaborazione richiesta, fallita", "Errore");
                return;
            }
            DisplayAlertSync(responseAPI.Message, responseAPI.Status ? "Successo" : "Errore");
            // The page is popped only when the server reports success. On failure the form and its
            // attachments stay so the user can retry.
            if (responseAPI.Status)
            {
                await Navigation.PopAsync();
            }

        }
        #endregion Button_Event
    }
}
