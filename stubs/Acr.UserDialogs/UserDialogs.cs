// Stand-in for the Acr.UserDialogs package, which is not served here. The loading overlay is
// drawn by the platform; this stand-in only keeps the title of the overlay while it is shown.
namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        string LoadingTitle { get; }

        void ShowLoading(string title = null);

        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new LoadingOverlay();

        class LoadingOverlay : IUserDialogs
        {
            public string LoadingTitle { get; private set; }

            public void ShowLoading(string title = null) => LoadingTitle = title ?? "";

            public void HideLoading() => LoadingTitle = null;
        }
    }
}
