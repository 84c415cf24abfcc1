/*
 * Post tests drive a phone from Ac. They share a two-photo post through the upload and description
 * pages, delete the member's own post after a confirm dialog, and open the photo viewer on a
 * tapped image. Results are checked on the screen text and on the service through Api, down to the
 * bytes served at each stored image URL.
 */
using Xunit;
using static BelsaNor.Tests.Uygulama;

namespace BelsaNor.Tests
{
    public class GonderiTestleri
    {
        [Fact]
        public void IkiFotografliGonderiPaylasilir()
        {
            var ben = Uye("Paylaşan Üye");
            string birinci = Path.GetTempFileName(), ikinci = Path.GetTempFileName();
            // Distinct small byte contents let the final check tell the two uploads apart and
            // confirm that each was stored unchanged.
            File.WriteAllBytes(birinci, new byte[] { 10, 11, 12 });
            File.WriteAllBytes(ikinci, new byte[] { 20, 21 });
            var telefon = Ac();
            GirisYap(telefon, ben.eposta);
            telefon.Command("tap Yeni Yükle");
            Assert.Contains("Toast: En az 1 adet resim yüklemelisiniz", telefon.Command("tap İLERİ ->"));

            // Each gallery or camera command sets the file for the next pick or shot, so it must
            // come just before its tap. The second gallery pick adds a third photo, the same file
            // as the camera one.
            telefon.Command("gallery " + birinci);
            telefon.Command("tap Galeriden");
            telefon.Command("camera " + ikinci);
            telefon.Command("tap Kamera");
            telefon.Command("gallery " + ikinci);
            // Counting "(fotoğraf)" markers: Split gives one more piece than there are matches, so
            // three photos give 4 pieces, and 4 − 1 = 3.
            Assert.Equal(3, telefon.Command("tap Galeriden").Split("(fotoğraf)").Length - 1);
            // Sil 3 drops the third photo, the duplicate of ikinci, so the post keeps birinci then
            // ikinci in that order.
            Assert.Equal(2, telefon.Command("tap Sil 3").Split("(fotoğraf)").Length - 1);

            Assert.StartsWith("== YeniGonderiPage ==\nYeni Gönderi", telefon.Command("tap İLERİ ->"));
            // Going back from the description page must return to the upload page with the photos
            // kept, since the later byte checks still see both.
            Assert.StartsWith("== ResimYuklePage ==\nYeni Yükle", telefon.Command("back"));
            telefon.Command("tap İLERİ ->");
            telefon.Command("type Açıklamanızı yazın iki fotoğraf " + ben.id);
            var ekran = telefon.Command("tap PAYLAŞ");
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.Contains("Toast: Başarılı Şekilde Paylaşıldı.", ekran);
            Assert.Contains("Paylaşan Üye\nhttp://", ekran);
            Assert.Contains("iki fotoğraf " + ben.id, ekran);

            // The member is new, so the first Paylasilanlar entry is this post; its Resimler URLs
            // are downloaded and must follow the picked order.
            var resimler = Api("UyeProfili", new { Text = ben.id })["Paylasilanlar"][0]["Resimler"];
            using var client = new HttpClient();
            Assert.Equal(new byte[] { 10, 11, 12 }, client.GetByteArrayAsync((string)resimler[0]).Result);
            Assert.Equal(new byte[] { 20, 21 }, client.GetByteArrayAsync((string)resimler[1]).Result);
        }

        [Fact]
        public void KendiGonderisiSilinir()
        {
            var ben = Uye("Silen Üye");
            Paylas(ben.id, "silinecek " + ben.id);
            var telefon = Ac();
            GirisYap(telefon, ben.eposta);

            // Answering Hayır must leave the post in place. Only Evet deletes it, after which the
            // feed shows its empty text and the service lists no posts.
            Assert.Contains("[Silme Onayı: Paylaşımı Silmek İstediğinize Emin Misiniz?] [Evet] [Hayır]", telefon.Command("tap SİL"));
            Assert.Contains("silinecek " + ben.id, telefon.Command("answer Hayır"));

            telefon.Command("tap SİL");
            var ekran = telefon.Command("answer Evet");
            Assert.StartsWith("== AnasayfaPage ==", ekran);
            Assert.DoesNotContain("silinecek " + ben.id, ekran);
            Assert.Contains("Bir gönderi bulunamadı..", ekran);
            Assert.Empty(Api("UyeProfili", new { Text = ben.id })["Paylasilanlar"]);
        }

        [Fact]
        public void FotografGoruntuleyiciDokunulanFotograftaAcilir()
        {
            var yazar = Uye("Fotoğrafçı");
            Paylas(yazar.id, "manzara " + yazar.id, 2);
            // The second image's URL is read from the service so that the test can tap that exact
            // image on Keşfet.
            var ikinci = (string)Api("UyeProfili", new { Text = yazar.id })["Paylasilanlar"][0]["Resimler"][1];
            var telefon = Ac();
            telefon.Command("tap Keşfet");

            var ekran = telefon.Command("tap " + ikinci);
            // "2 / 2" shows that the viewer opened at index 1 of two photos, since the line is
            // StartIndex + 1 over Photos.Count.
            Assert.Contains("manzara " + yazar.id + "\n2 / 2\n" + ikinci + "\nİşlem", ekran);
            Assert.StartsWith("== KesfetPage ==", telefon.Command("tap İşlem"));
        }
    }
}
