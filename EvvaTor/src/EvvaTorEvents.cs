namespace EvvaTor
{
    /// <summary>
    /// Ereignis bei Änderung der TALDENO-Daten
    /// </summary>
    public delegate void OnDataChangedEventHandler(object sender, TALDENODataEvent e);
}
