using BelsaNor;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelsaNor.Tests
{
    /// <summary>
    /// Starts the service stand-in on a free loopback port once, and the app on the phone
    /// stand-in for each test, with a settings file of the test's own.
    /// </summary>
    static class Uygulama
    {
        static readonly string servis = ServisiBaslat();
        static int sayac;

        static string ServisiBaslat()
        {
            // A test blocks its pool thread while the phone settles; the service and the app's
            // requests need others at once.
            ThreadPool.SetMinThreads(16, 16);
            var app = OrguApi.Olustur(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            app.Start();
            return app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First() + "/api/";
        }

        /// <summary>A fresh start of the app; ayarlarKalsin is a restart that finds the stored settings.</summary>
        public static Phone Ac(bool ucakModu = false, bool ayarlarKalsin = false)
        {
            if (!ayarlarKalsin)
                Environment.SetEnvironmentVariable("BELSANOR_SETTINGS", Path.Combine(Path.GetTempPath(), "belsanor-" + Guid.NewGuid() + ".txt"));
            App.girisYapan = null;
            return new Phone(servis, ucakModu);
        }

        public static JToken Api(string ad, object govde)
        {
            using var client = new HttpClient();
            var cevap = client.PostAsync(servis + ad, new StringContent(JsonConvert.SerializeObject(govde), System.Text.Encoding.UTF8, "application/json")).Result;
            return JObject.Parse(cevap.Content.ReadAsStringAsync().Result)["Data"];
        }

        /// <summary>Registers a member with password "1"; returns its id and e-mail.</summary>
        public static (string id, string eposta) Uye(string isim)
        {
            var eposta = $"uye{Interlocked.Increment(ref sayac)}-{Guid.NewGuid():N}@ornek.com";
            return ((string)Api("KayitOl", new { eposta, isim, tur = "m", sifre = "1", KullaniciAdi = eposta })["id"], eposta);
        }

        public static void Paylas(string uyeId, string aciklama, int resimSayisi = 1)
        {
            var adlar = Enumerable.Range(0, resimSayisi).Select(i => (string)Api("PostResimYukle", new { Value = Convert.ToBase64String(new byte[] { 1, 2, (byte)i }) })).ToList();
            Assert.Equal("1", (string)Api("GonderiKaydet", new { resimler = adlar, id = uyeId, Aciklama = aciklama }));
        }

        public static void Takip(string takipEden, string takipEdilen)
        {
            Api("TakipDegistir", new { Text = false, Value = takipEden, Extra = int.Parse(takipEdilen) });
        }

        public static string GirisYap(Phone telefon, string eposta, string sifre = "1")
        {
            telefon.Command("tap GİRİŞ YAP / KAYIT OL");
            telefon.Command("type Mail Adresiniz " + eposta);
            telefon.Command("type Şifre " + sifre);
            return telefon.Command("tap GİRİŞ YAP 2");
        }
    }
}
