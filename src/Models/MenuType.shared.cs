/*
 * Ten menu targets; their names also build message keys like "AnasayfaRefresh".
 */
namespace BelsaNor.Models
{
    public enum MenuType
    {
        Anasayfa,
        Kesfet,
        Favoriler,
        Yeni,
        Profilim,
        Cikis,
        YeniBilgi,
        UyeProfil,
        Giris,
        Ayarlar
    }
}
