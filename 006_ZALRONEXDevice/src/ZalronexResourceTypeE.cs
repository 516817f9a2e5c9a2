/*
 * Lists the resource kinds, named by format and by high or low variant.
 */
namespace ZALRONEX.Device
{
    public enum ZalronexResourceTypeE
    {
        IPRFEATUREHIGHPNG,
        IPRFEATUREHIGHLOW,
        IPRREPORTPDF,
        IPRIMAGEHIGH,
        IPRIMAGELOW
    }

}
