/*
 * User profile fields, numbered implicitly from DisplayName at 0 to WWWHomePage at 12, so they can
 * index a 13-slot table.
 */
namespace BPM
{
    public enum UserProperty
    {
        DisplayName,
        Description,
        Sex,
        Birthday,
        HRID,
        DateHierd,
        Office,
        CostCenter,
        OfficePhone,
        HomePhone,
        Mobile,
        EMail,
        WWWHomePage
    }
}
