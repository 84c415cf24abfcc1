using BelsaNor.Helper;
using Xunit;
using static BelsaNor.Tests.Uygulama;

namespace BelsaNor.Tests
{
    public class ProfilTestleri
    {
        [Fact]
        public void AnasayfaKartindanUyeProfiliAcilir()
        {
            var ben = Uye("Okur Ben");
            var yazar = Uye("Yazar Profil");
            // The follow is made through the API before the app opens, so the profile shows 1
            // Takipçi, while yazar follows nobody, hence 0 Takip.
            Takip(ben.id, yazar.id);
            Paylas(yazar.id, "profildeki gönderi " + yazar.id);
            var telefon = Ac();
            GirisYap(telefon, ben.eposta);

            var ekran = telefon.Command("tap Yazar Profil");
            Assert.StartsWith("== UyeProfilPage ==\nYazar Profil\n", ekran);
            Assert.Contains(yazar.eposta + "\n1 Takipçi\n0 Takip\n", ekran);
            Assert.Contains("profildeki gönderi " + yazar.id, ekran);
        }

        [Fact]
        public void TakipEtmeVeTakiptenCikma()
        {
            var ben = Uye("Takipçi Ben");
            var o = Uye("Takip Edilecek");
            Paylas(o.id, "takip için " + o.id);
            var telefon = Ac();
            GirisYap(telefon, ben.eposta);
            // Nobody follows o yet, so the card is opened from Keşfet.
            telefon.Command("tap Keşfet");
            Assert.Contains("takipet.png", telefon.Command("tap Takip Edilecek"));

            Assert.Contains("[Onay: Kişi Takip Edilecektir.\nOnaylıyor Musunuz?] [Evet] [Hayır]", telefon.Command("tap takipet.png"));
            // Answering Hayır must leave the count at 0 and keep the follow button.
            var ekran = telefon.Command("answer Hayır");
            Assert.Contains("0 Takipçi", ekran);
            Assert.Contains("takipet.png", ekran);

            telefon.Command("tap takipet.png");
            ekran = telefon.Command("answer Evet");
            Assert.Contains("1 Takipçi", ekran);
            Assert.Contains("takipcikar.png", ekran);

            telefon.Command("tap takipcikar.png");
            ekran = telefon.Command("answer Evet");
            Assert.StartsWith("== UyeProfilPage ==\nTakip Edilecek", ekran);
            Assert.Contains("0 Takipçi", ekran);
            // The logged-in member's own follow list must also be emptied, not just the screen.
            Assert.Empty(App.girisYapan.TakipEdilenler);
        }

        [Fact]
        public void KendiProfilindenProfilDuzenlenir()
        {
            var ben = Uye("Eski İsim");
            Paylas(ben.id, "kendi kartım " + ben.id);
            var telefon = Ac();
            GirisYap(telefon, ben.eposta);
            telefon.Command("tap Keşfet");
            telefon.Command("tap Eski İsim");
            Assert.StartsWith("== ProfilDuzenlePage ==", telefon.Command("tap edituser.png"));

            telefon.Command("type Telefonunuz");
            // With only the phone field typed, GÜNCELLE is refused with this toast; it succeeds
            // once a name is also typed.
            Assert.Contains("Toast: İsminiz ve Kullanıcı Adınız Alanlarını Doldurunuz!!", telefon.Command("tap GÜNCELLE"));
            telefon.Command("type Adınız Yeni İsim");
            telefon.Command("type Telefonunuz yeni" + ben.id);
            Assert.Contains("Toast: Profiliniz Güncellendi!", telefon.Command("tap GÜNCELLE"));
            // Reading the name back from the service proves the update was saved, not only shown.
            Assert.Equal("Yeni İsim", (string)Api("UyeProfili", new { Text = ben.id })["uye"]["adsoyad"]);

            Assert.StartsWith("== UyeProfilPage ==", telefon.Command("tap geriok.png"));
            Assert.Contains("Yeni İsim\nhttp://", telefon.Command("tap Keşfet"));
        }

        [Fact]
        public void CikisYapOturumuKapatir()
        {
            var ben = Uye("Çıkan Üye");
            var telefon = Ac();
            GirisYap(telefon, ben.eposta);
            telefon.Command("tap Profilim");

            var ekran = telefon.Command("tap ÇIKIŞ YAP");
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.Contains("giriş yapmanız gerekiyor", ekran);
            Assert.Null(App.girisYapan);
            // Logout clears the stored password, yet the next login form still has the e-mail
            // filled in.
            Assert.Equal("", CustomSettings.Password);
            Assert.Contains("[Mail Adresiniz: " + ben.eposta + "]\n[Şifre: ]", telefon.Command("tap GİRİŞ YAP / KAYIT OL"));
        }
    }
}
