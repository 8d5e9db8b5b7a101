/*
 * Drives sign-up, sign-in, silent sign-in at start, password recovery and log-out through a Phone,
 * typing text commands and reading back the rendered screen, the server Store and the saved
 * Settings. Each test builds its own Phone, which gets a fresh settings directory and, except in
 * the silent sign-in test, starts the app at once. The two section markers below tell which home
 * layout is showing after each step.
 */
using VelroVio.Helpers;
using Xunit;

namespace VelroVio.Tests;

public class AccountTests
{
    /// <summary>
    /// The home screen shows one of these two sections, so checking for its name tells a signed-in
    /// user from a signed-out one.
    /// </summary>
    const string SignedInHome = "section LoggedInLayout";
    const string SignedOutHome = "section StartLayout";

    [Fact]
    public void Sign_up_with_car_and_card_lands_signed_in_on_the_home_screen()
    {
        using var phone = Phone.Started();

        // Sign-up runs over three steps (credentials, then car, then card), and each step moves on
        // only through its own button. The card expiry is typed as four digits, month then year.
        phone.Do("tap \"Registrati ora\"", "set usernameEntry luigi@example.it", "set passwordEntry città123", "tap Procedi",
            "set \"Seleziona una marca\" Fiat", "set \"Seleziona un modello\" Panda", "set PlateTxt AB123CD", "set ColorTxt Bordò",
            "tap NextStepAddCar", "set CardNumberTxt 4111111111111111", "set CardExpireTxt 1230", "set CardCVVTxt 123", "tap ConfirmImage");
        Assert.Contains("alert \"SUCCESSO!\" \"Dati inseriti correttamente\" [OK]", phone.Text);

        phone.Do("answer OK");
        Assert.Contains("== MainPage", phone.Text);
        Assert.Contains(SignedInHome, phone.Text);
        var car = Assert.Single(phone.Store.Cars);
        // The stored car keeps the model both by name and by the id the picker chose, so both are
        // checked together.
        Assert.Equal(("AB123CD", "Panda", 101, "Bordò"), (car.Plate, car.Model, car.IdcarModel, car.Color));
        Assert.Equal("città123", Assert.Single(phone.Store.Users).Password);
        var card = Assert.Single(phone.Store.Cards).Data;
        // Only the last four digits of the number are kept, and "1230" becomes 31 December 2030,
        // the last day of the typed month.
        Assert.Equal(("1111", new DateTime(2030, 12, 31)), (card.LastFour, card.ExpirationDate));
    }

    [Fact]
    public void Sign_up_refuses_a_short_password_and_an_e_mail_already_registered()
    {
        using var phone = Phone.Started();
        // The e-mail is registered beforehand, so once the password is long enough the second
        // attempt fails on the duplicate e-mail instead.
        phone.Register("luigi@example.it", "lunga123");
        phone.Do("tap \"Registrati ora\"", "set usernameEntry luigi@example.it", "set passwordEntry corta", "tap Procedi");
        // "corta" has five characters, one short of the six the message asks for.
        Assert.Contains("alert \"Attenzione!\" \"La password deve essere di almeno 6 carateri!\" [RIPROVA]", phone.Text);

        phone.Do("answer RIPROVA", "set passwordEntry lunga123", "tap Procedi");

        Assert.Contains("alert \"Attenzione!\" \"Registrazione fallita!\" [RIPROVA]", phone.Text);
    }

    [Fact]
    public void The_privacy_link_opens_the_privacy_policy()
    {
        using var phone = Phone.Started();

        phone.Do("tap \"Registrati ora\"", "tap \"Sì, ho letto la privacy policy e acconsento al trattamento dei dati personali\"");

        Assert.Contains("== PrivacyPolicyPage", phone.Text);
    }

