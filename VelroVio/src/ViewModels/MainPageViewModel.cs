/*
 * Holds the map state for the main page: the user id, the parkings and points of interest, and the
 * previously selected parking. Parkings and points of interest are each kept in two properties, a
 * static list and a working list. All properties notify through SetProperty when reassigned.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VelroVio.Models;
using VelroVio.Helpers;

namespace VelroVio.ViewModels
{
    public class MainPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Because IdUser is nullable, "no user" can be told apart from any real id, including 0.
        /// Setting null over null counts as equal and raises nothing.
        /// </summary>
        private int? _idUser;
        public int? IdUser
        {
            get
            {
                return _idUser;
            }
            set
            {
                SetProperty(ref _idUser, value);
            }
        }

        /// <summary>
        /// The static and working parking collections are separate properties. If both are assigned
        /// the same instance, edits made through one show up in the other.
        /// </summary>
        private ObservableCollection<ParkingMapExtendedAPI> _parkingsStaticList;
        public ObservableCollection<ParkingMapExtendedAPI> ParkingsStaticList
        {
            get
            {
                return _parkingsStaticList;
            }
            set
            {
                SetProperty(ref _parkingsStaticList, value);
            }
        }

        private ObservableCollection<ParkingMapExtendedAPI> _parkingsList;
        public ObservableCollection<ParkingMapExtendedAPI> ParkingsList
        {
            get
            {
                return _parkingsList;
            }
            set
            {
                SetProperty(ref _parkingsList, value);
            }
        }

        private List<string> _poiStaticList;
        public List<string> PoiStaticList
        {
            get
            {
                return _poiStaticList;
            }
            set
            {
                SetProperty(ref _poiStaticList, value);
            }
        }

        private List<string> _poiList;
        public List<string> PoiList
        {
            get
            {
                return _poiList;
            }
            set
            {
                SetProperty(ref _poiList, value);
            }
        }

        private ParkingMapExtendedAPI _oldParkingSelected;
        public ParkingMapExtendedAPI OldParkingSelected
        {
            get
            {
                return _oldParkingSelected;
            }
            set
            {
                SetProperty(ref _oldParkingSelected, value);
            }
        }
    }
}
