/*
 * Login and flow tests set up members, follows and posts with Uye, Takip and Paylas, then drive a
 * phone from Ac and check its screen text. They cover the home page's login warning before sign-in
 * and the toasts for an empty or wrong password or an already registered address. They also check
 * which posts the home feed shows and in what order, the Keşfet page without a login, and that
 * ServiceManager.MailGonder reaches OrguApi.Gidenler.
 */
using BelsaNor.Provider;
using Xunit;
using static BelsaNor.Tests.Uygulama;

namespace BelsaNor.Tests
{
    public class GirisVeAkisTestleri
    {
        [Fact]
        public void BaslangictaAnasayfaGirisUyarisiGosterir()
        {
            var ekran = Ac().Screen();
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.Contains("Bu sayfayı kullanabilmeniz için giriş yapmanız gerekiyor.", ekran);
        }

        [Fact]
        public void GirisYapBosAlaniVeYanlisSifreyiReddeder()
        {
            var uye = Uye("Deniz Kaya");
            var telefon = Ac();

            var ekran = GirisYap(telefon, uye.eposta, "");
            Assert.Contains("Toast: Lütfen Tüm Alanları Doldurunuz!!", ekran);
            ekran = GirisYap(telefon, uye.eposta, "yanlis");
            Assert.Contains("Toast: E-posta adresi veya şifre hatalı.", ekran);
            Assert.Null(App.girisYapan);

            ekran = GirisYap(telefon, uye.eposta);
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.DoesNotContain("giriş yapmanız gerekiyor", ekran);
            Assert.Equal(uye.id, App.girisYapan.id);
        }

        [Fact]
        public void KayitOlUyeOlusturur()
        {
            var eski = Uye("Eski Üye");
            var telefon = Ac();
            telefon.Command("tap GİRİŞ YAP / KAYIT OL");
            telefon.Command("tap KAYIT OL");
            telefon.Command("type Adınız Soyadınız Elif Şahin");
            // The username is built from eski.id, so it is unique on each run, and the address is
            // the only clash the first KAYDET can meet.
            telefon.Command("type Kullanıcı Adı elif" + eski.id);
            telefon.Command("type Şifre gizli");
            telefon.Command("type Mail Adresiniz " + eski.eposta);
            Assert.Contains("Toast: Bu e-posta adresi ile kayıtlı bir üye var.", telefon.Command("tap KAYDET"));

            // Only the address is retyped and the other fields keep their values; the new address
            // is unique because eski.id is.
            var eposta = "elif" + eski.id + "@ornek.com";
            telefon.Command("type Mail Adresiniz " + eposta);
            Assert.StartsWith("== AnasayfaPage ==", telefon.Command("tap KAYDET"));
            Assert.Equal("Elif Şahin", App.girisYapan.adsoyad);
            // Logging in on the service with the typed address and password must return the id the
            // phone holds, so the password was stored as typed.
            Assert.Equal(App.girisYapan.id, (string)Api("GirisYap", new { UserName = eposta, Password = "gizli" })["id"]);
        }

        [Fact]
        public void AnasayfaTakipEdilenlerinGonderileriniGosterir()
        {
            var ben = Uye("Ben Okur");
            var takipEdilen = Uye("Takip Edilen");
            var yabanci = Uye("Yabancı Biri");
            Takip(ben.id, takipEdilen.id);
            // The two images here appear on screen as the "2 Resim" line. Every text carries
            // ben.id, so posts left by other tests or runs do not match the assertions.
            Paylas(takipEdilen.id, "deniz kenarı " + ben.id, 2);
            Paylas(yabanci.id, "görünmemeli " + ben.id);
            Paylas(ben.id, "kendi gönderim " + ben.id);

            var ekran = GirisYap(Ac(), ben.eposta);
            Assert.Contains("Takip Edilen\nhttp://", ekran);
            Assert.Contains("deniz kenarı " + ben.id + "\n" + DateTime.Now.ToString("dd.MM.yyyy"), ekran);
            Assert.Contains(" - \n2 Resim\n", ekran);
            Assert.DoesNotContain("görünmemeli " + ben.id, ekran);
            // The member's own post, shared after the followed member's, must appear above it in
            // the feed.
            Assert.True(ekran.IndexOf("kendi gönderim " + ben.id) < ekran.IndexOf("deniz kenarı " + ben.id));
        }

        [Fact]
        public void KesfetGirisYapmadanTumGonderileriGosterir()
        {
            var biri = Uye("Birinci Üye");
            var digeri = Uye("İkinci Üye");
            Paylas(biri.id, "kesif bir " + biri.id);
            Paylas(digeri.id, "kesif iki " + biri.id);

            var ekran = Ac().Command("tap Keşfet");
            Assert.StartsWith("== KesfetPage ==", ekran);
            Assert.Contains("kesif bir " + biri.id, ekran);
            Assert.Contains("kesif iki " + biri.id, ekran);
            // With no login, no post on Keşfet may show a SİL button.
            Assert.DoesNotContain("SİL", ekran);
        }

        [Fact]
        public void MailGonderServisinGidenKutusunaUlasir()
        {
            Ac();
            // The Guid makes the message unique, so an older entry in Gidenler cannot satisfy the
            // check.
            var mesaj = "Geri bildirim " + Guid.NewGuid();
            ServiceManager.MailGonder(mesaj);
            // SpinUntil rechecks Gidenler until it holds the message or 5000 ms pass, and returns
            // false on timeout. So delivery need not be finished when MailGonder returns.
            Assert.True(SpinWait.SpinUntil(() => OrguApi.Gidenler.Contains(mesaj), 5000));
        }
    }
}
