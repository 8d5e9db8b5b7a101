/*
 * Holds the state for searching a user's documents: the user, the search criteria, the document
 * types and the result collection, each notifying bindings through SetProperty when reassigned.
 * DocumentTypeClass pairs a numeric document type with its description for the type list.
 */
using VelroVio.Models;
using VelroVio.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using VelroVio.Views;

namespace VelroVio.ViewModels
{
    public class DocumentViewModel : BaseViewModel
    {
        private UserSlaveAPI _user;
        public UserSlaveAPI User
        {
            get { return _user; }
            set
            {
                SetProperty(ref _user, value);
            }
        }
        private SearchDocumentModel _searchModel;
        public SearchDocumentModel SearchModel
        {
            get { return _searchModel; }
            set
            {
                SetProperty(ref _searchModel, value);
            }
        }
        /// <summary>
        /// These backing fields are public, so writing to them directly bypasses SetProperty and
        /// bound views receive no notification.
        /// </summary>
        public List<DocumentTypeClass> _documentTypes;
        public List<DocumentTypeClass> DocumentTypes
        {
            get { return _documentTypes; }
            set
            {
                SetProperty(ref _documentTypes, value);
            }
        }
        public ObservableCollection<SearchDocumentViewModel> _documents;
        public ObservableCollection<SearchDocumentViewModel> Documents
        {
            get { return _documents; }
            set
            {
                SetProperty(ref _documents, value);
            }
        }
    }
    public class DocumentTypeClass
    {
        public int TypeDoc { get; set; }
        public string Description { get; set; }
    }
}
