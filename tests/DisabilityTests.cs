/*
 * Tests the disability-request portal: statuses in the list, paging, hiding expired requests, new
 * requests with deadline and attachments, linking a car, and the warning on the home screen. Add
 * writes requests straight into the server Store, mostly from the set-up hook that SignedIn runs
 * before the app starts; requests added later are checked only after Restart, or after leaving the
 * list and coming back. OnRequests then walks from the profile to the portal list. In these tests
 * status 0 shows as "In attesa", and status 1 shows as "Attiva", or as "Scaduta" once the deadline
 * has passed.
 */
using VelroVio.Models;
using VelroVio.Server;
using Xunit;

namespace VelroVio.Tests;

public class DisabilityTests
{
    /// <summary>
    /// The request goes to the first account in the Store, gets an id from Store.NextId, and has
    /// its insert date set daysAgo days before today.
    /// </summary>
    static DisabilityRequest Add(Phone phone, int status, DateTime deadline, int daysAgo = 1)
    {
        var request = new DisabilityRequest
        {
            IdUser = phone.Store.Users[0].Id,
            Data = new UsersDisability { Id = phone.Store.NextId(), DtInsert = DateTime.Today.AddDays(-daysAgo), DtDeadline = deadline, Status = status }
        };
        phone.Store.DisabilityRequests.Add(request);
        return request;
    }

    /// <summary>
    /// setUp runs after the account exists and before the app starts, so whatever it adds is listed
    /// on the first screen. The caller disposes the returned phone.
    /// </summary>
    static Phone OnRequests(Action<Phone> setUp)
    {
        var phone = Phone.SignedIn(setUp);
        phone.Do("tap ProfileBtn", "tap \"Account Personale\"", "tap \"Portale Handicap\"");
        return phone;
    }

    [Fact]
    public void Requests_are_listed_past_deadlines_as_expired_and_a_pending_one_deleted_after_asking()
    {
        using var phone = OnRequests(p =>
        {
            Add(p, 0, DateTime.Today.AddMonths(6), daysAgo: 1);
            Add(p, 1, DateTime.Today.AddMonths(6), daysAgo: 2);
            Add(p, 1, DateTime.Today.AddDays(-1), daysAgo: 3);
        });
        // A pending row offers delete and an active row offers edit; the expired row's button has
        // no image, so it is named button#1.
        Assert.Contains("| \"In attesa\" | button DeleteWhite.png", phone.Text);
        Assert.Contains("| \"Attiva\" | button EditBlue.png", phone.Text);
        Assert.Contains("| \"Scaduta\" | button button#1", phone.Text);
        // "Nuova Richiesta" is not offered while the pending request exists; after it is deleted
        // the same screen offers it.
        Assert.DoesNotContain("Nuova Richiesta", phone.Text);

        phone.Do("rowtap DisabilitiesList 0 DeleteWhite.png");
        Assert.Contains("alert \"Sei sicuro?\" \"La cancellazione della richiesta sarà irreversibile ed immediata\" [Elimina] [Annulla]", phone.Text);
        phone.Do("answer Elimina");
        Assert.Contains("alert \"Successo\" \"Richiesta cancellata\" [OK]", phone.Text);
        // Three rows less the deleted one leave two.
        Assert.Contains("list DisabilitiesList = 2 rows", phone.Text);
        Assert.Contains("tap \"Nuova Richiesta\"", phone.Text);
    }

    [Fact]
    public void Expired_requests_hide_when_unticked_and_the_list_grows_by_ten_as_it_scrolls()
    {
        // The seeded account already holds one active request close to its deadline, so the
        // warning shows at start.
        using var phone = Phone.SignedIn(email: Phone.SeededEmail);
        Assert.Contains("alert \"Attenzione\" \"É stato trovato 1 documento di disabilità prossimo alla scadenza.\" [OK]", phone.Text);
        phone.Do("answer OK", "tap ProfileBtn", "tap \"Account Personale\"", "tap \"Portale Handicap\"");
        // The first load shows ten rows.
        Assert.Contains("list DisabilitiesList = 10 rows", phone.Text);

        phone.Do("scroll DisabilitiesList");
        // Scrolling loads the next batch, which brings two more rows, numbered up to [11].
        Assert.Contains("list DisabilitiesList = 12 rows", phone.Text);
        Assert.Contains("[11] ", phone.Text);

        phone.Do("set ShowExpired off");
        // Once expired requests are hidden, four rows remain, and a "Respinta" row is among them,
        // so a rejected request does not count as expired.
        Assert.Contains("list DisabilitiesList = 4 rows", phone.Text);
        Assert.Contains("| \"Respinta\" |", phone.Text);
        Assert.DoesNotContain("Scaduta", phone.Text);

        // Coming back to the list with expired requests hidden pages through the unexpired ones.
        for (var i = 0; i < 7; i++)
            Add(phone, 1, DateTime.Today.AddMonths(6), daysAgo: 3000 + i);
        // The edit page is opened and left again, after its alert is answered, so that the list
        // loads once more with expired requests still hidden.
        phone.Do("rowtap DisabilitiesList 1 EditBlue.png", "answer OK", "back");
        // Four unexpired requests plus the seven just added make 11: the first page shows 10, and
        // the scroll below adds the last one.
        Assert.Contains("list DisabilitiesList = 10 rows", phone.Text);
        phone.Do("scroll DisabilitiesList");
        Assert.Contains("list DisabilitiesList = 11 rows", phone.Text);
    }

