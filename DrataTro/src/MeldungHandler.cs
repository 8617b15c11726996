/*
 * Declares a struct of two flags and two strings, and a delegate that receives one by value.
 */
namespace DrataTro
{
    public struct FalscheAnzahlStruct
    {
        public bool isFalsch;
        public string msg;
        public string themaid;
        public bool gemeldet;
    }
    public delegate void FalscheAnzahlHandler(FalscheAnzahlStruct falschAnzahlStruct);
}
