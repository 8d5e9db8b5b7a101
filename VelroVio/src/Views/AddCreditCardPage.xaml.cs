using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinFastEntrySample.FastEntry;

using VelroVio.Models;
using VelroVio.Services;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddCreditCardPage : ContentPage
	{
        //creo il servizio per le chiamate al server
        ApiServices services = new ApiServices();

        //richiedo di avere l'id dell'utente
        static int idUser = 0;
		/// <summary>
		/// The id is kept in a static field, so every instance of this page shares it and the last
		/// constructor call decides which customer the card is saved for.
		/// </summary>
		public AddCreditCardPage (int idMaster)
		{
            //nascondo il pulsante indietro della barra di navigazione
            NavigationPage.SetHasBackButton(this, false);

            //creo la pagina
            InitializeComponent ();

            //recupero l'id dell'utente
            idUser = idMaster;           
        }

        #region Methods
        //aggiungo una carta di credito al databse
        async void AddCreditCard_Clicked(object sender, EventArgs e)
        {
            //controllo che i campi siano stati riempiti
            if ((CardNumberTxt.Text != null && CardNumberTxt.Text != "") &
                (CardCVVTxt.Text != null && CardCVVTxt.Text != "") &
                (CardExpireTxt.Text != null && CardExpireTxt.Text != ""))
            {
                //preparo l'oggetto da inviare
                CreditCardAPI card = new CreditCardAPI();
                // The server model takes the customer id as text.
                card.CustomerId = idUser.ToString();
                // The number is sent as masked by the entry behaviour, spaces included, e.g. "4111
                // 1111 1111 1111".
                card.Number = CardNumberTxt.Text;
                // The expiry keeps the "MM/YY" form of its mask, e.g. "08/27".
                card.ExpirationDate = CardExpireTxt.Text;
                card.CVV = CardCVVTxt.Text;

                //invio la carta al server
                var result = await services.AddCreditCard(App.apiUrl, card);

                //controllo se tutto è andato a buon fine
                if (result.Status)
                {
                    // The page is closed only after the user dismisses this alert; on failure it
                    // stays open so the data can be corrected.
                    await DisplayAlert("SUCCESSO!", "Carta di credito aggiunta correttamente", "OK");

                    //torno alla pagina iniziale
                    await Navigation.PopAsync();
                }
                else
                {
                    //mostro il messaggio di errore
                    await DisplayAlert("ATTENZIONE!", "Si è verificato un problema durante l'aggiunta della Carta di credito", "CANCELLA");
                }
            }
        }

        //torno alla pagina precedente
        void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // PopAsync is not awaited, so the catch only sees exceptions thrown before the
                // first await inside it.
                Navigation.PopAsync();
            }
            catch(Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }
        #endregion
    }
}
