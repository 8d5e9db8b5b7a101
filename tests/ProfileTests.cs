/*
 * Tests the profile area: the QR code, personal and billing data, deleting the account, and
 * managing cars, employees and cards with their searches, and it also checks what an employee
 * account is not offered. Most tests sign in silently, tap ProfileBtn and work through one
 * sub-page. They check the screen text, the server Store, and once the user object kept in
 * Application.Current.Properties.
 */
using VelroVio.Models;
using Xamarin.Forms;
using Xunit;

namespace VelroVio.Tests;

public class ProfileTests
{
    [Fact]
    public void Profile_page_shows_the_users_qr_code()
    {
        using var phone = Phone.SignedIn();

        phone.Do("tap ProfileBtn");

        var code = phone.Store.Users.Single().QRCode;
        // The barcode carries "A" followed by the QRCode stored for the user.
        Assert.Contains($"barcode barcode#1 = QR_CODE \"A{code}\"", phone.Text);
        // A master account sees the employee and card sections; the employee test below checks
        // that they are missing there.
        Assert.Contains("tap AccountSlavesLayout = \"Dipendenti\"", phone.Text);
        Assert.Contains("tap CreditCardsLayout = \"Carte di Credito\"", phone.Text);
    }

    [Fact]
    public void Personal_and_billing_data_are_saved_and_the_stored_user_refreshed()
    {
        using var phone = Phone.SignedIn();
        // entry#1 and entry#2 are the first two entries on the page, which here take the first and
        // last name.
        phone.Do("tap ProfileBtn", "tap \"Account Personale\"", "set entry#1 Mario", "set entry#2 Rossi", "tap SALVA");
        Assert.Contains("alert \"SUCCESSO!\" \"Dati profilo aggiornati\" [OK]", phone.Text);
        phone.Do("answer OK");
        // After saving, the user object kept in the application properties is replaced, so its
        // display name joins the two typed names.
        Assert.Equal("Mario Rossi", ((UserSlaveAPI)Application.Current.Properties["User"]).UserDescriptionDisplay);

        // Billing data is saved through UserDataLayout; the page is then left and opened again, so
        // the checks below read the values back from storage.
        phone.Do("set entry#4 \"Rossi Srl\"", "set entry#8 Milano", "tap UserDataLayout", "answer OK", "back", "tap \"Account Personale\"");

        Assert.Contains("entry entry#4 = \"Rossi Srl\"", phone.Text);
        Assert.Contains("entry entry#8 = \"Milano\"", phone.Text);
    }

    [Fact]
    public void Deleting_the_account_asks_then_signs_out_for_good()
    {
        using var phone = Phone.SignedIn();
        phone.Do("tap ProfileBtn", "tap \"Account Personale\"", "tap DeleteLayout");
        Assert.Contains("alert \"Attenzione!\" \"Confermi la cancellazione dell'account?\" [SI] [NO]", phone.Text);

        // SI confirms, OK dismisses the result, and going back lands on the start layout.
        phone.Do("answer SI", "answer OK", "back");

        Assert.Contains("section StartLayout", phone.Text);
        Assert.Empty(phone.Store.Users);
        // The saved credentials no longer sign in, so the restart stays signed out too.
        Assert.Contains("section StartLayout", phone.Restart().Text);
    }

    [Fact]
    public void Cars_are_added_with_make_and_model_listed_and_deleted()
    {
        using var phone = Phone.SignedIn();
        // The same "Aggiungi Veicolo" button first opens the form and then submits it; with only
        // the plate filled, the submit is refused.
        phone.Do("tap ProfileBtn", "tap Veicoli", "tap \"Aggiungi Veicolo\"", "set PlateTxt AB123CD", "tap \"Aggiungi Veicolo\"");
        Assert.Contains("alert \"ATTENZIONE!\" \"Inserire i campi richiesti\" [RIPROVA]", phone.Text);

        phone.Do("answer RIPROVA", "set \"Seleziona una marca\" Fiat", "set \"Seleziona un modello\" Panda", "set ColorTxt Rosso",
            "tap \"Aggiungi Veicolo\"", "answer OK");
        Assert.Contains("[0] \"AB123CD\" | button DeleteWhite.png", phone.Text);

        // Deleting asks first: Si confirms, and OK dismisses the success alert.
        phone.Do("rowtap CarList 0 DeleteWhite.png", "answer Si", "answer OK");
        Assert.Contains("list CarList = 0 rows", phone.Text);
        Assert.Empty(phone.Store.Cars);
    }

