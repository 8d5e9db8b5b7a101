/*
 * Exercises the subscription pages: the list with its search and expired filter, creating a
 * subscription with its computed end date and price, attaching cars up to a car park's limit,
 * renewal, payment and the document search with its PDF view. Most tests put subscriptions
 * straight into the `Store` through `Add`, then reach the pages by tapping from the profile. The
 * assertions show what each type id means: type 1 is a Parcheggio Centrale plan costing 80.00,
 * type 3 is an annual Parcheggio Stazione plan allowing 2 cars, type 4 is at Parcheggio Porta
 * Nuova, and type 5 is at a car park without online payment. The seeded e-mail account brings one
 * subscription near its end and three documents.
 */
using Syncfusion.SfPdfViewer.XForms;
using VelroVio.Models;
using VelroVio.Server;
using Xunit;

namespace VelroVio.Tests;

public class SubscriptionTests
{
    /// <summary>
    /// With no plates given, this returns a signed-in phone whose user has no cars.
    /// </summary>
    static Phone WithCars(params string[] plates)
    {
        var phone = Phone.SignedIn();
        phone.AddCars(plates);
        return phone;
    }

    /// <summary>
    /// Creates the subscription for the store's first user without going through the UI. `Single`
    /// throws if the type id is missing or appears twice.
    /// </summary>
    static Subscription Add(Phone phone, int type, DateTime from, bool paid = false) =>
        phone.Store.AddSubscription(phone.Store.Users[0].Id, phone.Store.SubscriptionTypes.Single(t => t.Id == type), from, paid);

    [Fact]
    public void Subscriptions_are_listed_expanded_and_an_unpaid_one_deleted()
    {
        using var phone = WithCars();
        Add(phone, 1, DateTime.Today, paid: true);
        Add(phone, 3, DateTime.Today);
        phone.Do("tap ProfileBtn", "tap Abbonamenti");
        Assert.Contains("[0] \"Parcheggio Centrale\" | button EditWhite.png | button DeleteBlue.png", phone.Text);
        // The trailing newline makes sure the delete button ends row 1, with nothing after it on
        // that line.
        Assert.Contains("[1] \"Parcheggio Stazione\" | button EditBlue.png | button DeleteBlue.png\n", phone.Text);

        phone.Do("row SubscriptionList 1");
        Assert.Contains("\"Tipologia Annuale\"", phone.Text);

        // Deleting the unpaid row asks for confirmation (`Si`) and then reports the result (`OK`),
        // and the subscription is removed from the store as well.
        phone.Do("rowtap SubscriptionList 1 DeleteBlue.png", "answer Si", "answer OK");
        Assert.Contains("list SubscriptionList = 1 rows", phone.Text);
        Assert.Single(phone.Store.Subscriptions);
    }

    [Fact]
    public void Search_and_show_expired_narrow_the_list()
    {
        using var phone = WithCars();
        Add(phone, 1, DateTime.Today);
        Add(phone, 4, DateTime.Today);
        // An annual plan that started two years ago has already ended, so it is hidden until
        // expired subscriptions are shown.
        Add(phone, 3, DateTime.Today.AddYears(-2));
        phone.Do("tap ProfileBtn", "tap Abbonamenti");
        Assert.Contains("list SubscriptionList = 2 rows", phone.Text);

        // The lower-case "porta" still matches "Porta Nuova", so the search ignores case.
        phone.Do("set SearchSubscriptionBar porta");
        Assert.Contains("list SubscriptionList = 1 rows", phone.Text);
        Assert.Contains("[0] \"Parcheggio Porta Nuova\"", phone.Text);

        phone.Do("set ShowExpired on");
        Assert.Contains("list SubscriptionList = 3 rows", phone.Text);
        Assert.Contains("[2] \"Parcheggio Stazione\"", phone.Text);
    }

