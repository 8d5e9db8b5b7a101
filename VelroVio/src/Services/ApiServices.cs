/*
 * Wraps a remote REST service with one async method per endpoint, turning each call into a URL or
 * JSON body and deserializing the JSON reply with Json.NET into the app's model types. Every
 * method except the two payment checkouts and UpdateCarDisability takes the service base address
 * as ApiUrl and appends a relative path to it with no separator. Simple GET, PUT and DELETE calls
 * go through the shared client field. Most POST calls, and the disability endpoints, build their
 * own HttpClient for that one request. Failures are handled per method: some return null, 0 or a
 * fixed default, some rethrow, and some let errors other than TimeoutException reach the caller.
 */
using VelroVio.Models;
using VelroVio.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static System.Net.WebRequestMethods;

namespace VelroVio.Services
{
    /// <summary>
    /// Holds no state besides the shared client, so the only thing that ties one call to the next
    /// is that client's settings.
    /// </summary>
    public class ApiServices
    {
        /// <summary>
        /// Shared by every method that calls GetStringAsync, GetAsync, PutAsync or DeleteAsync on
        /// it; it is public, so header or timeout changes made elsewhere apply to all of those
        /// calls.
        /// </summary>
        public HttpClient client = new HttpClient();


        /// <summary>
        /// Fetches the parking list as JSON; a network error, a non-success status (GetStringAsync
        /// throws on it) or unparsable JSON all end in the catch below.
        /// </summary>
        public async Task<List<ParkingMapExtendedAPI>> GetParkingsMap(string ApiUrl)
        {
            try
            {
                string url = ApiUrl + "app/EP24C/Parkings";
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<List<ParkingMapExtendedAPI>>(_ret);
            }
            catch (Exception)
            {
                // Null means failure here, so callers must tell it apart from an empty list, which
                // the server can return as "[]".
                return null;
            }
        }


