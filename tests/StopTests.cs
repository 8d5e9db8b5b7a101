/*
 * Drives the pay-a-parking-stop flow through text commands on a fresh `Phone` and checks two
 * things: the screen text it renders and the state left in its `Store`. Each test starts its own
 * phone in a `using` block, so no screen or store state carries over between tests. The billing
 * gateway refuses payment unless `Approves` is set to true. A refused payment leaves the stop
 * unpaid, and an approved one marks it paid so the plate no longer finds it. The plate `ZZ999ZZ`
 * reaches a car park that has no online payment.
 */
using Xunit;

namespace VelroVio.Tests;

public class StopTests
{
    [Fact]
    public void A_parked_car_is_found_by_plate_with_its_amount_and_the_billing_service_refuses_payment()
    {
        using var phone = Phone.Started();
        // Commands run in the given order, and arguments that contain spaces are wrapped in
        // quotes.
        phone.Do("tap \"Paga ora la tua sosta\"", "set PlateTxt AB123CD", "tap Cerca");
        Assert.Contains("section StopLayout", phone.Text);
        Assert.Contains("\"Parcheggio Centrale\"", phone.Text);
        // The stop's start is shown as 150 minutes before now; only the opening quote and the
        // `dd/MM/yyyy` date are matched, so the time that follows is not checked.
        Assert.Contains($"\"{DateTime.Now.AddMinutes(-150):dd/MM/yyyy}", phone.Text);
        Assert.Contains("\"€ 6.00\"", phone.Text);

        phone.Do("tap \"Paga Ora\"");
        Assert.Contains("alert \"ERRORE\" \"Pagamento non andato a buon fine\" [Ok]", phone.Text);
        // The refusal must leave the stored stop unpaid, not only show the alert.
        Assert.False(phone.Store.Stops[0].Paid);

        // This alert's button is `Ok`, not the `OK` used by the warning alerts, and the answer
        // must match it.
        phone.Do("answer Ok");
        Assert.Contains("button BackBtn", phone.Text);
    }

    [Fact]
    public void A_paid_stop_is_marked_paid_and_is_not_found_again()
    {
        using var phone = Phone.Started();
        phone.Store.Gateway.Approves = true;
        phone.Do("tap \"Paga ora la tua sosta\"", "set PlateTxt AB123CD", "tap Cerca", "tap \"Paga Ora\"");
        Assert.Contains("== SuccessStopPage", phone.Text);
        Assert.True(phone.Store.Stops[0].Paid);

        phone.Do("tap \"Torna alla Home\"", "tap \"Paga ora la tua sosta\"", "set PlateTxt AB123CD", "tap Cerca");
        // Once paid, the same plate searches to the "no stop found" alert.
        Assert.Contains("alert \"Attenzione\" \"Nessuna sosta trovata!\" [OK]", phone.Text);
    }

    [Fact]
    public void The_plate_is_upper_cased_without_spaces_and_must_be_given_and_known()
    {
        using var phone = Phone.Started();
        phone.Do("tap \"Paga ora la tua sosta\"", "tap Cerca");
        Assert.Contains("alert \"Attenzione\" \"Targa obbligatoria!\" [OK]", phone.Text);

        phone.Do("answer OK", "set PlateTxt \"ab 123 zz\"", "tap Cerca");
        // The typed "ab 123 zz" is written back to the entry upper-cased with its spaces removed
        // before the search runs.
        Assert.Contains("entry PlateTxt = \"AB123ZZ\"", phone.Text);
        Assert.Contains("alert \"Attenzione\" \"Nessuna sosta trovata!\" [OK]", phone.Text);

        phone.Do("answer OK", "set PlateTxt \"cd 456 ef\"", "tap Cerca");
        Assert.Contains("\"Parcheggio Porta Nuova\"", phone.Text);
    }

    [Fact]
    public void A_car_park_without_online_payment_says_so()
    {
        using var phone = Phone.Started();

        phone.Do("tap \"Paga ora la tua sosta\"", "set PlateTxt ZZ999ZZ", "tap Cerca", "tap \"Paga Ora\"");

        Assert.Contains("alert \"\" \"Non è possibile effettuare il pagamento online per questa sosta!\" [OK]", phone.Text);
        // No transaction is recorded, so the gateway is never called for such a car park.
        Assert.Empty(phone.Store.Gateway.Transactions);
    }
}
