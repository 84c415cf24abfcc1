namespace BelsaNor.Models
{
    public enum MenuType
    {
        Profilim,
        Kesfet,
        Anasayfa,
        Favoriler,
        Ayarlar,
        Giris,
        Cikis,
        Yeni
    }

}
