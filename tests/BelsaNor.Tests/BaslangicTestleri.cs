/*
 * Start-up tests drive a phone opened by Ac with text commands and check the screen text each
 * command returns, along with App.girisYapan and the service read through Api. Cancelling a
 * Facebook sign-in must leave LoginPage with no one logged in. Completing it gives a member whose
 * name the service stores, and a later Google sign-in with the same address must reach that same
 * id. Reopening with ayarlarKalsin must start already logged in as that member, and opening with
 * ucakModu must start on InternetHata.
 */
using Xunit;
using static BelsaNor.Tests.Uygulama;

namespace BelsaNor.Tests
{
    public class BaslangicTestleri
    {
        [Fact]
        public void FacebookIleKayitVeGoogleIleAyniUyeyeGiris()
        {
            // The random Guid makes the address new on each run, so the shared address alone is
            // what links the Facebook and Google sign-ins.
            var eposta = "sosyal-" + Guid.NewGuid().ToString("N") + "@ornek.com";
            var telefon = Ac();
            telefon.Command("tap GİRİŞ YAP / KAYIT OL");
            Assert.Contains("[Giriş isteği: www.facebook.com]", telefon.Command("tap Facebook İle Devam Et"));
            var ekran = telefon.Command("signin cancel");
            Assert.StartsWith("== LoginPage ==", ekran);
            Assert.DoesNotContain("Giriş isteği", ekran);
            Assert.Null(App.girisYapan);

            telefon.Command("tap Facebook İle Devam Et");
            ekran = telefon.Command("signin " + eposta + " Sosyal Kişi");
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.DoesNotContain("giriş yapmanız gerekiyor", ekran);
            var id = App.girisYapan.id;
            Assert.Equal("Sosyal Kişi", (string)Api("UyeProfili", new { Text = id })["uye"]["adsoyad"]);

            telefon = Ac();
            telefon.Command("tap GİRİŞ YAP / KAYIT OL");
            Assert.Contains("[Giriş isteği: accounts.google.com]", telefon.Command("tap Google İle Devam Et"));
            Assert.StartsWith("== AnasayfaPage ==", telefon.Command("signin " + eposta + " Sosyal Kişi"));
            Assert.Equal(id, App.girisYapan.id);
        }

        [Fact]
        public void KayitliGirisleYenidenBaslar()
        {
            var uye = Uye("Hatırlanan Üye");
            GirisYap(Ac(), uye.eposta);

            var ekran = Ac(ayarlarKalsin: true).Screen();
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.DoesNotContain("giriş yapmanız gerekiyor", ekran);
            Assert.Equal(uye.id, App.girisYapan.id);
        }

        [Fact]
        public void BaglantisizBaslangictaInternetHataGosterir()
        {
            var ekran = Ac(ucakModu: true).Screen();
            Assert.StartsWith("== InternetHata ==", ekran);
            Assert.Contains("İnternet Erişimi Sırasında Bir Sorun Oluştu!", ekran);
        }
    }
}
