// Stand-in for the app's web service (ServiceManager.serviceApiUrl), which can't be had here:
// members, follows, posts, images and mails are kept in memory, and every reply is computed from
// what was stored. Each "POST api/<Name>" answers a MobileResult {Result, Data, Message}.
// Start: dotnet run --project stubs/OrguApi --urls http://127.0.0.1:5080
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

OrguApi.Olustur(args).Run();

public static class OrguApi
{
    class Uye
    {
        public int Id;
        public string AdSoyad, Eposta, KullaniciAdi, Sifre;
        public List<string> TakipEdilenler = new(), TakipEdenler = new();
        public HashSet<string> PushIdler = new();
    }

    class Gonderi
    {
        public int Id, UyeId;
        public string Aciklama;
        public List<string> Resimler;
        public DateTime Tarih;
    }

    static readonly object kilit = new();
    static readonly List<Uye> uyeler = new();
    static readonly List<Gonderi> gonderiler = new();
    static readonly Dictionary<string, byte[]> resimler = new();
    static int sonGonderiId;

    /// <summary>Mails sent with MailGonder, oldest first.</summary>
    public static readonly List<string> Gidenler = new();

    public static WebApplication Olustur(string[] args)
    {
        var app = WebApplication.Create(args);
        app.MapPost("/api/{ad}", async (string ad, HttpRequest istek) =>
        {
            var govde = JObject.Parse(await new StreamReader(istek.Body).ReadToEndAsync());
            lock (kilit)
            {
                var sonuc = Isle(ad, govde, $"{istek.Scheme}://{istek.Host}/resimler/");
                return sonuc == null ? Results.NotFound()
                    : Results.Content(JsonConvert.SerializeObject(new { Result = sonuc.Value.Item1, Data = sonuc.Value.Item2, Message = sonuc.Value.Item3 }), "application/json");
            }
        });
        app.MapGet("/resimler/{ad}", (string ad) =>
        {
            lock (kilit)
                return resimler.TryGetValue(ad, out var veri) ? Results.Bytes(veri, "image/jpeg") : Results.NotFound();
        });
        return app;
    }

