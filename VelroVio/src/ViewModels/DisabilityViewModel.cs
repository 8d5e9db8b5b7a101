/*
 * Holds the state for a disability request screen: the requests to display, active and available
 * cars, and paging values. Only DisabilitiesToDisplay, ActiveCarList and AvailableCarList notify
 * bindings on reassignment. The other properties are plain auto-properties, so views bound to them
 * are not refreshed when they change.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using VelroVio.Models;
using VelroVio.Helpers;
using System.Collections.ObjectModel;

namespace VelroVio.ViewModels
{
    public sealed class DisabilityViewModel : BaseViewModel
    {
        public int IdMaster { get; set; }

        public APIUserDisability NuovaRichiesta { get; set; }

        public bool IsFakeOnAppearing { get; set; }

        public bool IsBusyCollection { get; set; }

        /// <summary>
        /// Increment and MaxPlatesPerRequest are expression-bodied getters with no setter, so they
        /// are fixed values that callers can read but never change.
        /// </summary>
        public int Increment => 10;

        public int Indexer { get; set; } = 0;

        private ObservableCollection<UserDisabilityDetailModel> _disabilitiesToDisplay;
        public ObservableCollection<UserDisabilityDetailModel> DisabilitiesToDisplay
        {
            get
            {
                return _disabilitiesToDisplay;
            }
            set
            {
                SetProperty(ref _disabilitiesToDisplay, value);
            }
        }

        public UserDisabilityDetailModel DisabilityRequestSelected { get; set; }

        private ObservableCollection<EP24C_Cars> _activeCarList;
        public ObservableCollection<EP24C_Cars> ActiveCarList
        {
            get
            {
                return _activeCarList;
            }
            set
            {
                SetProperty(ref _activeCarList, value);
            }
        }

        private ObservableCollection<EP24C_Cars> _availableCarList;
        public ObservableCollection<EP24C_Cars> AvailableCarList
        {
            get
            {
                return _availableCarList;
            }
            set
            {
                SetProperty(ref _availableCarList, value);
            }
        }

        /// <summary>
        /// FileHashes and DisabilityRequests are readonly references, so their contents can be
        /// cleared or filled but the lists can never be replaced. As List&lt;T&gt;, those changes
        /// raise no notification.
        /// </summary>
        public readonly List<string> FileHashes = new List<string>();

        public readonly List<UserDisabilityDetailModel> DisabilityRequests = new List<UserDisabilityDetailModel>();

        public int MaxPlatesPerRequest => 1;
    }
}