    [Fact]
    public void A_new_request_takes_a_deadline_and_attachments_refusing_the_same_file_twice()
    {
        using var phone = OnRequests(_ => { });
        // Gallery, camera and file each add one attachment; tapping the file button a second time
        // picks the same file and is refused.
        phone.Do("tap \"Nuova Richiesta\"", "set ScadenzaPicker 31/12/2030", "tap Galleria.png", "tap Fotocamera.png", "tap File.png", "tap File.png");
        Assert.Contains("alert \"Duplicato\" \"Questo file è già stato caricato.\" [OK]", phone.Text);
        Assert.Contains("label CountLabel = \"3 File\"", phone.Text);

        phone.Do("answer OK", "tap Salva");
        Assert.Contains("alert \"Successo\" \"Richiesta inviata\" [OK]", phone.Text);
        Assert.Contains("| \"31/12/2030\" | \"In attesa\" |", phone.Text);
        var saved = Assert.Single(phone.Store.DisabilityRequests);
        // Extensions follow tap order: gallery and camera give .png and the file picker gives
        // .pdf.
        Assert.Equal(new[] { ".png", ".png", ".pdf" }, saved.Attaches.Select(a => a.FileExt));
    }

    [Fact]
    public void A_deadline_before_today_cannot_be_picked_and_saving_without_one_is_refused()
    {
        using var phone = OnRequests(_ => { });
        // After a past date is typed, the attachment buttons stop taking taps, and the picker
        // falls back to today.
        phone.Do("tap \"Nuova Richiesta\"", $"set ScadenzaPicker {DateTime.Today.AddDays(-1):dd/MM/yyyy}", "tap Galleria.png");
        Assert.Contains("! InvalidOperationException: Galleria.png does not respond", phone.Text);
        Assert.Contains($"date ScadenzaPicker = {DateTime.Today:dd/MM/yyyy}", phone.Text);

        // Even with today showing in the picker, saving is refused and the Store stays empty.
        phone.Do("tap Salva");
        Assert.Contains("alert \"Attenzione\" \"Data scadenza non valida\" [OK]", phone.Text);
        Assert.Empty(phone.Store.DisabilityRequests);
    }

    [Fact]
    public void An_active_request_links_one_car_at_most_and_unlinks_it()
    {
        // The request is kept from the set-up hook so its Cars can be read after the screen
        // changes it.
        DisabilityRequest request = null;
        using var phone = OnRequests(p =>
        {
            request = Add(p, 1, DateTime.Today.AddMonths(6));
            p.AddCars("AB123CD", "XY987ZW");
        });
        phone.Do("rowtap DisabilitiesList 0 EditWhite.png");
        // list#2 offers the account's two cars for linking.
        Assert.Contains("list list#2 = 2 rows", phone.Text);

        phone.Do("rowtap list#2 0 Plus.png");
        Assert.Contains("alert \"Successo\" \"Operazione terminata con successo\" [OK]", phone.Text);
        Assert.Contains("| \"AB123CD\" | button Remove.png", phone.Text);
        // Once one car is linked, the list of cars to link is gone, so a second car cannot be
        // added.
        Assert.DoesNotContain("list#2", phone.Text);
        // The link is written on the request itself, under the car's id.
        Assert.Equal(phone.Store.Cars[0].Id, Assert.Single(request.Cars).Idcar);

        phone.Do("answer OK", "rowtap list#1 0 Remove.png");
        Assert.Contains("list list#1 = 0 rows", phone.Text);
        // Removing the linked car empties list#1 and offers both cars again.
        Assert.Contains("list list#2 = 2 rows", phone.Text);
        Assert.Empty(request.Cars);
    }

    [Fact]
    public void The_home_screen_warns_of_active_requests_ending_within_30_days()
    {
        using var phone = Phone.SignedIn(p =>
        {
            // Of these three, only the active request due in exactly 30 days counts: 31 days is
            // too far off, and a pending request is not counted.
            Add(p, 1, DateTime.Today.AddDays(30));
            Add(p, 1, DateTime.Today.AddDays(31));
            Add(p, 0, DateTime.Today.AddDays(5));
        });
        Assert.Contains("alert \"Attenzione\" \"É stato trovato 1 documento di disabilità prossimo alla scadenza.\" [OK]", phone.Text);

        Add(phone, 1, DateTime.Today);
        // A request added after start and due today is counted only after the restart, which
        // raises the count to two and switches the message to plural.
        Assert.Contains("alert \"Attenzione\" \"Sono stati trovati 2 documenti di disabilità prossimi alla scadenza.\" [OK]", phone.Restart().Text);
    }
}
