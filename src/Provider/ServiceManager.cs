/*
 * Wraps the app's JSON-over-HTTP API. Every call method gets a fresh client from GetClient,
 * serializes a request (often a TextValueModel with endpoint-specific slots) and POSTs it to
 * serviceApiUrl plus an action name. It then unwraps the MobileResult envelope, whose Data is
 * turned back into JSON text and parsed into the target type. Several calls read static state that
 * must already be set: App.girisYapan, App.OneSignalPlayerId and UyeProfilViewModel.secilenUye.
 * Exceptions are caught inside each method and become toasts, false, null, "0" or empty results
 * rather than propagating. Login and registration also save credentials in CustomSettings and set
 * App.girisYapan.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BelsaNor.Models;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using BelsaNor.Views;
using BelsaNor.Interface;
using BelsaNor.Helper;
using Plugin.Connectivity;
using BelsaNor.ViewModels;
using Plugin.Media.Abstractions;

namespace BelsaNor.Provider
{
    public class ServiceManager
    {
        /// <summary>
        /// Action names are appended directly, so this base must end with a slash.
        /// </summary>
        public static string serviceApiUrl = "https://orguapi.example/api/";

        /// <summary>
        /// Creates a new HttpClient each time and adds an Accept header for JSON. The returned task
        /// is already complete when it comes back.
        /// </summary>
        public static async Task<HttpClient> GetClient()
        {
            HttpClient client = new HttpClient();
            // ServicePointManager.SecurityProtocol is process-wide, so this line changes the
            // allowed TLS versions for every later connection, not just this client.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            return client;
        }

        /// <summary>
        /// Fetches the home feed for the logged-in user. If App.girisYapan is null, reading its id
        /// throws inside the try block, so the user sees the toast and gets an empty list.
        /// </summary>
        public static async Task<List<ShareItemModel>> GetHome()
        {
            try
            {
                HttpClient client = await GetClient();

                var model = new TextValueModel() { Text = App.girisYapan.id };

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "GetHome", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);
                // Newtonsoft reads the untyped Data as a JSON token, and ToString gives its JSON
                // text back for a second, typed parse. A null Data throws here and falls to the
                // catch.
                return JsonConvert.DeserializeObject<List<ShareItemModel>>(mResult.Data.ToString());
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("Veriler Yüklenemedi!");
            }
            // Callers get an empty list rather than null on any failure.
            return new List<ShareItemModel>();
        }
        /// <summary>
        /// Loads one member's profile. Unlike the list calls, it returns null on failure, so
        /// callers must check for null.
        /// </summary>
        internal static async Task<UyeProfilModel> UyeProfilGetir(int uye_id)
        {
            try
            {
                HttpClient client = await GetClient();

                // The int id goes into the Text slot and is serialized as a JSON number.
                var model = new TextValueModel() { Text = uye_id };

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "UyeProfili", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);
                return JsonConvert.DeserializeObject<UyeProfilModel>(mResult.Data.ToString());
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("Veriler Yüklenemedi!");
            }
            return null;
        }
        public static async Task<List<ShareItemModel>> Kesfet()
        {
            try
            {
                HttpClient client = await GetClient();

                // Works without a login: "-1" is sent in place of a user id when App.girisYapan is
                // null.
                var model = new TextValueModel() { Text = App.girisYapan != null ? App.girisYapan.id : "-1" };

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "Kesfet", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);
                return JsonConvert.DeserializeObject<List<ShareItemModel>>(mResult.Data.ToString());
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("Veriler Yüklenemedi!");
            }
            return new List<ShareItemModel>();
        }
        /// <summary>
        /// Toggles following the profile currently open in UyeProfilViewModel.secilenUye. Text
        /// carries the flag, Value the current user's id and Extra the target user's id. It returns
        /// the server's Result, or false after any error.
        /// </summary>
        internal static async Task<bool> TakipDurumDegistir(bool takipCikar)
        {
            try
            {
                HttpClient client = await GetClient();

                // A null secilenUye or girisYapan throws here and ends in the failure toast and
                // false.
                var model = new TextValueModel() { Text = takipCikar, Value = App.girisYapan.id, Extra = UyeProfilViewModel.secilenUye.UserId };

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "TakipDegistir", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);

                return mResult.Result;
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("İşlem Yapılamadı! Tekrar Deneyiniz");
            }
            return false;
        }
        /// <summary>
        /// Registers a user. On success it saves eposta, sifre and tur in CustomSettings and makes
        /// the returned user the logged-in user. On refusal or an exception it returns a new
        /// UserModel with Basarili false and a message.
        /// </summary>
        public static async Task<UserModel> KayitOl(KayitOlModel model)
        {
            UserModel oReturn = new UserModel();
            try
            {
                HttpClient client = await GetClient();

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "KayitOl", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);
                
                if (mResult.Result)
                {
                    // The returned model is the deserialized server user, so the caller receives
                    // the full profile.
                    UserModel oModel = JsonConvert.DeserializeObject<UserModel>(mResult.Data.ToString());

                    // The registration's tur becomes the saved Platform, whereas GirisYap always
                    // saves "m".
                    CustomSettings.UserName = model.eposta;
                    CustomSettings.Password = model.sifre;
                    CustomSettings.Platform = model.tur;

                    // Basarili is not part of the server payload parse, so it is set here before
                    // the model is returned.
                    oModel.Basarili = true;
                    App.girisYapan = oModel;
                    return oModel;
                }
                else
                {
                    oReturn.Basarili = false;
                    oReturn.Mesaj = mResult.Message;
                }
            }
            catch (Exception) {
                oReturn.Basarili = false;
                oReturn.Mesaj = "Giriş Yapılamadı.";
            }
            return oReturn;
        }
        /// <summary>
        /// async void, so callers cannot await it or see any failure. Errors, including transport
        /// errors, are dropped silently.
        /// </summary>
        public static async void OturumuKapat(string userName)
        {
            try
            {
                HttpClient client = await GetClient();

                // Sends the user name together with this device's player id.
                var oModel = new TextValueModel() { Text = userName, Value = App.OneSignalPlayerId };

                string json = JsonConvert.SerializeObject(oModel);

                await client.PostAsync(serviceApiUrl + "OturumuKapat", new StringContent(json, Encoding.UTF8, "application/json"));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Deletes one share. When the server refuses, its Message is toasted. The return value is
        /// the server's Result, or false after an exception.
        /// </summary>
        public static async Task<bool> PaylasimSil(int userId, int shareId)
        {
            try
            {
                HttpClient client = await GetClient();

                var oModel = new TextValueModel() { Text = userId, Value = shareId, Extra = App.OneSignalPlayerId };

                string json = JsonConvert.SerializeObject(oModel);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "PaylasimSil", new StringContent(json, Encoding.UTF8, "application/json"));

                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);

                if (!mResult.Result)
                {
                    DependencyService.Get<IToastMessage>().ShowMessageShort(mResult.Message);
                }
                return mResult.Result;
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("Tekrar Deneyiniz!");
            }
            return false;
        }
        /// <summary>
        /// async void, fire-and-forget. The response body is never read, and PostAsync does not
        /// throw on an error status code, so only exceptions such as transport failures produce the
        /// toast.
        /// </summary>
        public static async void MailGonder(string mesaj)
        {
            try
            {
                HttpClient client = await GetClient();

                var oModel = new TextValueModel() { Text = mesaj, Value = App.OneSignalPlayerId };

                string json = JsonConvert.SerializeObject(oModel);

                await client.PostAsync(serviceApiUrl + "MailGonder", new StringContent(json, Encoding.UTF8, "application/json"));                
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("Tekrar Deneyiniz!");
            }
        }
        /// <summary>
        /// Two-phase post creation. Each image string is uploaded on its own to PostResimYukle, and
        /// each reply's Data is collected as an image name. One GonderiKaydet request then sends
        /// those names with the text. For example, three images cause three upload calls followed
        /// by one save call carrying three names.
        /// </summary>
        public static async Task<string> Paylas(List<string> resimler, string aciklama)
        {
            try
            {
                string mesaj = "";
                HttpClient client = await GetClient();
               
                var resimNames = new List<string>();
                MobileResult mResult;
                for (int i = 0; i < resimler.Count; i++)
                {                    
                    // Only the Value slot is used. The caller passes base64 image data here.
                    var resimModel = new TextValueModel() { Value = resimler[i]};

                    string resimjson = JsonConvert.SerializeObject(resimModel);

                    HttpResponseMessage resimresponse = await client.PostAsync(serviceApiUrl + "PostResimYukle", new StringContent(resimjson, Encoding.UTF8, "application/json"));
                    string resimresultStatus = await resimresponse.Content.ReadAsStringAsync();
                    
                    mResult = JsonConvert.DeserializeObject<MobileResult>(resimresultStatus);
                    if (!mResult.Result)
                    {
                        // The first failed upload ends the method with "0"; the remaining images
                        // are not sent.
                        return "0";
                    }
                    resimNames.Add(mResult.Data.ToString());
                }

                // An empty image list yields "0" without posting anything.
                if(resimNames.Count == 0) { return "0"; }

                mesaj = JsonConvert.SerializeObject(new YeniGonderiModel()
                {
                    resimler = resimNames,
                    id = App.girisYapan.id,
                    Aciklama = aciklama,
                    PlayerID = App.OneSignalPlayerId
                });

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "GonderiKaydet", new StringContent(mesaj, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);
                // The save reply's Result is not checked here. The Data text is returned, and
                // YeniGonderiViewModel treats only "1" as success.
                return mResult.Data.ToString();
            }
            catch (Exception)
            {
                // Any exception yields the same "0" as a refused upload, so callers cannot tell
                // the two cases apart.
                return "0";
            }
        }
        /// <summary>
        /// Sends the whole UserModel to ProfilGuncelle. A refusal toasts the server message and
        /// returns false.
        /// </summary>
        public static async Task<bool> ProfilGuncelle(UserModel model)
        {
            try
            {
                HttpClient client = await GetClient();

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "ProfilGuncelle", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);

                if (!mResult.Result)
                {
                    DependencyService.Get<IToastMessage>().ShowMessageShort(mResult.Message);
                }
                return mResult.Result;
            }
            catch (Exception)
            {
                DependencyService.Get<IToastMessage>().ShowMessageShort("Tekrar Deneyiniz!");
            }
            return false;
        }
        /// <summary>
        /// Logs in. On success it saves the user name and password with Platform "m" and sets
        /// App.girisYapan to the deserialized user.
        /// </summary>
        public static async Task<UserModel> GirisYap(GirisYapModel model)
        {
            UserModel oReturn = new UserModel();
            try
            {
                HttpClient client = await GetClient();

                string json = JsonConvert.SerializeObject(model);

                HttpResponseMessage response = await client.PostAsync(serviceApiUrl + "GirisYap", new StringContent(json, Encoding.UTF8, "application/json"));
                string resultStatus = await response.Content.ReadAsStringAsync();

                MobileResult mResult = JsonConvert.DeserializeObject<MobileResult>(resultStatus);

                if (mResult.Result)
                {
                    UserModel oModel = JsonConvert.DeserializeObject<UserModel>(mResult.Data.ToString());

                    CustomSettings.UserName = model.UserName;
                    CustomSettings.Password = model.Password;
                    CustomSettings.Platform = "m";

                    App.girisYapan = oModel;
                    oReturn.Basarili = true;
                    // The returned object is a fresh UserModel carrying only Basarili = true. The
                    // logged-in user's data is in App.girisYapan, not in this return value.
                    return oReturn;
                }
                else
                {
                    oReturn.Basarili = false;
                    oReturn.Mesaj = mResult.Message;
                }
            }
            catch (Exception)
            {
                // Exceptions produce the same fixed message that KayitOl uses.
                oReturn.Basarili = false;
                oReturn.Mesaj = "Giriş Yapılamadı.";
            }
            return oReturn;
        }
    }
}
