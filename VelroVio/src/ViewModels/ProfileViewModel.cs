/*
 * Holds the profile state: the master user, one slave user, and the user's cars, slave users and
 * credit cards. Cars and slave users each have a static List plus an ObservableCollection for
 * display, while credit cards use two Lists. Every property raises PropertyChanged only on
 * reassignment through SetProperty.
 */
using VelroVio.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using VelroVio.Views;
using VelroVio.Helpers;
using VelroVio.Models;
using Plugin.Settings;
using System.Net.Http;
using Newtonsoft.Json;

namespace VelroVio.ViewModels
{
    public class ProfileViewModel : BaseViewModel
    {
        private UserMaster _userData;
        public UserMaster UserData
        {
            get
            {
                return _userData;
            }
            set
            {
                SetProperty(ref _userData, value);
            }
        }
        /// <summary>
        /// UserSlave holds a single UserSlaveAPI and is separate from the UserSlaves collection.
        /// </summary>
        private UserSlaveAPI _userSlave;
        public UserSlaveAPI UserSlave
        {
            get
            {
                return _userSlave;
            }
            set
            {
                SetProperty(ref _userSlave, value);
            }
        }

        private List<EP24C_Cars> _staticUserCars;
        public List<EP24C_Cars> StaticUserCars
        {
            get { return _staticUserCars; }
            set
            {
                SetProperty(ref _staticUserCars, value);
            }
        }
        /// <summary>
        /// As an ObservableCollection, UserCars also notifies bound lists when items are added or
        /// removed in place, unlike StaticUserCars.
        /// </summary>
        private ObservableCollection<EP24C_Cars> _userCars;
        public ObservableCollection<EP24C_Cars> UserCars
        {
            get { return _userCars; }
            set
            {
                SetProperty(ref _userCars, value);
            }
        }

        private List<UserSlaveAPI> _staticUserSlaves;
        public List<UserSlaveAPI> StaticUserSlaves
        {
            get { return _staticUserSlaves; }
            set
            {
                SetProperty(ref _staticUserSlaves, value);
            }
        }
        private ObservableCollection<UserSlaveAPI> _userSlaves;
        public ObservableCollection<UserSlaveAPI> UserSlaves
        {
            get { return _userSlaves; }
            set
            {
                SetProperty(ref _userSlaves, value);
            }
        }

        private List<CreditCard> _staticUserCreditCards;
        public List<CreditCard> StaticUserCreditCards
        {
            get { return _staticUserCreditCards; }
            set
            {
                SetProperty(ref _staticUserCreditCards, value);
            }
        }
        /// <summary>
        /// UserCreditCards is a List&lt;T&gt;, so adding or removing cards in place does not
        /// refresh bindings. A new list must be assigned to raise PropertyChanged.
        /// </summary>
        private List<CreditCard> _userCreditCards;
        public List<CreditCard> UserCreditCards
        {
            get { return _userCreditCards; }
            set
            {
                SetProperty(ref _userCreditCards, value);
            }
        }
    }
}
