namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Kód změny zastupující osoby v historii (GDPR)
	/// </summary>
	public enum EsuZoZmenaHistorie : short
	{
		/// <summary>Zobrazen chráněný údaj zastupující osoby</summary>
		GDPR_VyvolaniZoGdpr = 420
	}
}