    [Fact]
    public void A_new_subscription_needs_car_park_and_type_then_opens_for_editing()
    {
        using var phone = WithCars();
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "tap \"Nuovo Abbonamento\"", "tap conferma");
        Assert.Contains("alert \"Attenzione!\" \"Selezionare i campi obbligatori\" [OK]", phone.Text);

        // Another car park clears the plan picked for the first one.
        phone.Do("answer OK", "set \"Seleziona un parcheggio\" \"Parcheggio Stazione\"", "set \"Seleziona un tipo di abbonamento\" Annuale",
            "set \"Seleziona un parcheggio\" \"Parcheggio Centrale\"", "tap conferma");
        Assert.Contains("alert \"Attenzione!\" \"Selezionare i campi obbligatori\" [OK]", phone.Text);

        // Worked example: Mensile starting 31/01/2027 adds one month, which gives 28/02/2027 in
        // the short month, then subtracts one day, which gives 27/02/2027.
        phone.Do("answer OK", "set date#1 31/01/2027", "set \"Seleziona un tipo di abbonamento\" Mensile");
        Assert.Contains("date date#2 = 27/02/2027", phone.Text);
        Assert.Contains("label TotalPrice = \"80.00 €\"", phone.Text);

        phone.Do("tap conferma");
        Assert.Contains("== EditSubscriptionPage", phone.Text);
        var created = Assert.Single(phone.Store.Subscriptions);
        // The created subscription stores the dates and the price shown on the form, and starts
        // unpaid.
        Assert.Equal((new DateTime(2027, 1, 31), new DateTime(2027, 2, 27), 80.0, false), (created.FromDate, created.ToDate, created.Amount, created.Paid));

