/*
 * Five members with default numbering, Topla through KarmaDortIslem as 0 to 4.
 */
namespace BelsaNor
{
    public enum SoruTypes
    {
        Topla,
        Cikar,
        Carp,
        Bol,
        KarmaDortIslem
    }
}
