/*
 * Holds one process-wide integer in textOption; GlobalVar gets and sets that same public field
 * directly.
 */
namespace eXport.GUIs.Miscellaneous
{
    public static class HeronGlobal
    {
        public static int textOption; 

        public static int GlobalVar
        {
            get
            {
                return textOption;
            }
            set
            {
                textOption = value;
            }
        }
    }
}
