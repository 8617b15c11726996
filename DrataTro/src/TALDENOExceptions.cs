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

    /// <summary>Fehler beim Zugriff auf die Bilderdatenbank
    /// </summary>
    public class WTBDatabaseException : System.ApplicationException
    {
        public WTBDatabaseException(string msg) : base(msg)
        { }
    }

    /// <summary>zu viele Einsendungen eines Autors für ein Thema bzw. eine Bildgruppe
    /// </summary>
    public class FalscheAnzahlException : System.ApplicationException
    {
        public FalscheAnzahlException(string msg) : base(msg)
        { }
    }

    /// <summary>eine Einsendung enthält ungültige Daten
    /// </summary>
    public class FalscheBilddatenException : System.ApplicationException
    {
        public FalscheBilddatenException(string msg) : base(msg)
        { }
    }

    /// <summary>die Wettbewerbsdaten gehören zu einem anderen Wettbewerb
    /// </summary>
    public class WTBWrongIDException : System.ApplicationException
    {
        public WTBWrongIDException(string msg) : base(msg)
        { }
    }

    /// <summary>der Autor ist nicht in der Autorendatenbank
    /// </summary>
    public class TALDENOAutorNotinDBException : System.ApplicationException
    {
        public TALDENOAutorNotinDBException() : base()
        { }
    }

    /// <summary>Abbruch durch den Benutzer
    /// </summary>
    public class WTBCancelException : System.ApplicationException
    {
        public WTBCancelException() : base()
        { }

        public WTBCancelException(string msg) : base(msg)
        { }
    }

    /// <summary>der Wettbewerb kann nicht geladen werden
    /// </summary>
    public class WTBLoadException : System.ApplicationException
    {
        public WTBLoadException(string msg) : base(msg)
        { }
    }

    /// <summary>der Wettbewerb kann nicht angelegt werden
    /// </summary>
    public class WTBCreateException : System.ApplicationException
    {
        public WTBCreateException(string msg) : base(msg)
        { }
    }

    /// <summary>die Bilddatei ist bereits vorhanden
    /// </summary>
    public class WTBBildExistsException : System.ApplicationException
    {
        public WTBBildExistsException(string msg) : base(msg)
        { }
    }

    /// <summary>die Bilddatei ist nicht vorhanden
    /// </summary>
    public class WTBBildNotExistsException : System.ApplicationException
    {
        public WTBBildNotExistsException(string msg) : base(msg)
        { }
    }
}
