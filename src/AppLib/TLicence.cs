/*
 * Declares four licence kinds, numbered implicitly from 0 to 3.
 */
namespace AppLib
{
    public enum TLicence
    {
        Freeware,
        Shareware,
        Interne,
        EndUserTool
    }

}