    static (bool, object, string)? Isle(string ad, JObject j, string resimKoku)
    {
        string Al(string alan) => j[alan] == null || j[alan].Type == JTokenType.Null ? null : j[alan].ToString();
        Uye UyeBul(string id) => uyeler.Find(u => u.Id.ToString() == id);
        Uye EpostaIle(string eposta) => uyeler.Find(u => string.Equals(u.Eposta, eposta, StringComparison.OrdinalIgnoreCase));
        bool KullaniciAdiAlinmis(string kad, Uye haric) => !string.IsNullOrEmpty(kad) && uyeler.Exists(u => u != haric && u.KullaniciAdi == kad);
        object UyeModel(Uye u) => new { id = u.Id.ToString(), adsoyad = u.AdSoyad, u.Eposta, u.KullaniciAdi, u.TakipEdilenler, u.TakipEdenler };
        object Paylasimlar(Func<Gonderi, bool> secim) => gonderiler.Where(secim).OrderByDescending(g => g.Id).Select(g => new
        {
            ShareId = g.Id,
            UserId = g.UyeId,
            Isim = UyeBul(g.UyeId.ToString()).AdSoyad,
            g.Aciklama,
            Resimler = g.Resimler.Select(r => resimKoku + r).ToList(),
            Tarih = g.Tarih.ToString("dd.MM.yyyy HH:mm")
        }).ToList();
        var bulunamadi = (false, (object)null, "Üye bulunamadı.");

        switch (ad)
        {
            case "KayitOl":
            {
                var eposta = Al("eposta");
                var tur = Al("tur");
                var kayitli = EpostaIle(eposta);
                if (kayitli != null && (tur == "f" || tur == "g"))
                {
                    PushEkle(kayitli, Al("PlayerID"));
                    return (true, UyeModel(kayitli), null);
                }
                if (string.IsNullOrEmpty(eposta))
                    return (false, null, "E-posta adresi gerekli.");
                if (kayitli != null)
                    return (false, null, "Bu e-posta adresi ile kayıtlı bir üye var.");
                if (KullaniciAdiAlinmis(Al("KullaniciAdi"), null))
                    return (false, null, "Bu kullanıcı adı kullanılıyor.");
                var uye = new Uye { Id = uyeler.Count + 1, AdSoyad = Al("isim"), Eposta = eposta, KullaniciAdi = Al("KullaniciAdi"), Sifre = Al("sifre") };
                PushEkle(uye, Al("PlayerID"));
                uyeler.Add(uye);
                return (true, UyeModel(uye), null);
            }
            case "GirisYap":
            {
                var uye = EpostaIle(Al("UserName"));
                if (uye == null || uye.Sifre == null || uye.Sifre != Al("Password"))
                    return (false, null, "E-posta adresi veya şifre hatalı.");
                PushEkle(uye, Al("PlayerID"));
                return (true, UyeModel(uye), null);
            }
            case "GetHome":
            {
                var uye = UyeBul(Al("Text"));
                if (uye == null)
                    return bulunamadi;
                return (true, Paylasimlar(g => g.UyeId == uye.Id || uye.TakipEdilenler.Contains(g.UyeId.ToString())), null);
            }
            case "Kesfet":
                return (true, Paylasimlar(g => true), null);
            case "UyeProfili":
            {
                var uye = UyeBul(Al("Text"));
                if (uye == null)
                    return bulunamadi;
                return (true, new { uye = UyeModel(uye), Paylasilanlar = Paylasimlar(g => g.UyeId == uye.Id) }, null);
            }
            case "TakipDegistir":
            {
                Uye takipEden = UyeBul(Al("Value")), takipEdilen = UyeBul(Al("Extra"));
                if (takipEden == null || takipEdilen == null)
                    return bulunamadi;
                takipEden.TakipEdilenler.Remove(takipEdilen.Id.ToString());
                takipEdilen.TakipEdenler.Remove(takipEden.Id.ToString());
                if (!(bool)j["Text"])
                {
                    takipEden.TakipEdilenler.Add(takipEdilen.Id.ToString());
                    takipEdilen.TakipEdenler.Add(takipEden.Id.ToString());
                }
                return (true, null, null);
            }
            case "ProfilGuncelle":
            {
                var uye = UyeBul(Al("id"));
                if (uye == null)
                    return bulunamadi;
                if (KullaniciAdiAlinmis(Al("KullaniciAdi"), uye))
                    return (false, null, "Bu kullanıcı adı kullanılıyor.");
                uye.AdSoyad = Al("adsoyad");
                uye.KullaniciAdi = Al("KullaniciAdi");
                return (true, UyeModel(uye), null);
            }
            case "PostResimYukle":
            {
                byte[] veri;
                try { veri = Convert.FromBase64String(Al("Value") ?? ""); }
                catch (FormatException) { veri = null; }
                if (veri == null || veri.Length == 0)
                    return (false, null, "Resim yüklenemedi.");
                var resimAdi = Guid.NewGuid().ToString("N") + ".jpg";
                resimler[resimAdi] = veri;
                return (true, resimAdi, null);
            }
            case "GonderiKaydet":
            {
                var uye = UyeBul(Al("id"));
                var adlar = j["resimler"]?.ToObject<List<string>>() ?? new List<string>();
                if (uye == null || adlar.Count == 0 || !adlar.All(resimler.ContainsKey))
                    return (false, "0", "Gönderi kaydedilemedi.");
                gonderiler.Add(new Gonderi { Id = ++sonGonderiId, UyeId = uye.Id, Aciklama = Al("Aciklama"), Resimler = adlar, Tarih = DateTime.Now });
                return (true, "1", null);
            }
            case "PaylasimSil":
            {
                var gonderi = gonderiler.Find(g => g.UyeId.ToString() == Al("Text") && g.Id.ToString() == Al("Value"));
                if (gonderi == null)
                    return (false, null, "Paylaşım bulunamadı.");
                gonderiler.Remove(gonderi);
                gonderi.Resimler.ForEach(r => resimler.Remove(r));
                return (true, null, null);
            }
            case "OturumuKapat":
                EpostaIle(Al("Text"))?.PushIdler.Remove(Al("Value") ?? "");
                return (true, null, null);
            case "MailGonder":
                Gidenler.Add(Al("Text"));
                Console.WriteLine("MailGonder (" + Al("Value") + "): " + Al("Text"));
                return (true, null, null);
        }
        return null;
    }

    static void PushEkle(Uye uye, string pushId)
    {
        if (!string.IsNullOrEmpty(pushId))
            uye.PushIdler.Add(pushId);
    }
}
