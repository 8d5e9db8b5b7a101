/*
 * Holds the values a stop page binds to: a stop photo model, a nullable parking id, the credit
 * cards, card info, the user and a pay command. Every setter stores its value through the
 * inherited SetProperty. The class computes nothing, so every value, the command included, comes
 * from whoever assigns it.
 */
using System.Collections.Generic;
using System.Windows.Input;

using VelroVio.Models;
using VelroVio.Services;
using VelroVio.Views;

using Xamarin.Forms;

namespace VelroVio.ViewModels
{
    public class StopViewModel : BaseViewModel
    {
        // Fields
        StopPhotoModel _stop;
        /// <summary>
        /// Nullable, so it starts as null and stays null until a caller assigns a parking id.
        /// </summary>
        int? _idParkingBraintree;
        List<CreditCard> _creditCards;
        CardInfo _cardInfo;
        ICommand _payCommand;
        UserSlaveAPI _user;

        // Properties
        public StopPhotoModel Stop
        {
            get { return _stop; }
            set { SetProperty(ref _stop, value); }
        }

        public int? IdParkingBraintree
        {
            get { return _idParkingBraintree; }
            set { SetProperty(ref _idParkingBraintree, value); }
        }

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

        public ICommand PayCommand
        {
            get { return _payCommand; }
            set { SetProperty(ref _payCommand, value); }
        }

        public UserSlaveAPI User
        {
            get { return _user; }
            set { SetProperty(ref _user, value); }
        }
    }
}