    [Fact]
    public void Employees_are_added_with_matching_passwords_listed_and_deleted()
    {
        using var phone = Phone.SignedIn();
        phone.Do("tap ProfileBtn", "tap Dipendenti", "tap \"Aggiungi Dipendente\"", "set FirstnameTxt Anna", "set LastnameTxt Bianchi",
            "set EmailTxt anna@example.it", "set PasswordTxt segreto2", "set ConfirmPasswordTxt segreto3", "tap \"Aggiungi Dipendente\"");
        // Mismatched passwords are refused on the form, before any employee is added.
        Assert.Contains("alert \"Attenzione!\" \"Le password non coincidono\" [OK]", phone.Text);

        phone.Do("answer OK", "set ConfirmPasswordTxt segreto2", "tap \"Aggiungi Dipendente\"", "answer OK");
        // An employee row shows first name, last name and e-mail, followed by the delete button.
        Assert.Contains("[0] \"Anna\" | \"Bianchi\" | \"anna@example.it\" | button DeleteWhite.png", phone.Text);

        phone.Do("rowtap UsersSlaveList 0 DeleteWhite.png", "answer Si", "answer OK");
        Assert.Contains("list UsersSlaveList = 0 rows", phone.Text);
    }

    [Fact]
    public void Cards_are_added_only_with_every_field_kept_as_last_four_and_expiry_and_deleted()
    {
        using var phone = Phone.SignedIn();
        phone.Do("tap ProfileBtn", "tap CreditCardsLayout", "tap \"Aggiungi Carta\"", "set CardNumberTxt 4111111111111111",
            "set CardExpireTxt 0931", "tap \"Aggiungi Carta\"");
        // Without a CVV the submit adds nothing and shows no alert.
        Assert.DoesNotContain("alert", phone.Text);
        Assert.Empty(phone.Store.Cards);

        phone.Do("set CardCVVTxt 321", "tap \"Aggiungi Carta\"", "answer OK");
        // The row shows the last four digits after "## ", and the expiry typed as "0931" shows as
        // "09/31".
        Assert.Contains("[0] \"## 1111\" | \" | \" | \"09/31\" | button DeleteWhite.png", phone.Text);

        phone.Do("rowtap CreditCardsList 0 DeleteWhite.png", "answer Si", "answer OK");
        Assert.Contains("list CreditCardsList = 0 rows", phone.Text);
    }

    [Fact]
    public void Searches_filter_cars_by_plate_employees_by_name_and_cards_by_last_four()
    {
        using var phone = Phone.SignedIn();
        // Employees and cards are written straight into the Store under the master's id, as Type 1
        // users and as cards identified by their last four digits.
        var master = phone.Store.Users.Single().Id;
        phone.AddCars("AB123CD", "XY987ZW");
        phone.Store.Users.Add(new VelroVio.Server.User { Id = phone.Store.NextId(), IdMaster = master, Type = 1, FirstName = "Anna", LastName = "Bianchi" });
        phone.Store.Users.Add(new VelroVio.Server.User { Id = phone.Store.NextId(), IdMaster = master, Type = 1, FirstName = "Luca", LastName = "Verdi" });
        foreach (var lastFour in new[] { "1111", "4444" })
            phone.Store.Cards.Add(new VelroVio.Server.Card { IdUser = master, Data = new CreditCard { Id = lastFour, LastFour = lastFour, ExpirationDate = DateTime.Today.AddYears(2) } });
        phone.Do("tap ProfileBtn");

        // The lower-case "xy" matches the plate "XY987ZW".
        phone.Do("tap Veicoli", "set SearchCarBar xy");
        Assert.Contains("list CarList = 1 rows", phone.Text);
        Assert.Contains("[0] \"XY987ZW\"", phone.Text);

        // The search matches last names as well as first names, whatever the case.
        phone.Do("back", "tap Dipendenti", "set SearchUserSlaveBar VERDI");
        Assert.Contains("list UsersSlaveList = 1 rows", phone.Text);
        phone.Do("set SearchUserSlaveBar ann");
        Assert.Contains("[0] \"Anna\"", phone.Text);

        // "44" matches only the card ending 4444.
        phone.Do("back", "tap CreditCardsLayout", "set SearchCreditCardBar 44");
        Assert.Contains("list CreditCardsList = 1 rows", phone.Text);
        Assert.Contains("[0] \"## 4444\"", phone.Text);
    }

    [Fact]
    public void An_employee_cannot_manage_employees_cards_cars_or_billing()
    {
        using var phone = Phone.SignedInAsEmployee();
        // AddCars puts the car on the first account in the Store, and the employee's car list
        // below shows it.
        phone.AddCars("AB123CD");

        phone.Do("tap ProfileBtn");
        Assert.DoesNotContain("Dipendenti", phone.Text);
        Assert.DoesNotContain("CreditCardsLayout", phone.Text);

        phone.Do("tap Veicoli");
        // The newline right after the plate shows that the row has no delete button.
        Assert.Contains("[0] \"AB123CD\"\n", phone.Text);
        Assert.DoesNotContain("Aggiungi Veicolo", phone.Text);

        phone.Do("back", "tap \"Account Personale\"", "tap UserDataLayout");
        // For an employee the billing section takes no taps.
        Assert.Contains("! InvalidOperationException: UserDataLayout does not respond", phone.Text);
    }
}