        /// <summary>
        /// Loads one subscription by id through a GET query string; any failure, including a
        /// non-success status, yields null.
        /// </summary>
        internal async Task<SubscriptionModel> GetSubscriptionById(string ApiUrl, long idSubscription)
        {
            try
            {
                string url = ApiUrl + "Subscription/EditSubscription?IdSubscription=" + idSubscription;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<SubscriptionModel>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks reachability by reading the "Start" endpoint and treating the call as healthy
        /// only if the body contains the text START, case-sensitive.
        /// </summary>
        internal async Task<bool> CheckConnection(string ApiUrl)
        {
            bool isOk = false;
            try
            {
                string url = ApiUrl + "Start";
                var _ret = await client.GetStringAsync(url);
                // The null-conditional guard plus the explicit "== true" keeps a null or
                // non-matching body at false instead of throwing.
                if (_ret?.ToString().Contains("START") == true) isOk = true;
            }
            catch (Exception ex)
            {

            }
            return isOk;
        }


        /// <summary>
        /// Asks the server how many plates one subscription may hold at the given parking; the body
        /// must be a bare JSON integer within short range.
        /// </summary>
        internal async Task<short> GetMaxPlateSubscription(string ApiUrl, int idParking)
        {
            try
            {
                string url = ApiUrl + "Subscription/MaxPlateSubscription?idParking=" + idParking;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<short>(_ret);
            }
            catch (Exception ex)
            {
                // Any failure, including a value too large for short, falls back to a limit of 3
                // rather than reporting an error to the caller.
                return 3;
            }
        }


        /// <summary>
        /// Returns the subscription types, or null if the request or deserialization fails.
        /// </summary>
        internal async Task<List<SubscriptionTypesModel>> GetSubscriptionTypes(string ApiUrl)
        {
            try
            {
                string url = ApiUrl + "Subscription/SubscriptionTypes";
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<List<SubscriptionTypesModel>>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// POSTs the search model as JSON and returns the matching documents; a non-200 status
        /// returns null, while only TimeoutException is caught, so other exceptions such as
        /// HttpRequestException reach the caller.
        /// </summary>
        internal async Task<List<SearchDocumentViewModel>> GetDocuments(string ApiUrl, SearchDocumentModel model)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            List<SearchDocumentViewModel> response = null;
            try
            {
                ApiUrl += "Document/SearchDocuments";
                var httpClientHandler = new HttpClientHandler();

                // This local client shadows the shared field, so the shared client's settings do
                // not apply to this request.
                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(model);
                // The URL passed here is absolute, so the BaseAddress set just above has no effect
                // on where the request goes.
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                // Only exactly 200 counts as success; for example, 201 or 204 falls through to the
                // null result.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<List<SearchDocumentViewModel>>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }



        /// <summary>
        /// Lists the parkings where the user holds subscriptions; response starts null, so every
        /// failure returns null.
        /// </summary>
        internal async Task<List<ParkingsModel>> GetSubscriptionParkings(string ApiUrl, int idUser)
        {

            List<ParkingsModel> response = null;
            try
            {
                string url = ApiUrl + "Subscription/SubscriptionParkings?IdUser=" + idUser;

                var _ret = await client.GetStringAsync(url);

                response = JsonConvert.DeserializeObject<List<ParkingsModel>>(_ret);
                return response;

            }
            catch (Exception ex)
            {
                return response;
            }
        }


        /// <summary>
        /// POSTs print options and expects the reply to be a JSON string literal, which is
        /// unwrapped to the plain string; non-200 yields null.
        /// </summary>
        internal async Task<string> ShowDocument(string ApiUrl, PrintDocumentModel model)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";
            string response = null;
            try
            {
                ApiUrl += "print/Print";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(model);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    // The body must be a quoted JSON string such as "\"abc\""; an unquoted body
                    // makes Json.NET throw, and only TimeoutException is caught here.
                    response = JsonConvert.DeserializeObject<string>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Creates a subscription by POSTing the model as JSON; returns the server's APIResponse on
        /// 200 and null on any other status.
        /// </summary>
        internal async Task<APIResponse> AddSubscription(string ApiUrl, SubscriptionCreateModel subscriptionModel)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "Subscription/Create";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(subscriptionModel);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Attaches cars to a subscription: the ids travel in the query string and the cars go as a
        /// JSON array in the body.
        /// </summary>
        internal async Task<APICarResponse> AddCarToSubscription(string ApiUrl, List<EP24C_Cars> cars, long idSubscription, int idParking)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APICarResponse response = null;
            try
            {
                // With idSubscription 42 and idParking 7 the path becomes
                // "Subscription/AddCar?idSubscription=42&idParking=7" after the base address.
                ApiUrl = ApiUrl + "Subscription/AddCar?idSubscription=" + idSubscription + "&idParking=" + idParking;
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(cars);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APICarResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Renews a subscription whose id is sent as the whole request body rather than in the URL.
        /// </summary>
        internal async Task<APIResponse> RenewSubscription(string ApiUrl, int idSubscription)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "Subscription/Renew";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                // Serializing a bare int yields a JSON number, so id 42 is sent as the body text
                // 42.
                var val = JsonConvert.SerializeObject(idSubscription);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Reads the total amount due for a subscription as a JSON number.
        /// </summary>
        internal async Task<double> GetPaymentTotalPrice(string ApiUrl, long idSubscription)
        {
            try
            {
                string url = ApiUrl + "Subscription/GetPaymentTotalPrice?idSubscription=" + idSubscription;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<double>(_ret);
            }
            catch (Exception ex)
            {
                // A failure returns 0, the same value as a real zero total, so callers cannot tell
                // the two apart from the result alone.
                return 0;
            }
        }


        /// <summary>
        /// Records a subscription payment via GET, passing id and amount in the query string; any
        /// exception is rethrown to the caller.
        /// </summary>
        internal async Task<APIResponse> SetSubscriptionPayment(string ApiUrl, long idSubscription, double amount)
        {
            try
            {
                // InvariantCulture keeps the decimal point regardless of device language: 12.5
                // becomes "12.5" even where the local format would give "12,5".
                string url = ApiUrl + "Subscription/SetPayment?idSubscription=" + idSubscription + "&Amount=" + amount.ToString(CultureInfo.InvariantCulture);
                // The status code is not checked, so an error body is handed to the deserializer
                // like a normal reply.
                HttpResponseMessage response = await client.GetAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Records a payment for a stop via GET; the path starts with a slash and is appended
        /// directly after ApiUrl.
        /// </summary>
        internal async Task<APIResponse> SetStopPayment(String ApiUrl, long idStop, double amount)
        {
            try
            {
                // The amount uses the current culture and then swaps a comma for a dot, so a local
                // "12,5" is sent as "12.5".
                string url = ApiUrl + "/stop/SetPayment?idStop=" + idStop + "&Amount=" + amount.ToString().Replace(",",".");
                HttpResponseMessage response = await client.GetAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);

            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Looks up the Braintree-side id for a parking; the result is nullable so failure can be
        /// reported as null.
        /// </summary>
        internal async Task<int?> GetParkingIdBraintree(string ApiUrl, int parkingId)
        {
            try
            {
                string url = ApiUrl + "app/GetParkingIdBraintree?parkingId=" + parkingId;
                var _ret = await client.GetStringAsync(url);
                // The body must parse as an int; the value is then widened to int? for the return.
                return JsonConvert.DeserializeObject<int>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Fetches the cars of a user; returns null on any failure.
        /// </summary>
        public async Task<List<EP24C_Cars>> GetUserCars(string ApiUrl, int idMaster)
        {
            try
            {
                string url = ApiUrl + "Car?IdUser=" + idMaster;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<List<EP24C_Cars>>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Gets the price of one subscription type at one parking from two query parameters;
        /// failure returns 0.
        /// </summary>
        internal async Task<double> GetSubscriptionPrice(string ApiUrl, int idParking, int idSubscription)
        {
            try
            {
                string url = ApiUrl + "Subscription/SubscriptionPrice?IdParking=" + idParking + "&IdSubscription=" + idSubscription;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<double>(_ret);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }


        /// <summary>
        /// Lists a user's subscriptions; null on failure, otherwise whatever list the JSON holds.
        /// </summary>
        internal async Task<List<SubscriptionModel>> GetSubscriptions(string ApiUrl, int idUser)
        {
            try
            {
                string url = ApiUrl + "Subscription?IdUser=" + idUser;
                var _ret = await client.GetStringAsync(url);
                var res = JsonConvert.DeserializeObject<List<SubscriptionModel>>(_ret);
                return res;
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// Registers a secondary user linked to an account by POSTing the options as JSON; non-200
        /// yields null.
        /// </summary>
        internal async Task<APIResponse> AddUserSlave(string ApiUrl, SlaveOptions slaveModel)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "api/RegisterSlaveAPI";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(slaveModel);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Deletes a subscription by POSTing its id as the JSON body, like RenewSubscription,
        /// instead of using an HTTP DELETE.
        /// </summary>
        internal async Task<APIResponse> DeleteSubscription(string ApiUrl, int idSubscription)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "Subscription/Delete";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                // The serialized id is already a string, so it is passed straight to
                // StringContent.
                var val = JsonConvert.SerializeObject(idSubscription);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val, Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Lists the secondary users of an account; returns null on failure.
        /// </summary>
        internal async Task<List<UserSlaveAPI>> GetUserSlaves(string ApiUrl, int idUser)
        {
            try
            {
                string url = ApiUrl + "User/Slaves?id=" + idUser;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<List<UserSlaveAPI>>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Registers a user through the synchronous WebRequest API: the body is written to the
        /// request stream, then the whole response is read as text. The method contains no await,
        /// so all of this runs on the calling thread before the task is returned.
        /// </summary>
        public async Task<APIResponse> Register(string ApiUrl, UserOptions user)
        {
            try
            {
                var stringContent = JsonConvert.SerializeObject(user);

                WebRequest request = WebRequest.Create(ApiUrl + "api/RegisterAPI");
                request.ContentType = "application/json";
                request.Method = "POST";

                // ContentLength must match the UTF-8 byte count, not the string length; a name
                // containing "é" counts 1 character but 2 bytes.
                byte[] byteArray = Encoding.UTF8.GetBytes(stringContent);
                request.ContentLength = byteArray.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                // The request stream is closed before GetResponse, which completes the upload.
                dataStream.Close();


                // GetResponse throws WebException for error statuses, so those reach the general
                // catch below and yield null.
                string postresponse = new StreamReader(request.GetResponse().GetResponseStream()).ReadToEnd();
                return JsonConvert.DeserializeObject<APIResponse>(postresponse);
            }
            catch (TimeoutException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Adds one car by POSTing it as JSON to "Car"; returns the APIResponse on 200 and null
        /// otherwise.
        /// </summary>
        internal async Task<APIResponse> AddCar(string ApiUrl, EP24C_Cars carModel)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "Car";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(carModel);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Removes a stored card with an HTTP DELETE whose path ends in the card id; the reply is
        /// deserialized whatever its status, and exceptions are rethrown.
        /// </summary>
        internal async Task<APIResponse> DeleteCreditCard(string ApiUrl, string idCreditCard)
        {
            try
            {
                string url = ApiUrl + "BraintreeCreditCard/" + idCreditCard;
                // The card id is a string appended without escaping, so it goes into the path
                // exactly as given.
                HttpResponseMessage response = await client.DeleteAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Saves a card by POSTing its data as JSON; a non-200 status returns null.
        /// </summary>
        internal async Task<APIResponse> AddCreditCard(string ApiUrl, CreditCardAPI creditCardModel)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "BraintreeCreditCard";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                var val = JsonConvert.SerializeObject(creditCardModel);
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Deletes a car by id with HTTP DELETE; the body is parsed regardless of status, and
        /// errors propagate.
        /// </summary>
        internal async Task<APIResponse> DeleteCar(string ApiUrl, int idCar)
        {
            try
            {
                string url = ApiUrl + "Car/" + idCar;
                HttpResponseMessage response = await client.DeleteAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Deletes a secondary user; the id goes in the query string of a DELETE request, and
        /// errors propagate.
        /// </summary>
        internal async Task<APIResponse> DeleteUserSlave(string ApiUrl, int idUserSlave)
        {
            try
            {
                string url = ApiUrl + "User/DeleteSlave?id=" + idUserSlave;
                HttpResponseMessage response = await client.DeleteAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Lists the cards stored for an account; null on any failure.
        /// </summary>
        public async Task<List<CreditCard>> GetCreditCards(string ApiUrl, int idMaster)
        {
            try
            {
                string url = ApiUrl + "BraintreeCreditCard?IdUser=" + idMaster;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<List<CreditCard>>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Updates the account owner with a PUT of the whole object as JSON; the reply is parsed
        /// without a status check and any exception returns null.
        /// </summary>
        public async Task<APIResponse> PutUser(string ApiUrl, UserMaster user)
        {
            string MediaType = "application/json";
            try
            {
                string url = ApiUrl + "User";
                var val = JsonConvert.SerializeObject(user);
                HttpResponseMessage response = await client.PutAsync(url, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Updates a secondary user with a PUT to "User/PutSlave"; errors of any kind return null.
        /// </summary>
        public async Task<APIResponse> PutUserSlave(string ApiUrl, UserSlaveAPI user)
        {
            string MediaType = "application/json";
            try
            {
                string url = ApiUrl + "User/PutSlave";
                var val = JsonConvert.SerializeObject(user);
                HttpResponseMessage response = await client.PutAsync(url, new StringContent(val.ToString(), Encoding.UTF8, MediaType));
                var _ret = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<APIResponse>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Logs in by POSTing the user options as JSON; 200 gives the server's APIResponse, any
        /// other status gives null, and only timeouts are caught.
        /// </summary>
        public async Task<APIResponse> Login(string ApiUrl, UserOptions user)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";
            string MediaType = "application/json";

            APIResponse response = null;
            try
            {
                ApiUrl += "api/LoginAPI";
                var val = JsonConvert.SerializeObject(user);
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                // Request content is built from the serialized user with an explicit UTF-8 JSON
                // media type, which the endpoint receives as its body.
                httpResponse = await client.PostAsync(ApiUrl, new StringContent(val, Encoding.UTF8, MediaType));
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Fetches a user by id from "User/{id}" and maps it to UserSlaveAPI; null on failure.
        /// </summary>
        public async Task<UserSlaveAPI> GetUser(string ApiUrl, int id)
        {
            try
            {
                string url = ApiUrl + "User/" + id;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<UserSlaveAPI>(_ret);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Fetches the account owner by id; null on failure.
        /// </summary>
        public async Task<UserMaster> GetUserMaster(string ApiUrl, int id)
        {
            try
            {
                string url = ApiUrl + "User/Master?id=" + id;
                var _ret = await client.GetStringAsync(url);
                return JsonConvert.DeserializeObject<UserMaster>(_ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Starts password recovery by POSTing to an endpoint that takes the email in the query
        /// string and has no body.
        /// </summary>
        public async Task<APIResponse> ForgotPassword(string ApiUrl, string email)
        {
            HttpResponseMessage httpResponse = null;
            string strJsonList = "";

            APIResponse response = null;
            try
            {
                // EscapeDataString keeps reserved characters from breaking the query, e.g. "+"
                // becomes "%2B"; a null email is sent as an empty value.
                ApiUrl = ApiUrl + "api/ForgotPasswordAPI?email=" + Uri.EscapeDataString(email ?? "");
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(ApiUrl);
                // Null content sends a POST with an empty body.
                httpResponse = await client.PostAsync(ApiUrl, null);
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    strJsonList = await httpResponse.Content.ReadAsStringAsync();
                    response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);

                    return response;
                }
                else
                {
                    return response;
                }
            }
            catch (TimeoutException)
            {
                return response;
            }
        }


        /// <summary>
        /// Gets the list of car makes with fixed query flags; the status is not checked, so an
        /// error body that is not a JSON list ends in the catch and yields null.
        /// </summary>
        internal async Task<List<CarMake>> GetCarMakes(string ApiUrl)
        {
            try
            {
                string url = ApiUrl + "EP24C/GetCarMakes?escludiSenzaModello=true&escludiSenzaMisure=false";
                HttpResponseMessage response = await client.GetAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                var _list = JsonConvert.DeserializeObject<List<CarMake>>(_ret);
                return _list;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Gets the models of one make, passing its id and a fixed flag; null on failure.
        /// </summary>
        internal async Task<List<CarsDetailModel>> GetCarModels(string ApiUrl, long idCarMake)
        {
            try
            {
                string url = ApiUrl + "EP24C/GetCarModels?soloModelli=true&idCarMake=" + idCarMake;
                HttpResponseMessage response = await client.GetAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                var _list = JsonConvert.DeserializeObject<List<CarsDetailModel>>(_ret);
                return _list;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Looks up the stop to be paid for a plate; the plate is appended as-is and any failure
        /// returns null.
        /// </summary>
        internal async Task<StopPhotoModel> GetStop(string ApiUrl, string plate)
        {
            try
            {
                string url = ApiUrl + "/stop/GetStopPayment?Plate=" + plate;
                HttpResponseMessage response = await client.GetAsync(url);
                var _ret = await response.Content.ReadAsStringAsync();
                var retModel = JsonConvert.DeserializeObject<StopPhotoModel>(_ret);
                return retModel;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Sends extra user details through the same synchronous WebRequest steps as Register, with
        /// the same null result on any exception.
        /// </summary>
        internal async Task<APIResponse> AddUserInformation(string ApiUrl, UserInformation model)
        {
            try
            {
                var stringContent = JsonConvert.SerializeObject(model);

                WebRequest request = WebRequest.Create(ApiUrl + "User/AddUserInformations");
                request.ContentType = "application/json";
                request.Method = "POST";

                byte[] byteArray = Encoding.UTF8.GetBytes(stringContent);
                request.ContentLength = byteArray.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();


                string postresponse = new StreamReader(request.GetResponse().GetResponseStream()).ReadToEnd();
                return JsonConvert.DeserializeObject<APIResponse>(postresponse);
            }
            catch (TimeoutException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Charges a subscription through the payment service at App.braintreeUrl, sending the
        /// nonce options as JSON and booking data in a query field. Exceptions are not caught, and
        /// a non-200 status returns an empty APIResponse rather than null.
        /// </summary>
        internal async Task<APIResponse> BraintreeCheckout(PaymentWithNonceOptions paymentWithNonceOptions, SubscriptionViewModel model)
        {
            APIResponse apiResult = new APIResponse();
            // Fields are joined by ";" with a trailing ";": parking id, subscription id, start,
            // end, amount. With ids 7 and 42, no dates and amount 25.5 it reads "7;42;;;25.5;",
            // since a null date leaves its slot empty.
            string customField = model.IdParkingBraintree + ";" + model.Subscription.Id + ";" + model.Subscription.FromDate?.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + ";" + model.Subscription.ToDate?.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + ";" + model.Subscription.Amount.ToString(CultureInfo.InvariantCulture) + ";";
            // The custom field is appended to the query string without URL-escaping.
            var paymentUrl = App.braintreeUrl + "/Transactions/Nonce?bookingCustomField=" + customField;
            using (var client = new HttpClient())
            {
                var httpContent = new StringContent(JsonConvert.SerializeObject(paymentWithNonceOptions), Encoding.UTF8, "application/json");
                var request = await client.PostAsync(new Uri(paymentUrl), httpContent);
                // Only exactly 200 replaces the default object with the server's reply.
                if (request.StatusCode == HttpStatusCode.OK)
                {
                    string apiResponse = await request.Content.ReadAsStringAsync();
                    apiResult = JsonConvert.DeserializeObject<APIResponse>(apiResponse);
                }
                // Returned from inside the using block, so the temporary client is disposed after
                // the response has been read.
                return apiResult;
            }
        }


        /// <summary>
        /// Charges a stop the same way as BraintreeCheckout; the end time is the device's local
        /// clock at the moment of the call.
        /// </summary>
        internal async Task<APIResponse> BraintreeCheckoutStop(PaymentWithNonceOptions paymentWithNonceOptions, StopViewModel model)
        {
            APIResponse apiResult = new APIResponse();
            // FromDate is not nullable here, and TotalPrice is formatted with InvariantCulture so
            // the amount always uses a dot.
            string customField = model.IdParkingBraintree + ";" + model.Stop.Id + ";" + model.Stop.FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + ";" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + ";" + model.Stop.TotalPrice.ToString(CultureInfo.InvariantCulture) + ";";
            var paymentUrl = App.braintreeUrl + "/Transactions/Nonce?bookingCustomField=" + customField;
            using (var httpClient = new HttpClient())
            {
                var httpContent = new StringContent(JsonConvert.SerializeObject(paymentWithNonceOptions), Encoding.UTF8, "application/json");
                var request = await httpClient.PostAsync(new Uri(paymentUrl), httpContent);
                if (request.StatusCode == HttpStatusCode.OK)
                {
                    string apiResponse = await request.Content.ReadAsStringAsync();
                    apiResult = JsonConvert.DeserializeObject<APIResponse>(apiResponse);
                }
                return apiResult;
            }
        }


        /// <summary>
        /// Reads a user's disability records with a dedicated client whose timeout is raised to
        /// five minutes; returns null on any failure.
        /// </summary>
        internal async Task<List<UserDisabilityDetailModel>> GetUserDisability(string ApiUrl, int idMaster)
        {
            try
            {
                string url = ApiUrl + "User/GetUserDisability?IdUser=" + idMaster;
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    // The timeout must be set before the first request; HttpClient rejects changes
                    // after it has started sending.
                    httpClient.Timeout = TimeSpan.FromMinutes(5);
                    return JsonConvert.DeserializeObject<List<UserDisabilityDetailModel>>(await httpClient.GetStringAsync(url));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// POSTs a disability record as JSON and returns the parsed reply, or null after any
        /// exception.
        /// </summary>
        internal async Task<APIResponse> SaveUserDisability(string ApiUrl, APIUserDisability AttachModel)
        {
            APIResponse response = null;
            try
            {
                string url = ApiUrl + "User/SaveUserDisability";
                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                client.BaseAddress = new Uri(url);

                var content = JsonConvert.SerializeObject(AttachModel);
                var httpResponse = await client.PostAsync(url, new StringContent(content, Encoding.UTF8, "application/json"));

                // Turns any non-2xx status into an exception, which the empty catch swallows,
                // leaving the result null.
                httpResponse.EnsureSuccessStatusCode();

                string strJsonList = await httpResponse.Content.ReadAsStringAsync();
                response = JsonConvert.DeserializeObject<APIResponse>(strJsonList);
            }
            catch (Exception)
            {
            }

            // Reached on both paths, so null means failure and anything else is the server's
            // reply.
            return response;
        }


        /// <summary>
        /// Deletes a disability record through a GET with the id in the query string, using a
        /// five-minute timeout; null on failure.
        /// </summary>
        internal async Task<APIResponse> DeleteUserDisability(string ApiUrl, long id)
        {
            try
            {
                string url = ApiUrl + "User/DeleteUserDisability?id=" + id;
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    httpClient.Timeout = TimeSpan.FromMinutes(5);
                    return JsonConvert.DeserializeObject<APIResponse>(await httpClient.GetStringAsync(url));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Links cars to a disability record by POSTing them as a JSON array; the base address
        /// comes from App.apiUrl rather than a parameter.
        /// </summary>
        internal async Task<APICarResponse> UpdateCarDisability(long idUserDisability, List<EP24C_Cars> Cars)
        {
            try
            {
                // With idUserDisability 5 the path is "User/AddCarDisability?idUserDisability=5"
                // after the base address.
                var postUrl = App.apiUrl + "User/AddCarDisability?idUserDisability=" + idUserDisability;
                var content = JsonConvert.SerializeObject(Cars);

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    httpClient.Timeout = TimeSpan.FromMinutes(5);
                    var request = await httpClient.PostAsync(postUrl, new StringContent(content, Encoding.UTF8, "application/json"));

                    // A non-2xx status throws here and ends in the catch, which returns null.
                    request.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<APICarResponse>(await request.Content.ReadAsStringAsync());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
