/*
 * Language identifiers with explicit values, so none equals zero and default(MultiLang) names no
 * language.
 */
namespace Solrofen.Utils.languages
{
    public enum MultiLang
    {
        ENG = 0x101,
        JPN = 0x111,
        CHN = 0x121
    }
}
