/*
 * Checks the home screen: car parks shown both as map pins and as list rows, name search,
 * destination search by city, rows that expand, the directions icon, and the screen shown when no
 * server answers. The car parks and cities come from the server replacement's data, and the tests
 * find them by name in the screen text.
 */
using Xunit;

namespace VelroVio.Tests;

public class HomeScreenTests
{
    [Fact]
    public void Signed_in_home_screen_lists_the_car_parks_with_a_pin_each()
    {
        using var phone = Phone.SignedIn();

        // Each of the four car parks gets one pin, in the same order as the list rows.
        Assert.Contains("map customMap = 4 pins {Parcheggio Centrale | Parcheggio Stazione | Parcheggio Porta Nuova | Parcheggio Lingotto}", phone.Text);
        Assert.Contains("list ParkingListView = 4 rows", phone.Text);
        Assert.Contains("[3] \"Parcheggio Lingotto\"", phone.Text);
    }

    [Fact]
    public void Car_park_search_filters_by_name_whatever_the_case_and_clearing_it_lists_all_again()
    {
        using var phone = Phone.SignedIn();

        // The upper-case "STAZ" matches "Stazione", so the name filter ignores case.
        phone.Do("set SearchParkingBar STAZ");
        Assert.Contains("list ParkingListView = 1 rows", phone.Text);
        Assert.Contains("[0] \"Parcheggio Stazione\"", phone.Text);

        phone.Do("set SearchParkingBar \"\"");
        Assert.Contains("list ParkingListView = 4 rows", phone.Text);
    }

    [Fact]
    public void Destination_search_lists_each_city_once_and_tapping_one_centres_the_map_there()
    {
        using var phone = Phone.Started();

        // Empty text lists every city, once each, even though the four car parks lie in only two
        // cities.
        phone.Do("set SearchParkingAutoComplete \"\"");
        Assert.Contains("list PoiListView = 2 rows", phone.Text);
        Assert.Contains("[0] \"Milano\"", phone.Text);
        Assert.Contains("[1] \"Torino\"", phone.Text);

        phone.Do("set SearchParkingAutoComplete tor");
        Assert.Contains("list PoiListView = 1 rows", phone.Text);

        // Picking a city fills the entry, centres the map on that city and closes the suggestion
        // list.
        phone.Do("row PoiListView 0");
        Assert.Contains("entry SearchParkingAutoComplete = \"Torino\"", phone.Text);
        Assert.Contains("centred on 45.0622,7.6785", phone.Text);
        Assert.DoesNotContain("PoiListView", phone.Text);
    }

    [Fact]
    public void Tapping_a_row_expands_it_and_collapses_the_row_open_before()
    {
        using var phone = Phone.SignedIn();

        // An expanded row adds the address and the directions icon.
        phone.Do("row ParkingListView 1");
        Assert.Contains("[1] \"Parcheggio Stazione\" | \"Piazza Duca d'Aosta 1\" | tap ThisPark.png", phone.Text);

        phone.Do("row ParkingListView 2");
        // Row 1 ending in a newline right after its name shows that it collapsed when row 2
        // opened.
        Assert.Contains("[1] \"Parcheggio Stazione\"\n", phone.Text);
        Assert.Contains("[2] \"Parcheggio Porta Nuova\" | \"Corso Vittorio Emanuele II 53\"", phone.Text);

        // Tapping the open row again collapses it.
        phone.Do("row ParkingListView 2");
        Assert.Contains("[2] \"Parcheggio Porta Nuova\"\n", phone.Text);
    }

    [Fact]
    public void Directions_icon_opens_the_maps_app_at_the_car_park()
    {
        using var phone = Phone.SignedIn();
        // The directions icon exists only in an expanded row, so the row is opened first.
        phone.Do("row ParkingListView 2");

        phone.Do("rowtap ParkingListView 2 ThisPark.png");

        Assert.Contains("maps app opened \"Corso Vittorio Emanuele II 53\" at 45.0622,7.6785 (Default)", phone.Text);
    }

    [Fact]
    public void With_no_server_the_home_screen_says_so_and_takes_no_input()
    {
        using var phone = Phone.WithoutServer();

        Assert.Contains("alert \"Attenzione!\" \"Non è stato possibile collegarsi al server, si prega di contattare il fornitore\" [OK]", phone.Text);
        phone.Do("tap Accedi");
        // A control that takes no input makes the screen report an InvalidOperationException in
        // place of the tap.
        Assert.Contains("! InvalidOperationException: Accedi does not respond", phone.Text);
    }
}
