namespace Telvovio.Esu.Client
{
    /// <summary>
    /// Výsledek výpisu údajů.
    /// </summary>
    public enum VysledekVypisuUdaju
    {
        /// <summary>
        /// Neurčeno.
        /// </summary>
        Neurceno,
        /// <summary>
        /// OK
        /// </summary>
        OK,
        /// <summary>
        /// Požadavek je ve frontě
        /// </summary>
        PozadavekJeVeFronte
    }
}
