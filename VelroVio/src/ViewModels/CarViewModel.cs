/*
 * Holds the state for choosing a car: the user id, the list of makes with the selected make, and
 * the list of model details with the selected model. Every setter routes through SetProperty, so
 * bindings are only notified when a value actually changes.
 */
using VelroVio.Services;
using System.Collections.Generic;
using Xamarin.Forms;
using VelroVio.Views;
using VelroVio.Helpers;
using Plugin.Settings;
using System.Net.Http;
using Newtonsoft.Json;
using System.Security.Cryptography;
using ZXing;
using ZXing.Net.Mobile.Forms;
using ZXing.Common;
using VelroVio.Models;

namespace VelroVio.ViewModels
{
    public class CarViewModel : BaseViewModel
    {
        private int _idUser;
        public int IdUser { get { return _idUser; }
            set
            {
                SetProperty(ref _idUser, value);
            } 
        }
        private List<CarMake> _carMake;
        /// <summary>
        /// Assigning a new list raises PropertyChanged. Adding or removing items in the existing
        /// List does not, because List&lt;T&gt; itself sends no change notifications.
        /// </summary>
        public List<CarMake> CarMake
        {
            get { return _carMake; }
            set
            {
                SetProperty(ref _carMake, value);
            }
        }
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
