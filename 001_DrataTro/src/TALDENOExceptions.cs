using System;

namespace DrataTro
{
	
	/// <summary>Diese Exception wird geworfen, wenn in einer bestehenden
	/// Wettbewerbsstruktur die Themen-, Gruppen- oder Kategorienliste geändert wird. Das darf nicht gemacht werden, weil sonst Daten der Wettbewerbstabelle unstimmig sind !
	/// </summary>
	public class WTBSynException : System.ApplicationException
	{
		private string message = String.Empty;
		private DateTime errorTime = DateTime.Now;
        
		public WTBSynException(string msg):base(msg)
		{
			this.message = msg;
		}
        
		public override string Message
		{
			get
			{
				return this.message;
			}
		}
	}

    public class WTBMissingLocalData : System.ApplicationException
    {
        private string message = String.Empty;
        private DateTime errorTime = DateTime.Now;

        public WTBMissingLocalData():base()
        {}
        
        public WTBMissingLocalData(string msg)
            : base(msg)
        {
            this.message = msg;
        }
        
        public override string Message
        {
            get
            {
                return this.message;
            }
        }
        
    }
}
