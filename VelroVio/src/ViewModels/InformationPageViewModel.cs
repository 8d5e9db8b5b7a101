/*
 * Holds the state for a user's information page: the user id, a car, a credit card, and the make
 * and model lists with their current selections. Each setter goes through SetProperty, so
 * assigning an equal value, or the same reference for reference types, raises no PropertyChanged.
 */
using VelroVio.Services;
using System.Collections.Generic;
using Xamarin.Forms;
using VelroVio.Views;
using System.Net.Http;
using Newtonsoft.Json;
using System.Security.Cryptography;
using ZXing;
using ZXing.Net.Mobile.Forms;
using ZXing.Common;
using VelroVio.Models;
using VelroVio.Helpers;

namespace VelroVio.ViewModels
{
    public class InformationPageViewModel : BaseViewModel
    {
        /// <summary>
        /// IdUser is a plain int, so it reads as 0 until it is set.
        /// </summary>
        private int _idUser;
        public int IdUser
        {
            get { return _idUser; }
            set
            {
                SetProperty(ref _idUser, value);
            }
        }

        private EP24C_Cars _car;
        public EP24C_Cars Car
        {
            get { return _car; }
            set
            {
                SetProperty(ref _car, value);
            }
        }

        private CreditCardAPI _creditCard;
        public CreditCardAPI CreditCard
        {
            get { return _creditCard; }
            set
            {
                SetProperty(ref _creditCard, value);
            }
        }

        private List<CarMake> _carMake;
        public List<CarMake> CarMake
        {
            get { return _carMake; }
            set
            {
                SetProperty(ref _carMake, value);
            }
        }
        /// <summary>
        /// The selected make and the model list are independent properties. Setting CarMakeSelected
        /// here neither reloads CarModel nor clears CarModelSelected.
        /// </summary>
        private CarMake _carMakeSelected;
        public CarMake CarMakeSelected
        {
            get { return _carMakeSelected; }
            set
            {
                SetProperty(ref _carMakeSelected, value);
            }
        }

        private List<CarsDetailModel> _carModel;
        public List<CarsDetailModel> CarModel
        {
            get { return _carModel; }
            set
            {
                SetProperty(ref _carModel, value);
            }
        }
        private CarsDetailModel _carModelSelected;
        public CarsDetailModel CarModelSelected
        {
            get { return _carModelSelected; }
            set
            {
                SetProperty(ref _carModelSelected, value);
            }
        }
    }
}
