/*
 * Holds two boolean settings, Krok and Orto, as plain properties that start out false.
 */
namespace ClassLibraryStatika
{
    public class Status
    {
        private bool krok;
        public bool Krok 
        {
            get { return krok; } 
            set { krok = value; } 
        }

        private bool orto;
        public bool Orto 
        {
            get { return orto; } 
            set { orto = value; } 
        }

        public Status()
        {
            krok = false;
            orto = false;
        }
    }
}
