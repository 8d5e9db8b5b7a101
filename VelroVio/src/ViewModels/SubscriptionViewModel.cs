/*
 * Holds the state a subscription page binds to: the user and user list, the chosen parking,
 * subscription types, the subscription period, price, cars, cards and a pay command. Each property
 * stores its value through the inherited SetProperty, and no property reads another. Related pairs
 * such as SubscriptionTypes and SubscriptionTypesFiltered, or Subscription and
 * OldSubscriptionSelected, stay in step only through the code that sets them. The class is
 * internal, so only code in the same assembly can use it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using VelroVio.Models;
using VelroVio.Services;
using VelroVio.Views;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace VelroVio.ViewModels
{
    internal class SubscriptionViewModel : BaseViewModel
    {
        // Fields
        UserSlaveAPI _user;
        int _idUser;
        List<UserSlaveAPI> _users;
        int _idParking;
        /// <summary>
        /// Nullable, unlike IdParking, so it starts as null while IdParking starts at 0.
        /// </summary>
        int? _idParkingBraintree;
        /// <summary>
        /// Starts at 0, and nothing in this class compares it with the number of entries in _cars.
        /// </summary>
        int _carLimit;
        string _parkingDescription;
        string _subscriptionDescription;
        int _idSubscription;
        /// <summary>
        /// Stored as given; this class does not compute it from the subscription type, the dates or
        /// the cars.
        /// </summary>
        double _totalPrice;
        SubscriptionTypesModel _subscriptionType;
        /// <summary>
        /// Both dates start at DateTime.MinValue, and nothing here checks that FromDate comes
        /// before ToDate.
        /// </summary>
        DateTime _fromDate;
        DateTime _toDate;
        /// <summary>
        /// These are three separate collections; nothing here derives Subscriptions or
        /// SubscriptionsStatic from SubscriptionsAll.
        /// </summary>
        ObservableCollection<SubscriptionModel> _subscriptionsAll;
        ObservableCollection<SubscriptionModel> _subscriptionsStatic;
        ObservableCollection<SubscriptionModel> _subscriptions;
        SubscriptionModel _subscription;
        /// <summary>
        /// Kept apart from _subscription, and setting one never changes the other.
        /// </summary>
        SubscriptionModel _oldSubscriptionSelected;
        List<SubscriptionTypesModel> _subscriptionTypes;
        List<SubscriptionTypesModel> _subscriptionTypesFiltered;
        SubscriptionTypesModel _subscriptionTypeSelected;
        List<ParkingsModel> _parkings;
        ParkingsModel _parkingSelected;
        List<EP24C_Cars> _cars;
        List<CreditCard> _creditCards;
        CardInfo _cardInfo;
        /// <summary>
        /// Null until a caller assigns a command, so a bound control has no command to run before
        /// then.
        /// </summary>
        ICommand _payCommand;

        // Properties
        public UserSlaveAPI User
        {
            get { return _user; }
            set { SetProperty(ref _user, value); }
        }

        public int IdUser
        {
            get { return _idUser; }
            set { SetProperty(ref _idUser, value); }
        }

        public List<UserSlaveAPI> Users
        {
            get { return _users; }
            set { SetProperty(ref _users, value); }
        }

        public int IdParking
        {
            get { return _idParking; }
            set { SetProperty(ref _idParking, value); }
        }

        public int? IdParkingBraintree
        {
            get { return _idParkingBraintree; }
            set { SetProperty(ref _idParkingBraintree, value); }
        }

        public int CarLimit
        {
            get { return _carLimit; }
            set { SetProperty(ref _carLimit, value); }
        }

        public string ParkingDescription
        {
            get { return _parkingDescription; }
            set { SetProperty(ref _parkingDescription, value); }
        }

        public string SubscriptionDescription
        {
            get { return _subscriptionDescription; }
            set { SetProperty(ref _subscriptionDescription, value); }
        }

        public int IdSubscription
        {
            get { return _idSubscription; }
            set { SetProperty(ref _idSubscription, value); }
        }

        public double TotalPrice
        {
            get { return _totalPrice; }
            set { SetProperty(ref _totalPrice, value); }
        }

        public SubscriptionTypesModel SubscriptionType
        {
            get { return _subscriptionType; }
            set { SetProperty(ref _subscriptionType, value); }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set { SetProperty(ref _fromDate, value); }
        }

        public DateTime ToDate
        {
            get { return _toDate; }
            set { SetProperty(ref _toDate, value); }
        }

        public ObservableCollection<SubscriptionModel> SubscriptionsAll
        {
            get { return _subscriptionsAll; }
            set { SetProperty(ref _subscriptionsAll, value); }
        }

        public ObservableCollection<SubscriptionModel> SubscriptionsStatic
        {
            get { return _subscriptionsStatic; }
            set { SetProperty(ref _subscriptionsStatic, value); }
        }

        /// <summary>
        /// Because these are ObservableCollection, adding or removing items in place raises
        /// CollectionChanged without calling the setter. Replacing the whole collection goes
        /// through SetProperty instead.
        /// </summary>
        public ObservableCollection<SubscriptionModel> Subscriptions
        {
            get { return _subscriptions; }
            set { SetProperty(ref _subscriptions, value); }
        }

        public SubscriptionModel Subscription
        {
            get { return _subscription; }
            set { SetProperty(ref _subscription, value); }
        }

        public SubscriptionModel OldSubscriptionSelected
        {
            get { return _oldSubscriptionSelected; }
            set { SetProperty(ref _oldSubscriptionSelected, value); }
        }

        /// <summary>
        /// A List raises no notification when items are added or removed in place, so only
        /// assigning a new list passes through SetProperty.
        /// </summary>
        public List<SubscriptionTypesModel> SubscriptionTypes
        {
            get { return _subscriptionTypes; }
            set { SetProperty(ref _subscriptionTypes, value); }
        }

        public List<SubscriptionTypesModel> SubscriptionTypesFiltered
        {
            get { return _subscriptionTypesFiltered; }
            set { SetProperty(ref _subscriptionTypesFiltered, value); }
        }

        /// <summary>
        /// Separate from SubscriptionType; setting one leaves the other unchanged.
        /// </summary>
        public SubscriptionTypesModel SubscriptionTypeSelected
        {
            get { return _subscriptionTypeSelected; }
            set { SetProperty(ref _subscriptionTypeSelected, value); }
        }

        public List<ParkingsModel> Parkings
        {
            get { return _parkings; }
            set { SetProperty(ref _parkings, value); }
        }

        public ParkingsModel ParkingSelected
        {
            get { return _parkingSelected; }
            set { SetProperty(ref _parkingSelected, value); }
        }

        public List<EP24C_Cars> Cars
        {
            get { return _cars; }
            set { SetProperty(ref _cars, value); }
        }

        /// <summary>
        /// The same List rule applies here: editing the cards in place bypasses this setter.
        /// </summary>
        public List<CreditCard> CreditCards
        {
            get { return _creditCards; }
            set { SetProperty(ref _creditCards, value); }
        }

        public CardInfo CardInfo
        {
            get { return _cardInfo; }
            set { SetProperty(ref _cardInfo, value); }
        }

        /// <summary>
        /// Settable like the other properties, so a new command object can replace the old one at
        /// any time.
        /// </summary>
        public ICommand PayCommand
        {
            get { return _payCommand; }
            set { SetProperty(ref _payCommand, value); }
        }
    }
}