    [Fact]
    public void Sign_in_refuses_wrong_credentials_and_shows_the_signed_in_home_on_right_ones()
    {
        using var phone = Phone.Started();
        phone.Register("luigi@example.it", "lunga123");

        // The first "Accedi" opens the sign-in form from the start layout; the second one submits
        // it.
        phone.Do("tap Accedi", "set usernameEntry luigi@example.it", "set passwordEntry sbagliata", "tap Accedi");
        Assert.Contains("alert \"Attenzione!\" \"Credenziali errate\" [RIPROVA]", phone.Text);

        phone.Do("answer RIPROVA", "set passwordEntry lunga123", "tap Accedi");
        Assert.Contains("== MainPage", phone.Text);
        Assert.Contains(SignedInHome, phone.Text);
        // A successful sign-in saves the e-mail in Settings even before the app is restarted.
        Assert.Equal("luigi@example.it", Settings.lastEmail);
    }

    [Fact]
    public void Only_remember_me_keeps_the_credentials_for_a_silent_sign_in_at_the_next_start()
    {
        using var phone = Phone.Started();
        phone.Register("luigi@example.it", "lunga123");

        // With rememberMe off the sign-in still works, but the restart below comes up signed out
        // because nothing was kept.
        phone.Do("tap Accedi", "set usernameEntry luigi@example.it", "set passwordEntry lunga123", "set rememberMe off", "tap Accedi");
        Assert.Contains(SignedInHome, phone.Text);
        Assert.Contains(SignedOutHome, phone.Restart().Text);

        // rememberMe is left as the form sets it, and the restart signs in silently, so the form
        // starts with it on.
        phone.Do("tap Accedi", "set usernameEntry luigi@example.it", "set passwordEntry lunga123", "tap Accedi");
        Assert.Contains(SignedInHome, phone.Restart().Text);
    }

    [Fact]
    public void Silent_sign_in_needs_both_the_saved_e_mail_and_password()
    {
        using var phone = Phone.WithServer();
        phone.Register("luigi@example.it", "lunga123");
        Settings.lastEmail = "luigi@example.it";

        // Only the e-mail is saved and the settings directory is fresh, so the start stays signed
        // out.
        Assert.Contains(SignedOutHome, phone.Start().Text);
    }

    [Fact]
    public void Forgot_password_sends_only_a_filled_e_mail_and_tells_known_from_unknown()
    {
        using var phone = Phone.Started();
        phone.Register("luigi@example.it", "lunga123");
        // With EmailToRecover left empty, Invia raises no alert at all, so nothing is sent.
        phone.Do("tap Accedi", "tap \"Password dimenticata?\"", "tap Invia");
        Assert.DoesNotContain("alert", phone.Text);

        phone.Do("set EmailToRecover nessuno@example.it", "tap Invia");
        // An unknown e-mail gets the generic internal-problem error, not a message saying the
        // address is unknown.
        Assert.Contains("alert \"Errore!\" \"Si è verificato un problema interno, riprovare più tardi.\" [Continua]", phone.Text);

        phone.Do("answer Continua", "set EmailToRecover luigi@example.it", "tap Invia");
        Assert.Contains("alert \"Successo!\" \"Email di ripristino password inviata al Vs. indirizzo email\" [Continua]", phone.Text);
    }

    [Fact]
    public void Log_out_from_the_home_screen_asks_first_then_forgets_the_user()
    {
        using var phone = Phone.SignedIn();

        phone.Do("tap LogoutBtn", "answer No");
        Assert.Contains(SignedInHome, phone.Text);

        phone.Do("tap LogoutBtn", "answer Si");
        Assert.Contains(SignedOutHome, phone.Text);
        // Confirming the log-out empties both saved credentials, which is why the restart below
        // stays signed out.
        Assert.Equal(("", ""), (Settings.lastEmail, Settings.lastPassword));

        // Going back after log-out does not reach the signed-in home again.
        Assert.Contains(SignedOutHome, phone.Do("back"));
        Assert.Contains(SignedOutHome, phone.Restart().Text);
    }
}
