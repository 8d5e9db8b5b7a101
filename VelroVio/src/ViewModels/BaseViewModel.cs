/*
 * Gives view models a shared change-notification base. SetProperty compares the new value with the
 * backing field using the type's default equality comparer, and only on a difference stores it and
 * then raises PropertyChanged through OnPropertyChanged.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Net.Http;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using VelroVio.Helpers;
using Plugin.Settings;
using VelroVio.Models;
using VelroVio.Services;
using Xamarin.Essentials;
using ZXing.Net.Mobile.Forms;
using Newtonsoft.Json;

namespace VelroVio.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName]string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            // The callback runs before the event, so handlers reacting to the notification already
            // see anything it updated.
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the handler to a local keeps an unsubscribe between the null check and the
            // call from causing a null dereference.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
