// Part of the host that stands in for the Xamarin.Forms platform: the screen. It starts the app as
// a phone's platform does, shows the top page as text (named elements and their values, what can
// be typed in or tapped, list rows, alerts) and takes the user's typed commands.
using System.CodeDom.Compiler;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Acr.UserDialogs;
using Syncfusion.SfPdfViewer.XForms;
using VelroVio.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;
using ZXing.Net.Mobile.Forms;

namespace VelroVio.Host;

public sealed class Screen : IDisposable
{
    public const string Help =
        "commands: set KEY VALUE | tap KEY | row LIST N | rowtap LIST N KEY | scroll LIST | answer BUTTON | back | show | quit";

    readonly UiLoop loop = new();
    readonly List<AlertArguments> alerts = new();
    readonly object alertSubscriber = new();
    readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> realizedRows = new();
    VisualElement focused;
    Xamarin.Essentials.Location mapsShown = Xamarin.Essentials.Map.OpenedLocation;

    public Screen()
    {
        Device.PlatformServices = new PlatformServices(loop);
        DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
        DependencyService.RegisterSingleton<IDeserializer>(new MemoryProperties());
        DependencyService.RegisterSingleton<IPayService>(DropIn);
        DependencyService.RegisterSingleton<IEnvironment>(new HostEnvironment(DropIn));
        MessagingCenter.Subscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName, (_, alert) => alerts.Add(alert));
        Do(() =>
        {
            App = new App();
            App.SendStart();
        });
    }

    public App App { get; private set; }

    public DropIn DropIn { get; } = new();

    /// <summary>The page on top, as the user sees it.</summary>
    public Page Page { get; private set; }

    public IReadOnlyList<AlertArguments> Alerts => alerts;

    public void Dispose() => MessagingCenter.Unsubscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName);

    /// <summary>Runs one typed command and returns the screen that follows.</summary>
    public string Run(string command)
    {
        var words = Words(command);
        if (words.Count > 0)
            Do(() => Execute(words));
        return Show();
    }

    void Do(Action action)
    {
        loop.Post(_ => action(), null);
        loop.RunUntilIdle(() => alerts.Count > 0, ShowTopPage);
    }

    // A renderer's part: the page that came on top is enabled and told it appears.
    bool ShowTopPage()
    {
        var modals = App.MainPage.Navigation.ModalStack;
        var top = modals.Count > 0 ? modals[modals.Count - 1]
            : App.MainPage is NavigationPage navigation ? navigation.CurrentPage : App.MainPage;
        if (top == Page)
            return false;
        Unfocus(focused);
        Page?.SendDisappearing();
        Page = top;
        App.MainPage.IsPlatformEnabled = true;
        top.IsPlatformEnabled = true;
        top.SendAppearing();
        return true;
    }

    void Execute(List<string> words)
    {
        string Arg(int i) => i < words.Count ? words[i] : throw new ArgumentException(Help);
        switch (words[0])
        {
            case "set":
                Set(Find(Items(Page), Arg(1)), Arg(2));
                break;
            case "tap":
                Tap(Find(Items(Page), Arg(1)));
                break;
            case "row":
                TapRow(FindList(Arg(1)), int.Parse(Arg(2)));
                break;
            case "rowtap":
                Tap(Find(Items(Row(FindList(Arg(1)), int.Parse(Arg(2)))), Arg(3)));
                break;
            case "scroll":
                ((ItemsView)FindList(Arg(1))).SendRemainingItemsThresholdReached();
                break;
            case "answer":
                Answer(Arg(1));
                break;
            case "back":
                if (App.MainPage.Navigation.ModalStack.Count > 0)
                    App.MainPage.Navigation.PopModalAsync();
                else
                    App.MainPage.SendBackButtonPressed();
                break;
            case "show":
                break;
            default:
                throw new ArgumentException(Help);
        }
    }

    void Answer(string button)
    {
        var alert = alerts.LastOrDefault(a => a.Accept == button || a.Cancel == button)
            ?? throw new ArgumentException($"no alert has a button \"{button}\"");
        alerts.Remove(alert);
        alert.SetResult(alert.Accept == button);
    }

    void Set(Item item, string value)
    {
        switch (item.Element)
        {
            case InputView input:
                Focus(input);
                // The whole value arrives as one change, so TextChanged fires once rather than per
                // keystroke. Completed, which a device raises from the keyboard's return key,
                // never fires here.
                input.Text = value;
                break;
            case Picker picker:
                var index = picker.Items.IndexOf(value);
                if (index < 0)
                    throw new ArgumentException($"{item.Key} has no item \"{value}\"");
                Focus(picker);
                picker.SelectedIndex = index;
                Unfocus(picker);
                break;
            case DatePicker datePicker:
                datePicker.Date = DateTime.ParseExact(value, new[] { "dd/MM/yyyy", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                break;
            case CheckBox checkBox:
                checkBox.IsChecked = value is "on" or "true" or "yes";
                break;
            default:
                throw new ArgumentException($"{item.Key} takes no value");
        }
    }

    void Tap(Item item)
    {
        if (!Responds(item.Element))
            throw new InvalidOperationException($"{item.Key} does not respond");
        switch (item.Element)
        {
            case Button button:
                // Only Clicked is raised; a device's button also raises Pressed and Released
                // around a tap, so handlers of those never run here.
                button.SendClicked();
                break;
            case ImageButton imageButton:
                imageButton.SendClicked();
                break;
            case Span span:
                foreach (var tap in span.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped((View)item.Owner);
                break;
            case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    tap.SendTapped(view);
                break;
            default:
                throw new ArgumentException($"{item.Key} cannot be tapped");
        }
    }

    static bool Responds(Element element)
    {
        for (var e = element; e != null; e = e.Parent)
            if (e is VisualElement v && (!v.IsEnabled || v.InputTransparent))
                return false;
        return true;
    }

    void TapRow(View list, int index)
    {
        if (list is not ListView listView)
            throw new ArgumentException("only a ListView's rows are tapped");
        if (!Responds(listView))
            throw new InvalidOperationException("the list does not respond");
        listView.NotifyRowTapped(index, listView.TemplatedItems[index]);
    }

    void Focus(VisualElement element)
    {
        if (focused == element)
            return;
        Unfocus(focused);
        focused = element;
        element.FocusChangeRequested += OnFocusChangeRequested;
        element.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
    }

    void Unfocus(VisualElement element)
    {
        if (element == null)
            return;
        element.FocusChangeRequested -= OnFocusChangeRequested;
        if (focused == element)
            focused = null;
        element.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
    }

    // The app's own Focus() and Unfocus() calls reach the platform here.
    void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs args)
    {
        if (args.Focus)
            Focus((VisualElement)sender);
        else
            Unfocus((VisualElement)sender);
        args.Result = true;
    }

    View FindList(string key) =>
        Find(Items(Page), key).Element as View is { } view && view is ListView or ItemsView ? view : throw new ArgumentException($"{key} is not a list");

    static Item Find(List<Item> items, string key) =>
        items.FirstOrDefault(i => i.Key == key) ?? items.FirstOrDefault(i => i.Text == key && i.Kind != "label") ?? throw new ArgumentException($"nothing on screen is \"{key}\"");

    // ---- what the screen shows ----

    /// <summary>The screen as text: the top page's elements, then the loading overlay and the alerts.</summary>
    public string Show()
    {
        var text = new StringBuilder();
        foreach (var error in loop.Errors)
            text.AppendLine($"! {error.GetType().Name}: {error.Message}");
        loop.Errors.Clear();
        text.AppendLine($"== {Page.GetType().Name}");
        foreach (var item in Items(Page))
        {
            text.AppendLine("  " + item);
            if (item.Element is ListView or ItemsView)
            {
                var rows = RowCount((View)item.Element);
                for (var i = 0; i < rows; i++)
                    text.AppendLine($"    [{i}] " + string.Join(" | ", Items(Row((View)item.Element, i)).Select(r => r.Short)));
            }
        }
        if (UserDialogs.Instance.LoadingTitle != null)
            text.AppendLine($"  loading \"{UserDialogs.Instance.LoadingTitle}\"");
        // The maps app comes in front once, when the app has just asked it for a place.
        if (Xamarin.Essentials.Map.OpenedLocation is { } location && location != mapsShown)
        {
            mapsShown = location;
            var options = Xamarin.Essentials.Map.OpenedOptions;
            text.AppendLine(FormattableString.Invariant($"  maps app opened \"{options?.Name}\" at {location.Latitude},{location.Longitude} ({options?.NavigationMode})"));
        }
        foreach (var alert in alerts)
            text.AppendLine($"  alert \"{alert.Title}\" \"{alert.Message}\"" +
                            (alert.Accept != null ? $" [{alert.Accept}]" : "") + (alert.Cancel != null ? $" [{alert.Cancel}]" : ""));
        return text.ToString();
    }

    static int RowCount(View list) => list is ListView listView
        ? listView.TemplatedItems.Count
        : ((ItemsView)list).ItemsSource?.Cast<object>().Count() ?? 0;

    Element Row(View list, int index)
    {
        if (list is ListView listView)
        {
            var cell = listView.TemplatedItems[index];
            return cell is ViewCell viewCell ? viewCell.View : cell;
        }
        var itemsView = (ItemsView)list;
        var item = itemsView.ItemsSource.Cast<object>().ElementAt(index);
        var rows = realizedRows.GetOrCreateValue(itemsView);
        if (!rows.TryGetValue(item, out var row))
        {
            var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
            row = (View)template.CreateContent();
            row.BindingContext = item;
            rows[item] = row;
        }
        return row;
    }

    /// <summary>What an element shows that the user can read or act on, in screen order.</summary>
    static List<Item> Items(Element root)
    {
        var names = root.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(f => f.IsDefined(typeof(GeneratedCodeAttribute)) && typeof(Element).IsAssignableFrom(f.FieldType))
            .Select(f => (Element: f.GetValue(root) as Element, f.Name)).Where(n => n.Element != null)
            .ToDictionary(n => n.Element, n => n.Name);
        var items = new List<Item>();
        if (root is Page page && NavigationPage.GetTitleView(page) is View titleView)
            Collect(titleView, names, items);
        Collect(root, names, items);
        foreach (var group in items.Where(i => i.Key == null).GroupBy(i => i.Kind))
        {
            var n = 1;
            foreach (var item in group)
                item.Key = $"{group.Key}#{n++}";
        }
        foreach (var group in items.Where(i => i.Kind != "label").GroupBy(i => i.Key))
        {
            var n = 1;
            foreach (var item in group.Skip(1))
                item.Key = $"{group.Key}#{++n}";
        }
        return items;
    }

    static void Collect(Element element, Dictionary<Element, string> names, List<Item> items)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        names.TryGetValue(element, out var name);
        Item Add(string kind, string key, string value = null)
        {
            var item = new Item { Element = element, Kind = kind, Key = name ?? key, Text = key, Value = value ?? (name != null && key != null ? Quote(key) : null) };
            items.Add(item);
            return item;
        }
        switch (element)
        {
            case Label label:
                if (label.FormattedText != null)
                    foreach (var span in label.FormattedText.Spans.Where(s => s.GestureRecognizers.Any()))
                        items.Add(new Item { Element = span, Owner = label, Kind = "tap", Key = span.Text, Text = span.Text });
                var text = label.Text ?? label.FormattedText?.ToString();
                if (!string.IsNullOrEmpty(text))
                    Add("label", text, Quote(text));
                return;
            case Entry or SearchBar or Editor:
                var input = (InputView)element;
                Add("entry", (input as Entry)?.Placeholder ?? (input as SearchBar)?.Placeholder, Quote(input.Text));
                return;
            case Picker picker:
                Add("picker", picker.Title, Quote(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "") +
                                            " {" + string.Join(" | ", picker.Items) + "}");
                return;
            case DatePicker datePicker:
                Add("date", null, datePicker.Date.ToString("dd/MM/yyyy"));
                return;
            case CheckBox checkBox:
                Add("check", null, checkBox.IsChecked ? "on" : "off");
                return;
            case Button button:
                Add("button", button.Text);
                return;
            case ImageButton imageButton:
                Add("button", FileOf(imageButton.Source));
                return;
            case ZXingBarcodeImageView barcode:
                Add("barcode", null, $"{barcode.BarcodeFormat} {Quote(barcode.BarcodeValue)}");
                return;
            case Image image when image.GestureRecognizers.Any():
                Add("tap", FileOf(image.Source));
                return;
            case Image image:
                if (name != null)
                    Add("image", null, FileOf(image.Source));
                return;
            case Map map:
                var region = map.VisibleRegion;
                Add("map", null, $"{map.Pins.Count} pins {{{string.Join(" | ", map.Pins.Select(p => p.Label))}}}" +
                                 (region == null ? "" : FormattableString.Invariant($" centred on {region.Center.Latitude},{region.Center.Longitude}")));
                return;
            case SfPdfViewer pdf:
                Add("pdf", null, pdf.Document == null ? "empty" : $"{pdf.Document.Length} bytes");
                return;
            case ListView or ItemsView:
                Add("list", null, RowCount((View)element) + " rows");
                return;
            case TextCell cell:
                Add("label", cell.Text, Quote(cell.Text));
                return;
            case View view when view.GestureRecognizers.Any():
                Add("tap", FirstText(view));
                return;
        }
        if (name != null && element is Layout)
            Add("section", null);
        foreach (var child in ((IElementController)element).LogicalChildren)
            Collect(child, names, items);
    }

    // A tappable element is known by its first text, else by its first image.
    static string FirstText(Element element) => First<Label>(element)?.Text ?? FileOf(First<Image>(element)?.Source);

    static T First<T>(Element element) where T : Element => element as T
        ?? ((IElementController)element).LogicalChildren.Select(First<T>).FirstOrDefault(found => found != null);

    static string FileOf(ImageSource source) => source is FileImageSource file ? file.File : source == null ? null : "image";

    static string Quote(string text) => "\"" + text?.Replace("\n", "\\n") + "\"";

    static List<string> Words(string command)
    {
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, started = false;
        foreach (var c in command.Trim() + " ")
        {
            if (c == '"')
            {
                quoted = !quoted;
                started = true;
            }
            else if (c == ' ' && !quoted)
            {
                if (started)
                    words.Add(word.ToString());
                word.Clear();
                started = false;
            }
            else
            {
                word.Append(c);
                started = true;
            }
        }
        return words;
    }

    public sealed class Item
    {
        public Element Element { get; init; }
        public Element Owner { get; init; }
        public string Kind { get; init; }
        public string Key { get; set; }
        public string Text { get; init; }
        public string Value { get; init; }

        string ShownKey => Key.Contains(' ') ? Quote(Key) : Key;

        public string Short => Kind == "label" && Key == Text ? Value : Value == null ? $"{Kind} {ShownKey}" : $"{Kind} {ShownKey} = {Value}";

        public override string ToString() => Short;
    }
}
