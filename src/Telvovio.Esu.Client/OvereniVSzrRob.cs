namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Výsledek ověření záležitosti v SZR ROB
    /// </summary>
    public enum OvereniVSzrRob
    {
        /// <summary>
        /// Neověřeno
        /// </summary>
        Neovereno = 0,
        /// <summary>
        /// Ověřeno synchronně (s odpůvědí dálkového volání)
        /// </summary>
        OverenoSynchronne,
        /// <summary>
        /// Ověřeno vyzvednutím z fronty
        /// </summary>
        OverenoVyzvednutimZFronty,
        /// <summary>
        /// Ověření bylo uloženo jako žádost k asynchronnímu vyřízení
        /// </summary>
        ZadanAsynchronniPozadavek,
        /// <summary>
        /// Chybná vyhledávací kritéria
        /// </summary>
        ChybnaVyhledavaciKriteria,
        /// <summary>
        /// Odstranění vazby na SzrRob
        /// </summary>
        OdstraneniVazbyNaSzrRob
    }
}
