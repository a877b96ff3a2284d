// Stand-in for the maker's library AlbeLix (AlbeLix.Enums), which can't be had.
namespace AlbeLix.Enums
{
    /// <summary>
    /// Licence of the installed application.
    /// </summary>
    public enum LicenseTypeEnum
    {
        none,
        full
    }
}