        // The next new subscription starts with nothing chosen.
        phone.Do("back", "tap \"Nuovo Abbonamento\"");
        // Leaving and reopening the page clears the car park and resets the start date to today.
        Assert.Contains("picker \"Seleziona un parcheggio\" = \"\"", phone.Text);
        Assert.Contains($"date date#1 = {DateTime.Today:dd/MM/yyyy}", phone.Text);
    }

    [Fact]
    public void The_end_date_follows_the_types_days_months_or_years()
    {
        using var phone = WithCars();
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "tap \"Nuovo Abbonamento\"", "set \"Seleziona un parcheggio\" \"Parcheggio Centrale\"",
            "set date#1 31/01/2027");

        // `Do` returns the screen text after its commands, so it can be asserted inline. A week
        // from 31/01/2027 ends six days later, on 06/02/2027.
        Assert.Contains("date date#2 = 06/02/2027", phone.Do("set \"Seleziona un tipo di abbonamento\" Settimanale"));
        Assert.Contains("date date#2 = 27/02/2027", phone.Do("set \"Seleziona un tipo di abbonamento\" Mensile"));
        // The car park is switched first because Annuale is picked from Parcheggio Stazione's
        // plans. One year from 31/01/2027, minus a day, is 30/01/2028.
        phone.Do("set \"Seleziona un parcheggio\" \"Parcheggio Stazione\"");
        Assert.Contains("date date#2 = 30/01/2028", phone.Do("set \"Seleziona un tipo di abbonamento\" Annuale"));
    }

    [Fact]
    public void Cars_are_added_to_and_removed_from_a_subscription_and_saved()
    {
        using var phone = WithCars("AB123CD", "XY987ZW");
        var subscription = Add(phone, 1, DateTime.Today);
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "rowtap SubscriptionList 0 EditWhite.png", "set \"Seleziona una targa\" AB123CD",
            "set \"Seleziona una targa\" XY987ZW", "tap SALVA");
        Assert.Contains("alert \"SUCCESSO\" \"Targhe aggiornate con successo\" [OK]", phone.Text);
        Assert.Equal(2, subscription.Cars.Count);

        // Removing the first attached car puts AB123CD back as the picker's only option, as the
        // next assertion shows in braces.
        phone.Do("answer OK", "tap Remove.png", "tap SALVA", "answer OK");
        Assert.Contains("picker \"Seleziona una targa\" = \"\" {AB123CD}", phone.Text);
        // `Cars` holds car ids, which are looked up in the store to get the plate that remains.
        Assert.Equal("XY987ZW", phone.Store.Cars.Single(c => c.Id == Assert.Single(subscription.Cars)).Plate);
    }

    [Fact]
    public void No_more_cars_than_the_car_parks_maximum_can_be_added()
    {
        using var phone = WithCars("AB123CD", "XY987ZW", "CD456EF");
        Add(phone, 3, DateTime.Today);
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "rowtap SubscriptionList 0 EditWhite.png", "set \"Seleziona una targa\" AB123CD",
            "set \"Seleziona una targa\" XY987ZW", "set \"Seleziona una targa\" CD456EF");

        // The third plate is refused at the limit of 2. It stays selected and listed in the
        // picker, and no third remove button is added.
        Assert.Contains("alert \"Attenzione!\" \"Raggiunto limite massimo di 2 auto associate all'abbonamento\" [OK]", phone.Text);
        Assert.Contains("picker \"Seleziona una targa\" = \"CD456EF\" {CD456EF}", phone.Text);
        Assert.DoesNotContain("Remove.png#3", phone.Text);
    }

    [Fact]
    public void Renewal_is_offered_only_near_the_end_and_extends_by_the_types_length()
    {
        using var phone = Phone.SignedIn(email: Phone.SeededEmail);
        var near = Assert.Single(phone.Store.Subscriptions);
        var far = Add(phone, 4, DateTime.Today, paid: true);
        // The leading `OK` dismisses an alert shown after signing in with the seeded account. The
        // type 4 plan starting today is far from its end, so its page shows no Rinnova.
        phone.Do("answer OK", "tap ProfileBtn", "tap Abbonamenti", "rowtap SubscriptionList 1 EditBlue.png");
        Assert.DoesNotContain("Rinnova", phone.Text);

        phone.Do("back", "rowtap SubscriptionList 0 EditWhite.png", "tap Rinnova");
        Assert.Contains("alert \"Successo!\" \"Abbonamento Rinnovato\" [OK]", phone.Text);
        // The seeded plan started 20 days ago and lasts a month. Renewal moves the start one month
        // later and ends it one month after that, minus a day, and leaves it unpaid.
        var from = DateTime.Today.AddDays(-20).AddMonths(1);
        Assert.Equal((from, from.AddMonths(1).AddDays(-1), false), (near.FromDate, near.ToDate, near.Paid));
        Assert.True(far.Paid);
    }

    [Fact]
    public void Paying_a_subscription_is_refused_by_the_billing_service()
    {
        using var phone = WithCars();
        var subscription = Add(phone, 1, DateTime.Today);
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "rowtap SubscriptionList 0 EditWhite.png", "tap \"Paga Ora\"");

        Assert.Contains("alert \"ERRORE\" \"Pagamento non andato a buon fine\" [Ok]", phone.Text);
        Assert.False(subscription.Paid);
        // The drop-in received a client token during the first attempt, so the refusal came from
        // the payment itself.
        Assert.NotNull(phone.Screen.DropIn.ClientToken);

        // With no client token to be had, the attempt still ends in the alert and frees the page.
        var network = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new ClientTokensUnreachable();
        try
        {
            phone.Do("answer Ok", "tap \"Paga Ora\"");
        }
        finally
        {
            HttpClient.DefaultProxy = network;
        }
        Assert.Contains("alert \"ERRORE\" \"Pagamento non andato a buon fine\" [Ok]", phone.Text);
        // Dismissing the alert also removes the loader, so the page is usable again.
        Assert.DoesNotContain("loaderLayout", phone.Do("answer Ok"));
    }

    /// <summary>The phone's network, on which only the payment server's client token request finds no server.</summary>
    sealed class ClientTokensUnreachable : System.Net.IWebProxy
    {
        public System.Net.ICredentials Credentials { get; set; }

        /// <summary>
        /// Every request sent through this proxy goes to port 1 on the loopback address, where no
        /// server is expected to answer.
        /// </summary>
        public Uri GetProxy(Uri destination) => new("http://127.0.0.1:1");

        /// <summary>
        /// All hosts are bypassed except URLs whose path ends in the client-token route, so only
        /// that request goes through the proxy.
        /// </summary>
        public bool IsBypassed(Uri host) => !host.AbsolutePath.EndsWith("/Transactions/ClientToken");
    }

    [Fact]
    public void A_car_park_without_online_payment_says_so_and_leaves_the_page_usable()
    {
        using var phone = WithCars();
        Add(phone, 5, DateTime.Today);
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "rowtap SubscriptionList 0 EditWhite.png", "tap \"Paga Ora\"");
        Assert.Contains("alert \"\" \"Non è possibile effettuare il pagamento online per questa sosta!\" [OK]", phone.Text);

        phone.Do("answer OK");
        // The loader shown during the attempt is gone once the alert is dismissed.
        Assert.DoesNotContain("loaderLayout", phone.Text);
    }

    [Fact]
    public void A_paid_subscription_is_marked_paid_and_success_leads_back_to_the_list()
    {
        using var phone = WithCars();
        var subscription = Add(phone, 1, DateTime.Today);
        phone.Store.Gateway.Approves = true;
        phone.Do("tap ProfileBtn", "tap Abbonamenti", "rowtap SubscriptionList 0 EditWhite.png", "tap \"Paga Ora\"");
        Assert.Contains("== SuccessPage", phone.Text);
        Assert.True(subscription.Paid);
        // Exactly one transaction is sent, for type 1's price of 80.0.
        Assert.Equal(80.0, Assert.Single(phone.Store.Gateway.Transactions).Amount);

        phone.Do("tap \"Torna ai tuoi abbonamenti\"");
        Assert.Contains("[0] \"Parcheggio Centrale\" | button EditWhite.png | button DeleteBlue.png\n", phone.Text);
    }

    [Fact]
    public void Documents_are_searched_by_dates_type_and_plate_and_printed_as_pdf()
    {
        using var phone = Phone.SignedIn(email: Phone.SeededEmail);
        // The seeded account has three documents dated within 2026.
        phone.Do("answer OK", "tap ProfileBtn", "tap Abbonamenti", "tap \"Visualizza Documenti\"", "set date#1 01/01/2026", "set ToDate 31/12/2026", "tap Cerca");
        Assert.Contains("list DocumentList = 3 rows", phone.Text);

        // `picker#1` filters by document type, and only one invoice remains.
        phone.Do("set picker#1 FATTURA", "tap Cerca");
        Assert.Contains("list DocumentList = 1 rows", phone.Text);
        Assert.Contains("[0] \"12/03/2026 - N. 12/2026\" | \"FATTURA\" | \"€ 80.00\"", phone.Text);
        // `entry#1` filters by plate. "xy" matches nothing, while "ab" below brings the invoice
        // back.
        phone.Do("set entry#1 xy", "tap Cerca");
        Assert.Contains("alert \"\" \"Nessun documento trovato!\" [OK]", phone.Text);

        phone.Do("answer OK", "set entry#1 ab", "tap Cerca", "rowtap DocumentList 0 DocumentViewWhite.png");
        Assert.Contains("== DocumentViewPage", phone.Text);
        // The viewer's bytes are read as Latin-1 to check the PDF header and the invoice title,
        // which is written as a parenthesised PDF string.
        var pdf = System.Text.Encoding.Latin1.GetString(((SfPdfViewer)phone.Screen.Page.FindByName("pdfViewer")).Document);
        Assert.StartsWith("%PDF-1.4", pdf);
        Assert.Contains("(FATTURA N. 12/2026 del 12/03/2026)", pdf);
    }
}
