/*
 * Shows the sub-users listed under the user passed to the constructor, and lets the user delete
 * them, search them or open the page that adds one. The constructor stores that user in
 * Model.UserSlave before OnAppearing uses its Id and Type. Model keeps two lists: StaticUserSlaves
 * is the full list loaded from the API, and UserSlaves is the copy the page shows. Deleting and
 * searching both rebuild UserSlaves from StaticUserSlaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileUserSlavePage : ContentPage
    {
		protected override async void OnAppearing()
		{
			base.OnAppearing();
			
			await LoadUserSlaves();
			// Each row gets 25 units of height, because (40 + 10) / 2 = 25 per item. For example,
			// 4 items give (160 + 40) / 2 = 100. Integer division never leaves a remainder here,
			// since 50 times the count is always even.
			this.UsersSlaveList.HeightRequest = ((40 * Model.UserSlaves.Count + 10 * Model.UserSlaves.Count) / 2);
			// A user whose Type is 1 does not see the layout for adding a sub-user.
			if (Model.UserSlave.Type == 1)
			{
				this.AddUserSlaveLayout.IsVisible = false;
			}

			// The binding context is set only after the load finishes, so bindings first see the
			// filled lists.
			this.BindingContext = Model;
		}

		private ViewModels.ProfileViewModel Model = new ViewModels.ProfileViewModel();
		private Services.ApiServices services = new Services.ApiServices();

		public ProfileUserSlavePage(VelroVio.Models.UserSlaveAPI userModel)
		{
			NavigationPage.SetHasBackButton(this, false);
			InitializeComponent();
			Model.UserSlave = userModel;
		}

		private async System.Threading.Tasks.Task LoadUserSlaves()
		{
			// The list is fetched by the Id of the page's user.
			Model.StaticUserSlaves = await services.GetUserSlaves(App.apiUrl, Model.UserSlave.Id);
			Model.UserSlaves = new System.Collections.ObjectModel.ObservableCollection<VelroVio.Models.UserSlaveAPI>(Model.StaticUserSlaves);
		}

		private async void AddUserSlave_Clicked(object sender, EventArgs e)
		{
			await this.Navigation.PushAsync(new AddUserSlavePage(Model.UserSlave.IdMaster));
		}

		private async void DeleteUserSlave_Clicked(object sender, EventArgs e)
		{
			// The loading indicator appears before the confirmation dialog, so the No branch must
			// hide it too.
			UserDialogs.Instance.ShowLoading("Attendere...");
			if (!await this.DisplayAlert("Cancellazione dipendente", "Sei sicuro di voler cancellare il dipendente selezionato?", "Si", "No"))
			{
				UserDialogs.Instance.HideLoading();
				return;
			}

			ImageButton button = (ImageButton)sender;
			// Each row's ImageButton carries its own item as CommandParameter.
			var user = ((VelroVio.Models.UserSlaveAPI)button.CommandParameter);

			VelroVio.Models.APIResponse result = await this.services.DeleteUserSlave(App.apiUrl, user.Id);

			if (result.Status)
			{
				await this.DisplayAlert("SUCCESSO!", "Dipendente cancellato dal proprio profilo", "OK");
				Model.StaticUserSlaves.Remove(user);
				// The shown list is rebuilt from the full list, so any active search filter is
				// dropped.
				Model.UserSlaves = new System.Collections.ObjectModel.ObservableCollection<VelroVio.Models.UserSlaveAPI>(Model.StaticUserSlaves);
			}
			else
			{
				await this.DisplayAlert("Errore", result.Message, "OK");
			}
			UserDialogs.Instance.HideLoading();
		}

		private void backButton_Clicked(object sender, EventArgs e)
		{
			try
			{
				this.Navigation.PopAsync();
			}
			catch (Exception)
			{
				this.DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
			}
		}

		private void SearchBar_Focused(object sender, FocusEventArgs e)
		{
			this.SearchUserSlaveBar.BackgroundColor = Color.FromHex("#d86c65");
			this.SearchUserSlaveBar.Placeholder = "Ricerca dipendente";
			this.SearchUserSlaveBar.PlaceholderColor = Color.White;
		}

		private void SearchBar_Unfocused(object sender, FocusEventArgs e)
		{
			this.SearchUserSlaveBar.BackgroundColor = Color.White;
			this.SearchUserSlaveBar.Placeholder = "Ricerca dipendente | clicca qui";
			this.SearchUserSlaveBar.PlaceholderColor = Color.FromHex("#5087c6");
		}

		private void SearchUserSlaveBar_TextChanged(object sender, TextChangedEventArgs e)
		{
			var searchBar = (SearchBar)sender;
			// Every keystroke replaces the shown collection with a freshly filtered one.
			Model.UserSlaves = new System.Collections.ObjectModel.ObservableCollection<VelroVio.Models.UserSlaveAPI>(GetSearchResults(searchBar.Text));
		}

		private List<VelroVio.Models.UserSlaveAPI> GetSearchResults(string queryString)
		{
			// Ensure query is normalized for case-insensitive matching
			string normalizedQuery = queryString?.ToLower() ?? "";

			// Use LINQ to filter matching records by name substring
			return Model.StaticUserSlaves.Where(
				p => p.FirstName.ToLowerInvariant().Contains(normalizedQuery) ||
				p.LastName.ToLowerInvariant().Contains(normalizedQuery)).ToList();
		}
	}
}
